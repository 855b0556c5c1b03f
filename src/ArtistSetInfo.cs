/*
 * Requests one artist's details from actor.php, using the member id and the "ArtistId" saved in
 * PlayerPrefs, and writes the reply into the introduction labels, poster image and favourite
 * button. Create starts the request and the Load coroutine waits for it. On success or error,
 * ArtistMain2's loading flag is cleared.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Security.Cryptography;

public class ArtistSetInfo : MonoBehaviour {
		
	public ArtistMain2 	_ArtistMain2;
	
	private string 		strAPIConnect;
	private string 		strJson;
	
	public UILabel 		_uilabTitle;
	public UILabel 		_uilabName;
	public UILabel 		_uilabAstage;
	public UILabel 		_uilabInfo;
	public UILabel 		_uilabInfo2;
	
	public WebImage 	_webimage;
	
	public UIButton		_uibtnLove;
	
	void Start () {
		
	}
	
	void Update () {
		
	}
	
	void Init() {
		
	}
	
	public void Create()
	{	
		strAPIConnect		= PlayerPrefs.GetString("APIConnect");		
		WWWForm form 		= new WWWForm();
		form.AddField("type",	"2");		
		form.AddField("mid",	PlayerPrefs.GetString("mid"));
		form.AddField("amid",	PlayerPrefs.GetString("ArtistId"));
		WWW w 				= new WWW(strAPIConnect + "actor.php", form);
		
		StartCoroutine(Load(w));
	}
	
	private IEnumerator Load (WWW w)
	{				
		yield return w;
        if (w.error == null)
		{
        	strJson		= "[" + w.text + "]";
			SetInfo();
		}
		else
		{
			Debug.Log(w.error);
			_ArtistMain2.bol_loading = false;
		}
    }

	private void SetInfo()
	{		
		// Cleared before parsing, so a reply that fails to parse still frees the screen's input.
		_ArtistMain2.bol_loading = false;
		JsonData[] Json		= JsonFx.Json.JsonReader.Deserialize<JsonData[]>(strJson);
		
		foreach(JsonData data in Json)
		{
			// "1" gives the filled favourite look and "0" the empty one, the same sprite sets
			// ArtistMain2 applies for reply codes "21" and "11"; any other value leaves the button
			// as it was.
			switch(data.favorite)
			{
				case "0":
					_uibtnLove.normalSprite 	= 	"btn_tvfav";
        			_uibtnLove.pressedSprite 	= 	"btn_tvfavP";
        			_uibtnLove.disabledSprite 	= 	"btn_tvfav";
				break;
				case "1":
					_uibtnLove.normalSprite 	= 	"btn_tvfavP";
        			_uibtnLove.pressedSprite 	= 	"btn_tvfav";
        			_uibtnLove.disabledSprite 	= 	"btn_tvfavP";					
				break;
			}
			
			
			// Each entry overwrites the same labels, so with several entries the last one is
			// shown; only the first poster field is used.
			_webimage.Replace(data.playbill1);
			_uilabTitle.text	=	data.aname;				
			_uilabName.text		=	"本名：" + data.aname;
			_uilabAstage.text	=	"艺名：" + data.astage;
			_uilabInfo.text		=	"艺人介绍：" + data.info;
			
			// The three career fields are joined into one label, each under its own heading and
			// separated by blank lines.
			_uilabInfo2.text	=	"演艺经历\n" 	+
									data.history	+ "\n\n影视作品\n" +
									data.record		+ "\n\n音乐作品\n" +
									data.music		+ "\n";
			
			
			
		}
	}
	
	public class JsonData
	{
		public string 	rm;
		public string 	ameve;
		public string 	ampme;
		public string 	amvme;
		public string 	favorite;
		public string 	amid;
		public string 	aname;
		public string 	astage;
		public string 	info;
		public string 	history;
		public string 	record;
		public string 	music;
		public string 	playbill1;
		public string 	playbill2;
		public string 	playbill3;
		public string 	video;
		public string 	pk360;
	}	
}
