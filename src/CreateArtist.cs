/*
 * Loads an artist list for two category filters and fills a scroll grid with one row per artist.
 * Create clears the existing children, posts the filters and the stored member id to actor.php,
 * and hands the request to the Load coroutine. Load either logs the error or stores the reply and
 * calls SetInfo. SetInfo builds and wires each row, re-sorts the grid, clears
 * ArtistMain.bol_loading and schedules a scroll reset.
 */
using UnityEngine;
using System.Collections;
using JsonFx.Json;

public class CreateArtist : MonoBehaviour {

    public ArtistMain _ArtistMain;
	GameObject _Grid;
	
	string strAPIConnect;
	string strJson;

    public UIScrollView ScrollView;

	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void Init()
	{
		delectitem();
	}
	
	public void Create(string aclass1,string aclass2)
	{
		 // The API base URL comes from PlayerPrefs, so it must be stored before Create runs; each
		 // request URL is that base plus a script name.
		 strAPIConnect=PlayerPrefs.GetString("APIConnect");
		Init();
		
		WWWForm postForm = new WWWForm();
		
		postForm.AddField("type","1");
        postForm.AddField("aclass1", aclass1);
        postForm.AddField("aclass2", aclass2);
		postForm.AddField("mid",PlayerPrefs.GetString("mid"));

        WWW w = new WWW(strAPIConnect + "actor.php", postForm);
		
		StartCoroutine(Load(w));
	}
	
	IEnumerator Load(WWW w)
	{
		// Yields until the request finishes; on either branch ArtistMain.bol_loading ends up
		// false, on success only after SetInfo has built the rows.
		yield return w;
		
		if (w.error == null)
		{
			strJson=w.text;

			SetInfo();
		}
		else
		{
			Debug.Log(w.error);
            _ArtistMain.bol_loading = false;
		}
	}
	
	void SetInfo()
	{
		int intNum=0;
		_Grid=GameObject.Find("Artist/Scroll View/Grid");
		
		JsonData[] jd = JsonReader.Deserialize<JsonData[]>(strJson);
        WebImage Pic;
        UILabel Name, Info;
        UIButton Button, Love;
		
		foreach (JsonData rewData in jd)
        {
			GameObject objItem=(GameObject)GameObject.Instantiate(Resources.Load("ArtistList"));
			// Each row is named by its artist id and every child below is found by a path built
			// from that name, so ids need to be distinct and free of '/'.
			objItem.name=rewData.amid;
			objItem.transform.parent=_Grid.transform;
			
			Pic=GameObject.Find("Artist/Scroll View/Grid/"+objItem.name+"/Pic").GetComponent<WebImage>();
			Name=GameObject.Find("Artist/Scroll View/Grid/"+objItem.name+"/Name").GetComponent<UILabel>();
			Info=GameObject.Find("Artist/Scroll View/Grid/"+objItem.name+"/Info").GetComponent<UILabel>();
			Button=GameObject.Find("Artist/Scroll View/Grid/"+objItem.name).GetComponent<UIButton>();
			Love=GameObject.Find("Artist/Scroll View/Grid/"+objItem.name+"/love").GetComponent<UIButton>();
			
			// A favorite of "1" swaps the normal and pressed sprites to show the filled state; any
			// other value keeps the prefab's own sprites.
			switch (rewData.favorite)
			{
				case "0":
					Love.normalSprite="btn_tvfav";
					Love.pressedSprite="btn_tvfavP";
					Love.disabledSprite="btn_tvfav";
					break;
				case "1":
					Love.normalSprite="btn_tvfavP";
					Love.pressedSprite="btn_tvfav";
					Love.disabledSprite="btn_tvfavP";
					break;
			}

            Pic.Replace(rewData.playbillc);
            Name.text = rewData.aname;
            // Info holds the aename on the first line, with a leading space, and star on the
            // second.
            Info.text = " " + rewData.aename + "\n";
            Info.text += "" + rewData.star + "";
			
			EventDelegate.Add (Button.onClick, _ArtistMain.BtnChooseArtist);
			EventDelegate.Add (Love.onClick, _ArtistMain.JoinLove);
			
			objItem.transform.localScale = new Vector3 (1f, 1f, 1f);
			// Only the first six rows stay active: intNum counts from 0, so rows 0 to 5 show and
			// the seventh row (intNum 6) onward is deactivated.
			if(intNum>5)
			{
				objItem.SetActive(false);
			}
			intNum++;
		}

        _Grid.GetComponent<UIWrapContent>().SortBasedOnScrollMovement();
        _ArtistMain.bol_loading=false;

        StartCoroutine(ResetContentPos());
	}

    IEnumerator ResetContentPos()
    {
        // The reset runs 0.2 s later, after SetInfo has added the rows and re-sorted the grid.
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
        public string favorite;
        public string amid;
        public string playbillc;
        public string aname;
        public string abirthd;
        public string abirthp;
        public string aename;
        public string star;
    }
}
