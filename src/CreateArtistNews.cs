/*
 * Fetches one artist's events and lists each one as a text row in the news grid. Create clears
 * existing children and posts the stored member and artist ids to actor.php. Load either logs the
 * error or passes the reply to SetInfo. SetInfo adds rows only when the reply's am flag is "1",
 * and when no row was added it marks the news as empty and shows a message through ArtistMain2.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using JsonFx.Json;

public class CreateArtistNews : MonoBehaviour {

    public ArtistMain2 _ArtistMain2;
	GameObject _Grid;
	
	string strAPIConnect;
	string strJson;
	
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
		strAPIConnect=PlayerPrefs.GetString("APIConnect");
		Init();
		
		WWWForm postForm = new WWWForm();
		
		postForm.AddField("type","3");
        postForm.AddField("selym", string.Empty);
		postForm.AddField("mid",PlayerPrefs.GetString("mid"));
		// ArtistId must already be in PlayerPrefs; an absent key posts an empty string.
		postForm.AddField("amid",PlayerPrefs.GetString("ArtistId"));
		WWW w = new WWW(strAPIConnect + "actor.php", postForm);
		
		StartCoroutine(Load(w));
	}
	
	IEnumerator Load(WWW w)
	{
		yield return w;
		
		if (w.error == null)
		{
			// The reply is wrapped in brackets so a single JSON object deserializes as a
			// one-element array, matching the array type SetInfo reads.
			strJson="["+w.text+"]";

			SetInfo();
		}
		else
		{
			Debug.Log(w.error);
            _ArtistMain2.bol_loading = false;
		}
	}
	
	void SetInfo()
	{
        UILabel Info;
		int intNum=0;
		_Grid=GameObject.Find("ArtistNews/Scroll View/Grid");
		
		JsonData[] jd = JsonReader.Deserialize<JsonData[]>(strJson);
		foreach (JsonData rewData in jd)
        {
			if(rewData.am=="1")
			{
				// intNum counts rows across every record, so the limit of four active rows and the
				// empty check below apply to the whole reply.
				foreach(dataPList obj2 in rewData.ameve)
				{
					GameObject objItem=(GameObject)GameObject.Instantiate(Resources.Load("ArtistNewsList"));
					objItem.name=obj2.aetid;
					objItem.transform.parent=_Grid.transform;
					Info=GameObject.Find("ArtistNews/Scroll View/Grid/"+objItem.name+"/Info").GetComponent<UILabel>();

                    Info.text = obj2.aetitle + "\n";
                    Info.text += "時間：" + obj2.aestime + "\n";
                    Info.text += "地點：" + obj2.aelocation + "\n";
                    Info.text += "活動資訊：\n" + obj2.aecontent + "\n";
                    Info.text += "其他資訊：\n" + obj2.aenote + "\n";
					
					objItem.transform.localScale = new Vector3 (1f, 1f, 1f);
					if(intNum>3)
					{
						objItem.SetActive(false);
					}
					intNum++;
				}
			}
		}
		// intNum stays 0 when am was never "1" or every ameve list was empty.
		if(intNum<1)
		{
			_ArtistMain2.ArtistNewsisNull=true;
			_ArtistMain2.BtnMessage("此艺人暂时无动态，谢谢关注！");
		}
		_Grid.GetComponent<UIWrapContent>().SortBasedOnScrollMovement();
		_ArtistMain2.bol_loading=false;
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
        public string am;
        public string ampme;
        public string amvme;
        public List<dataPList> ameve = new List<dataPList>();
    }

    public class dataPList
    {
        public string eventscr;
        public string aetid;
        public string aetitle;
        public string aestime;
        public string aeetime;
        public string aelocation;
        public string aecontent;
        public string aenote;
    }
}
