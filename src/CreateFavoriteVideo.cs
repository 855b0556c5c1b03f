/*
 * Loads the member's favourite videos and fills the video grid of the favourites screen with an
 * image and a multi-line description per title. Create clears existing children and posts the
 * member id to myfav.php. Load logs a failure and clears FavoriteMain.bol_loading, or passes the
 * reply to SetInfo. For each record, SetInfo first calls Init with the record's type2 to set the
 * label prefixes held in fields, then builds the row text from those prefixes and the record's
 * fields. The finished grid is re-sorted, the loading flag cleared and the scroll view reset 0.2 s
 * later.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using JsonFx.Json;

public class CreateFavoriteVideo : MonoBehaviour {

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
	
	void Init(string type)
	{
		// The labels are fields that carry over between records. Type "1" sets no channel label
		// and an unknown type sets nothing, so those cases keep whatever the previous record left,
		// or null on the first record.
		switch(type)
		{
		case "1":
				strdirector="導演:";
				strmainactor="主演:";
				break;
		case "2":
				strchannel="首播頻道:";
				strdirector="導演:";
				strmainactor="主演:";
				break;
		case "3":
				strchannel="首播平台:";
				strdirector="導演:";
				strmainactor="主演:";
				break;
		case "4":
				strchannel="首播頻道:";
				// Type "4" uses the same producer label for both the director line and the main
				// actor line.
				strdirector="製作人:";
				strmainactor="製作人:";
				break;
		}
	}
	
	public void Create()
	{
		delectitem();
		
		strAPIConnect=PlayerPrefs.GetString("APIConnect");
		WWWForm postForm = new WWWForm();
		
		// Type "1" selects videos from myfav.php, where the artist list uses "3".
		postForm.AddField("type","1");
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
        WebImage Bg;
        UILabel Info;
        UIButton Button, Love;
        SetFavorite SFavorite;
        int intNum = 0;

        _Grid = GameObject.Find("MyFavorite/Scroll View/VideoGrid");
        System.DateTime _Date;
		JsonData[] jd = JsonReader.Deserialize<JsonData[]>(strJson);

		foreach (JsonData rewData in jd)
        {
			Init(rewData.type2);
						
			GameObject objItem=(GameObject)GameObject.Instantiate(Resources.Load("VideoList"));
			objItem.name=rewData.vid;
			objItem.transform.parent=_Grid.transform;
			
			Bg  =GameObject.Find("MyFavorite/Scroll View/VideoGrid/"+objItem.name+"/Bg").GetComponent<WebImage>();
			Info=GameObject.Find("MyFavorite/Scroll View/VideoGrid/"+objItem.name+"/Info").GetComponent<UILabel>();
			Button=GameObject.Find("MyFavorite/Scroll View/VideoGrid/"+objItem.name).GetComponent<UIButton>();
			Love =GameObject.Find("MyFavorite/Scroll View/VideoGrid/"+objItem.name+"/love").GetComponent<UIButton>();
            SFavorite = GameObject.Find("MyFavorite/Scroll View/VideoGrid/" + objItem.name + "/love").GetComponent<SetFavorite>();

            // The row's SetFavorite component keeps the record's type2.
            SFavorite._ItemSubType = rewData.type2;
			
			Bg.Replace(rewData.playbill);
            // If playtime cannot be parsed, the title stands alone on its line.
            try
            {
                // Convert.ToDateTime uses the current culture; a null playtime does not throw but
                // returns DateTime.MinValue, shown as 0001-01-01.
                _Date = System.Convert.ToDateTime(rewData.playtime);
                Info.text = rewData.title + "\n首播時間:" + _Date.ToString("yyyy-MM-dd") + "\n";
            }
            catch (System.Exception)
            {
                Info.text = rewData.title + "\n";
            }
            
			Love.normalSprite="btn_tvfavP";
			Love.pressedSprite="btn_tvfav";
			Love.disabledSprite="btn_tvfavP";
			
			// Empty or missing (null) fields skip optional lines.
			if(!string.IsNullOrEmpty(rewData.channel))
			{
				// Unlike the other optional lines, the channel label and its value sit on separate
				// lines.
				Info.text+=strchannel+"\n"+rewData.channel+"\n";
			}

            // The type and director lines are always written; a null director leaves just the
            // label.
            Info.text += "類型:" + rewData.types + "\n" + strdirector + rewData.director + "\n";
			
			if(!string.IsNullOrEmpty(rewData.writer))
			{
				Info.text+="編劇:"+rewData.writer+"\n";
			}

			if(!string.IsNullOrEmpty(rewData.host))
			{
				Info.text+="主持人:"+rewData.host+"\n";
			}

            // The main actor line is always written, using the label Init chose for this record's
            // type.
            Info.text += strmainactor + rewData.mainactor + "\n";

			if(!string.IsNullOrEmpty(rewData.publish))
			{
				Info.text+="出品公司:"+rewData.publish+"\n";
			}
			
			if(!string.IsNullOrEmpty(rewData.producer))
			{
				Info.text+="製作公司:"+rewData.producer+"\n";
			}

			if(!string.IsNullOrEmpty(rewData.sponsor))
			{
				// Sponsor is the last line and has no trailing newline; when it is absent, the
				// text ends with the newline from an earlier line.
				Info.text+="冠名:"+rewData.sponsor;
			}
			
            EventDelegate.Add (Button.onClick, _FavoriteMain.BtnGoVideo);
			EventDelegate.Add (Love.onClick, _FavoriteMain.CancelLove);
			
			objItem.transform.localScale = new Vector3 (1f, 1f, 1f);
			// Rows from intNum 4 onward start inactive, so five records give four active rows and
			// one inactive row.
			if(intNum>3)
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
        public string type2;
        public string vid;
        public string playbill;
        public string title;
        public string playtime;
        public string channel;
        public string types;
        public string director;
        public string writer;
        public string host;
        public string mainactor;
        public string publish;
        public string producer;
        public string sponsor;
    }
}
