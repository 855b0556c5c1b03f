/*
 * Loads the member's favourite artists and fills the artist grid of the favourites screen, one row
 * per artist. Create clears existing children and posts the stored member id to myfav.php. Load
 * logs a failure and clears FavoriteMain.bol_loading, or passes the reply to SetInfo. SetInfo
 * builds each row, copies the artist's two class values onto the row's SetFavorite component, and
 * shows the favourite button in its filled state. It wires the row and the button to FavoriteMain,
 * then re-sorts the grid and resets the scroll view.
 */
using UnityEngine;
using System.Collections;
using JsonFx.Json;

public class CreateFavoriteArtist : MonoBehaviour {

	public FavoriteMain _FavoriteMain;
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
	
	public void Create()
	{
		delectitem();
		
		strAPIConnect=PlayerPrefs.GetString("APIConnect");
		WWWForm postForm = new WWWForm();
		
		// Type "3" picks the artist list from myfav.php; the video list in CreateFavoriteVideo
		// posts type "1" to the same script.
		postForm.AddField("type","3");
		postForm.AddField("mid",PlayerPrefs.GetString("mid"));
		WWW w = new WWW(strAPIConnect+"myfav.php", postForm);
		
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
			_FavoriteMain.bol_loading = false;
		}
	}
	
	void SetInfo()
	{
        WebImage Pic;
        UILabel Name, Info;
        UIButton Button, Love;
        SetFavorite SFavorite;
        int intNum = 0;

        _Grid = GameObject.Find("MyFavorite/Scroll View/ArtistGrid");

        JsonData[] jd = JsonReader.Deserialize<JsonData[]>(strJson);
		foreach (JsonData rewData in jd)
		{
			GameObject objItem=(GameObject)GameObject.Instantiate(Resources.Load("ArtistList"));
			objItem.name=rewData.amid;
			objItem.transform.parent=_Grid.transform;
			
			Pic   =GameObject.Find("MyFavorite/Scroll View/ArtistGrid/"+objItem.name+"/Pic").GetComponent<WebImage>();
			Name  =GameObject.Find("MyFavorite/Scroll View/ArtistGrid/"+objItem.name+"/Name").GetComponent<UILabel>();
			Info  =GameObject.Find("MyFavorite/Scroll View/ArtistGrid/"+objItem.name+"/Info").GetComponent<UILabel>();
			Button=GameObject.Find("MyFavorite/Scroll View/ArtistGrid/"+objItem.name).GetComponent<UIButton>();
			Love  =GameObject.Find("MyFavorite/Scroll View/ArtistGrid/"+objItem.name+"/love").GetComponent<UIButton>();
			// SetFavorite sits on the same love object as the button, so both are read from one
			// path.
			SFavorite=GameObject.Find("MyFavorite/Scroll View/ArtistGrid/"+objItem.name+"/love").GetComponent<SetFavorite>();

            // The row's class values are stored on its SetFavorite component, next to the button
            // that is wired to FavoriteMain.CancelLove.
            SFavorite._ItemAclass1 = rewData.aclass1;
            SFavorite._ItemAclass2 = rewData.aclass2;

            Pic.Replace(rewData.playbillc);
			// Every row here is a favourite, so the filled sprite is set as the normal one without
			// checking the reply.
			Love.normalSprite="btn_tvfavP";
			Love.pressedSprite="btn_tvfav";
			Love.disabledSprite="btn_tvfavP";
			
            Name.text = rewData.aname;
            // Info shows birthday and birthplace on two lines; a null field prints as nothing
            // after its label.
            Info.text = "生日：" + rewData.abirthd + "\n";
            Info.text += "籍貫：" + rewData.abirthp;
			
			EventDelegate.Add (Button.onClick, _FavoriteMain.BtnGoArtist);
			EventDelegate.Add (Love.onClick, _FavoriteMain.CancelLove);
			
			objItem.transform.localScale = new Vector3 (1f, 1f, 1f);

            // Rows from intNum 4 onward start inactive, leaving the first four active.
            if (intNum > 3)
            {
                objItem.SetActive(false);
            }
            intNum++;
		}

        _Grid.GetComponent<UIWrapContent>().SortBasedOnScrollMovement();
        _FavoriteMain.bol_loading = false;

        StartCoroutine(ResetContentPos());
	}

    IEnumerator ResetContentPos()
    {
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
        public string aclass1;
        public string aclass2;
        public string amid;
        public string playbillc;
        public string aname;
        public string abirthd;
        public string abirthp;
    }
}
