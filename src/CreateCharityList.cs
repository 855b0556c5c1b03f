/*
 * Fetches the first page of charity announcements and shows each one as a picture row in the
 * donation grid. Create clears existing children, posts type and page to dannounce.php and starts
 * Load. Load either logs the error and clears Charity.bol_loading or passes the reply to SetInfo.
 * SetInfo builds the rows, wires each to Charity.BtnDonationInfo, re-sorts the grid, clears the
 * loading flag and resets the scroll view 0.2 s later.
 */
using UnityEngine;
using System.Collections;
using JsonFx.Json;

public class CreateCharityList : MonoBehaviour {

	public Charity _Charity;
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
		// Only page 1 is requested; nothing here asks for later pages.
		postForm.AddField("page","1");
		WWW w = new WWW(strAPIConnect + "dannounce.php", postForm);
		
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
			_Charity.bol_loading = false;
		}
	}
	
	void SetInfo()
	{
		int intNum=0;
		_Grid=GameObject.Find("Charity_Donation/Scroll View/Grid");
		
		JsonData[] jd = JsonReader.Deserialize<JsonData[]>(strJson);
        WebImage Bg;
        UILabel Title, Info;
        UIButton Button;
		
		foreach (JsonData rewData in jd)
        {
			// Rows reuse the GVideoList prefab; children are looked up by a path that includes the
			// row's danid name, so each id has to be unique.
			GameObject objItem=(GameObject)GameObject.Instantiate(Resources.Load("GVideoList"));
			objItem.name=rewData.danid;
			objItem.transform.parent=_Grid.transform;
			
			Bg   =GameObject.Find("Charity_Donation/Scroll View/Grid/"+objItem.name+"/Bg").GetComponent<WebImage>();
			Title=GameObject.Find("Charity_Donation/Scroll View/Grid/"+objItem.name+"/Title").GetComponent<UILabel>();
			Info =GameObject.Find("Charity_Donation/Scroll View/Grid/"+objItem.name+"/Info").GetComponent<UILabel>();
			Button=GameObject.Find("Charity_Donation/Scroll View/Grid/"+objItem.name).GetComponent<UIButton>();

            Bg.Replace(rewData.danpics);
            // The title label holds the title, a blank line, then dancontents; dancontent goes to
            // the separate info label.
            Title.text = rewData.dantitle + "\n\n";
            Title.text += rewData.dancontents;
            Info.text = rewData.dancontent;
			
            EventDelegate.Add(Button.onClick, _Charity.BtnDonationInfo);
			
			objItem.transform.localScale = new Vector3 (1f, 1f, 1f);
			// Rows with intNum 4 and up are deactivated, leaving the first four visible; for
			// example, six records give four active and two inactive rows.
			if(intNum>3)
			{
				objItem.SetActive(false);
			}
			intNum++;
		}

		_Grid.GetComponent<UIWrapContent>().SortBasedOnScrollMovement();
		_Charity.bol_loading=false;

        StartCoroutine(ResetContentPos());
	}

    IEnumerator ResetContentPos()
    {
        yield return new WaitForSeconds(0.2f);
        ScrollView.ResetPosition();
    }

	public void delectitem()
    {
		// Destroy takes effect at the end of the frame, so the old children are still present
		// while the new request is being set up.
		foreach (Transform child in this.gameObject.transform)
        {
            GameObject.Destroy(child.gameObject);
		}
	}

    public class JsonData
    {
        public string danid;
        public string danpics;
        public string dantitle;
        public string danstime;
        public string danetime;
        public string danlocation;
        public string dancontent;
        public string dancontents;
    }
}
