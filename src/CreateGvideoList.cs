/*
 * Loads the video list from gm.php and fills the Gvideo grid with one picture row per entry. Start
 * calls GvideoMain.BtnGoGVideo when the component starts. Create clears existing children, posts
 * type "1" and starts Load, which logs a failure and clears GvideoMain.bol_loading or passes the
 * reply to SetInfo. SetInfo builds the rows, wires each to GvideoMain.BtnGvideoInfo, re-sorts the
 * grid, clears the loading flag and resets the scroll view 0.2 s later.
 */
using UnityEngine;
using System.Collections;
using JsonFx.Json;

public class CreateGvideoList : MonoBehaviour {

	public GvideoMain _GvideoMain;
	GameObject _Grid;
	
	string strAPIConnect;
	string strJson;

    string type2;
	string strchannel;
	string strdirector;
	string strmainactor;

    public UIScrollView ScrollView;
	
	void Start () 
	{
        // Start needs _GvideoMain assigned in the inspector; a missing reference throws here.
        _GvideoMain.BtnGoGVideo();
	}
	
	// Update is called once per frame
	void Update () 
	{
    }
	
	void Init()
	{
		delectitem();
	}
	
	public void Create()
	{
		Init();
		
		strAPIConnect=PlayerPrefs.GetString("APIConnect");
		WWWForm postForm = new WWWForm();
		
		postForm.AddField("type","1");
		WWW w = new WWW(strAPIConnect + "gm.php", postForm);
		
		StartCoroutine(Load(w));
	}
	
	IEnumerator Load(WWW w)
	{
		yield return w;
		
		if (w.error == null)
		{
			strJson=w.text;

			SetInfo();
		}
		else
		{
			Debug.Log(w.error);
			_GvideoMain.bol_loading = false;
		}
	}
	
	void SetInfo()
	{
		int intNum=0;
		_Grid=GameObject.Find("Gvideo/Scroll View/Grid");
		
		JsonData[] jd = JsonReader.Deserialize<JsonData[]>(strJson);
        WebImage Bg;
        UILabel Title,Info;
        UIButton Button;
		
		foreach (JsonData rewData in jd)
        {
			GameObject objItem=(GameObject)GameObject.Instantiate(Resources.Load("GVideoList"));
			// Each row is named by its gmid, and the path lookups below depend on that name being
			// unique.
			objItem.name=rewData.gmid;
			objItem.transform.parent=_Grid.transform;
			
			Bg   =GameObject.Find("Gvideo/Scroll View/Grid/"+objItem.name+"/Bg").GetComponent<WebImage>();
			Title=GameObject.Find("Gvideo/Scroll View/Grid/"+objItem.name+"/Title").GetComponent<UILabel>();
			Info =GameObject.Find("Gvideo/Scroll View/Grid/"+objItem.name+"/Info").GetComponent<UILabel>();
			Button=GameObject.Find("Gvideo/Scroll View/Grid/"+objItem.name).GetComponent<UIButton>();
			
            Bg.Replace(rewData.playbill);
            // contents goes to the title label and content to the info label.
            Title.text = rewData.contents;
            Info.text = rewData.content;
			
            EventDelegate.Add(Button.onClick, _GvideoMain.BtnGvideoInfo);
			
			objItem.transform.localScale = new Vector3 (1f, 1f, 1f);
			// Rows from intNum 4 onward start inactive, leaving the first four active.
			if(intNum>3)
			{
				objItem.SetActive(false);
			}
			intNum++;
		}

        _Grid.GetComponent<UIWrapContent>().SortBasedOnScrollMovement();
		_GvideoMain.bol_loading=false;

        StartCoroutine(ResetContentPos());
	}

    IEnumerator ResetContentPos()
    {
        // The reset waits 0.2 s, after SetInfo has added the rows and re-sorted the grid.
        yield return new WaitForSeconds(0.2f);
        ScrollView.ResetPosition();
    }

	public void delectitem()
    {
		foreach (Transform child in this.gameObject.transform)
        {
            GameObject.Destroy(child.gameObject);
		}
	}

    public class JsonData
    {
        public string gmid;
        public string playbill;
        public string title;
        public string content;
        public string contents;
    }
}
