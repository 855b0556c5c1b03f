/*
 * Drives the artist list screen: a region button group and a category button group each set one
 * code, and every change resets the scroll view and calls CreateArtist.Create with both codes.
 * Update turns bol_loading and the message box into input gating on the camera each frame.
 * Choosing an artist stores its button name as "ArtistId" and loads the "Empty" scene and then
 * "Artist_2". The favourite button posts to favjoin.php, and a coroutine restyles that same button
 * from the reply code.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using System.Text;
using System.Security.Cryptography;

public class ArtistMain : MonoBehaviour {
	
	public UICamera				_camera;
	
	public CreateArtist			_CreateArtist;
	
	public UIButton				_UibtnChina;
	public UIButton				_UibtnTw;
	public UIButton				_UibtnKorea;
	public UIButton				_UibtnUsa;
	public UIButton				_UibtnMan;
	public UIButton				_UibtnWoman;
	public UIButton				_UibtnChild;
	
	public SpringPanel			_SprPanelArtistScrollView;
	
	public GameObject			_ObjLoading;
	public GameObject			_ObjMessageBox;
	public GameObject			_ObjArtistScrollView;
	
	public GameObject			_ObjLove;
	
	public UILabel				LabMessage;
	
	private	string				aclass1 = "1";
	private string				aclass2 = "1";
	
	public	bool				bol_loading = true;
	
	void Start () {
			
		_CreateArtist.Create(aclass1,aclass2);
	}
	
	void Update () {
		// Mask 0 blocks input on every layer while loading; with the message box open only layer 8
		// gets events; otherwise all layers do.
		if(bol_loading)
		{
			_camera.eventReceiverMask = 0 << 0;
			_ObjLoading.SetActive(true);
		}
		else if(NGUITools.GetActive(_ObjMessageBox))
			_camera.eventReceiverMask = 1 << 8;
		else
		{
			_camera.eventReceiverMask = ~0;
			_ObjLoading.SetActive(false);
		}			
	}
	
	public void BtnBack()
	{
		Application.LoadLevel("Empty");
		Application.LoadLevel("Home");
	}
	
	public void BtnMessageOk()
	{	
		_ObjMessageBox.SetActive(false);
	}
	
	public void BtnMessage(string strMessage)
	{
		_ObjMessageBox.SetActive(true);
		LabMessage.text = strMessage;
	}
	
	public void BtnKind1()
	{
		bol_loading = true;
		// The spring panel is disabled before the scroll view is moved to the origin and its clip
		// offset zeroed, so no running spring moves it away from the new list's start.
		_SprPanelArtistScrollView.enabled   = false;
		_ObjArtistScrollView.transform.localPosition = new Vector3(0f,0f,0f);
		_ObjArtistScrollView.GetComponent<UIPanel>().clipOffset = new Vector2(0f,0f);
		
		// Every region button gets its "2" sprite first, so only the pressed button, when its name
		// matches a case, ends up with a "1" sprite.
		_UibtnChina.normalSprite = "kind_china2";
        _UibtnTw.normalSprite = "kind_tw2";
        _UibtnKorea.normalSprite = "kind_korea2";
        _UibtnUsa.normalSprite = "kind_usa2";
		
		// Pressing "Korea", for example, sets aclass1 to "3" while aclass2 keeps its last value,
		// so both filters apply together.
		switch(UIButton.current.name)
        {
			case "China":
				UIButton.current.normalSprite = "kind_china1";
				aclass1 = "1";
        		break;
			case "Tw":
				UIButton.current.normalSprite = "kind_tw1";
				aclass1 = "2";
        		break;
			case "Korea":
				UIButton.current.normalSprite = "kind_korea1";
				aclass1 = "3";
        		break;
			case "usa":
				UIButton.current.normalSprite = "kind_usa1";
				aclass1 = "4";
        		break;
		}
		
		_CreateArtist.Create(aclass1,aclass2);
	}
	
	public void BtnKind2()
	{
		bol_loading = true;
		_SprPanelArtistScrollView.enabled   = false;
		_ObjArtistScrollView.transform.localPosition = new Vector3(0f,0f,0f);
		_ObjArtistScrollView.GetComponent<UIPanel>().clipOffset = new Vector2(0f,0f);
		
		// Category buttons use the opposite suffixes from the region buttons: "1" is idle and "2"
		// is selected.
		_UibtnMan.normalSprite = "kind_man1";
        _UibtnWoman.normalSprite = "kind_woman1";
        _UibtnChild.normalSprite = "kind_child1";
		
		switch(UIButton.current.name)
        {
			case "Man":
				UIButton.current.normalSprite = "kind_man2";
				aclass2 = "1";
        		break;
			case "Woman":
				UIButton.current.normalSprite = "kind_woman2";
				aclass2 = "2";
        		break;
			case "Child":
				UIButton.current.normalSprite = "kind_child2";
				aclass2 = "3";
        		break;
		}	
		
		_CreateArtist.Create(aclass1,aclass2);
	}
	
	public void BtnChooseArtist()
	{		
		// The button name serves as the artist id; ArtistSetInfo sends it as amid and ArtistMain2
		// sends it as the favourite contentid.
		PlayerPrefs.SetString("ArtistId",UIButton.current.name);
		
		Application.LoadLevel("Empty");
		Application.LoadLevel("Artist_2");
	}
	
	public void JoinLove()
    {
		// An empty "mid" shows a login prompt and sends no request.
		if(PlayerPrefs.GetString("mid")==string.Empty)
		{
			BtnMessage("請先登入會員");
			return;
		}
		
		bol_loading = true;
        string  strPost;
		SetFavorite SF 			=	UIButton.current.GetComponent<SetFavorite>();
		// Kept so SetInfo restyles this same button once the reply arrives.
		_ObjLove				=	UIButton.current.gameObject;
		string contentid 		= 	SF._ItemName;
		
		strPost 				= 	PlayerPrefs.GetString("APIConnect");
		WWWForm form 			= 	new WWWForm();
		form.AddField("type", "3");
		form.AddField("subtype", "0");
		form.AddField("contentid", contentid);
		form.AddField("mid", PlayerPrefs.GetString("mid"));
		WWW w 					= 	new WWW(strPost + "favjoin.php", form);
		StartCoroutine(Load(w));
    }
	
	private IEnumerator Load (WWW w)
	{		
		yield return w;
        if (w.error == null)
		{
        	// The brackets let a single JSON object deserialize as a one-element JsonData array.
        	SetInfo("[" + w.text + "]");
		}
		else
		{
			Debug.Log(w.error);
			bol_loading = false;
		}
    }
	
	private void SetInfo(string strJson)
    {
		UIButton UIBtn 					= _ObjLove.GetComponent<UIButton>();
		
		JsonData[] Json = JsonFx.Json.JsonReader.Deserialize<JsonData[]>(strJson);		
		
		foreach(JsonData data in Json)
		{
			// Code "21" gives the filled look and "11" the empty one by swapping normal and
			// pressed sprites; "20" and "10" only show a failure message, and other codes change
			// nothing.
			switch(data.rm)
			{
				case "21":
					BtnMessage("加入成功");
					
					UIBtn.normalSprite 		= 	"btn_tvfavP";
        			UIBtn.pressedSprite 	= 	"btn_tvfav";
        			UIBtn.disabledSprite 	= 	"btn_tvfavP";
				break;
				case "11":
					BtnMessage("取消成功");
					
					UIBtn.normalSprite 		= 	"btn_tvfav";
        			UIBtn.pressedSprite 	= 	"btn_tvfavP";
        			UIBtn.disabledSprite 	= 	"btn_tvfav";					
				break;
				case "20":
					BtnMessage("加入失敗");
				break;
				case "10":
					BtnMessage("取消失敗");
				break;				
			}
			
		}
		
		bol_loading = false;
    }
	
	public class JsonData
	{
		public string rm;		
	}
}
