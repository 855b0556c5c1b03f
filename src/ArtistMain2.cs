/*
 * Drives the single-artist screen, switching between an introduction panel filled by ArtistSetInfo
 * and a news panel filled by CreateArtistNews. Update gates camera input from bol_loading and the
 * message box, and ArtistSetInfo clears bol_loading once its request finishes. The favourite
 * button posts the stored artist id to favjoin.php and restyles _uibtnLove from the reply code.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using System.Text;
using System.Security.Cryptography;

public class ArtistMain2 : MonoBehaviour {
	
	public UICamera				_camera;
	
	public ArtistSetInfo 		_ArtistSetInfo;
	public CreateArtistNews 	_CreateArtistNews;
	
	public UIButton				_uibtnIntroduce;
	public UIButton				_uibtnNews;
	public UIButton				_uibtnLove;
	
	public UILabel				LabMessage;
	
	public GameObject			_ObjLoading;
	public GameObject			_ObjMessageBox;
	public GameObject			_ObjInfo;
	public GameObject			_ObjNews;	
	
	public bool 				ArtistNewsisNull;

	/// <summary>
	/// Starts true because Start immediately requests the artist details; ArtistSetInfo sets it
	/// false when either the reply or an error arrives.
	/// </summary>
	public bool					bol_loading = true;
	
	void Start () {
		
		_ArtistSetInfo.Create();		
	}
	void Update () {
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
	
	public void BtnMessageOk()
	{		
		// When ArtistNewsisNull is set, dismissing the message also switches the screen back to
		// the introduction tab.
		if(ArtistNewsisNull)
		{
			ArtistNewsNull();			
		}
		   
		_ObjMessageBox.SetActive(false);
	}
	
	public void BtnMessage(string strMessage)
	{
		_ObjMessageBox.SetActive(true);
		LabMessage.text = strMessage;
	}
	
	public void BtnKind()
	{				
		bol_loading = true;
		
		_uibtnIntroduce.normalSprite = "kind_introduce2";
        _uibtnNews.normalSprite = "kind_news2";
		
		// Both panels are hidden first so only the one matching the pressed button is shown, and
		// its content is requested again on every switch.
		_ObjInfo.SetActive(false);
		_ObjNews.SetActive(false);

		switch(UIButton.current.name)
        {
			case "BtnIntroduce":
				UIButton.current.normalSprite = "kind_introduce1";
				_ObjInfo.SetActive(true);
				
				_ArtistSetInfo.Create();				
        		break;
			case "BtnNews":
				UIButton.current.normalSprite = "kind_news1";
				_ObjNews.SetActive(true);
				
				_CreateArtistNews.Create();				
        		break;
		}
		
	}
	
	public void JoinLove()
    {
		if(PlayerPrefs.GetString("mid")==string.Empty)
		{
			BtnMessage("請先登入會員");
			return;
		}
		else
			bol_loading = true;
		
		string 	strPost = PlayerPrefs.GetString("APIConnect");
		WWWForm form 	= 	new WWWForm();
		form.AddField("type", "3");
        form.AddField("subtype", "0");
        // The content id is the "ArtistId" that ArtistMain stored when the artist was chosen.
        form.AddField("contentid", PlayerPrefs.GetString("ArtistId"));
        form.AddField("mid", PlayerPrefs.GetString("mid"));
		WWW w = new WWW(strPost + "favjoin.php", form);
		StartCoroutine(Load(w));
    }
	
	private IEnumerator Load (WWW w)
	{				
		yield return w;
        if (w.error == null)
		{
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
		JsonData[] Json 			= JsonFx.Json.JsonReader.Deserialize<JsonData[]>(strJson);
		
		foreach(JsonData data in Json)
		{
			// Same reply codes as the list screen: "21" marks the button favourited, "11" unmarks
			// it, and "20" and "10" only report failure.
			switch(data.rm)
			{
				case "21":
					BtnMessage("加入成功");
					
					_uibtnLove.normalSprite 	= "btn_tvfavP";
        			_uibtnLove.pressedSprite 	= "btn_tvfav";
        			_uibtnLove.disabledSprite 	= "btn_tvfavP";
				break;
				case "11":
					BtnMessage("取消成功");
					
					_uibtnLove.normalSprite 	= "btn_tvfav";
        			_uibtnLove.pressedSprite 	= "btn_tvfavP";
        			_uibtnLove.disabledSprite 	= "btn_tvfav";					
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

	/// <summary>
	/// Restores the introduction tab's selected look and clears the flag, so the next dismissal
	/// does not repeat this switch.
	/// </summary>
	private void ArtistNewsNull()
	{		
		_ObjInfo.SetActive(true);
		_ObjNews.SetActive(false);
		_uibtnIntroduce.normalSprite = "kind_introduce1";
        _uibtnNews.normalSprite = "kind_news2";
		ArtistNewsisNull=false;
	}	
	
	public class JsonData
	{
		public string rm;		
	}
}
