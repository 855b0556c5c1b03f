/*
 * Shows the member's favorite videos and artists in two scroll views, filled by
 * CreateFavoriteVideo and CreateFavoriteArtist, and lets the member remove entries. Each frame,
 * Update reads bol_loading and the message box state to set which layers the UI camera sends
 * events to. BtnLoveKind resets both views and rebuilds the chosen list. CancelLove posts a
 * removal to favjoin.php using the current type. On reply code "11" it destroys the list item that
 * was remembered when the post was sent. BtnGoVideo and BtnGoArtist save ids in PlayerPrefs and
 * load other scenes.
 */
using UnityEngine;
using System.Collections;

public class FavoriteMain : MonoBehaviour {
	
	public UICamera _camera;
	public CreateFavoriteVideo _CreateFavoriteVideo;
	public CreateFavoriteArtist _CreateFavoriteArtist;
	public UIWrapContent _UIWrapContent;
	public UIWrapContent _UIWrapContent2;
	public SpringPanel _SprPanelLoveScrollView;
	public SpringPanel _SprPanelLoveScrollView2;
	public GameObject _ObjLoading;
	public GameObject _ObjMessageBox;
	public GameObject _ObjCancelLove;
	public GameObject _ObjLoveScrollView;
	public GameObject _ObjLoveScrollView2;
	public GameObject _ObjLoveGrid;
	public UIButton _UIBtnVideo;
	public UIButton _UIBtnArtist;
	public UILabel LabMessage;
	/// <summary>
	/// Starts true, so input stays blocked and the loading object stays shown until a reply or list
	/// build sets it false.
	/// </summary>
	public bool bol_loading = true;
	/// <summary>
	/// "1" marks the video list and "3" the artist list; CancelLove sends it as the form's type
	/// field.
	/// </summary>
	public string type = "1";
	
	// Use this for initialization
	void Start () {
		_CreateFavoriteVideo.Create();
	}
	
	// Update is called once per frame
	void Update () {
		// A mask of 0 sends events to no layer, and the return skips the other branches. While the
		// message box is open, the mask 256 narrows which layers get events. The value -1 covers
		// every layer, and only that branch hides the loading object.
		if (bol_loading == true){
			_camera.eventReceiverMask = 0;
			_ObjLoading.SetActive(true);
			return;
		}else if (NGUITools.GetActive(_ObjMessageBox) == true){
			_camera.eventReceiverMask = 256;
		}else{
			_camera.eventReceiverMask = -1;
			_ObjLoading.SetActive(false);
		}
	}
	
	public void BtnMessageOk(){
		_ObjMessageBox.SetActive(false);
		// Both lists are re-sorted once the dialog closes, so a row destroyed by a cancel leaves
		// no gap.
		_UIWrapContent.SortBasedOnScrollMovement();
		_UIWrapContent2.SortBasedOnScrollMovement();
	}
	
	public void BtnMessage(string strMessage){
		_ObjMessageBox.SetActive(true);
		LabMessage.text = strMessage;
	}
	
	public void BtnBack(){
		Application.LoadLevel("Empty");
		Application.LoadLevel("Home");
	}
	
	public void BtnLoveKind(){	
		bol_loading = true;
		// Each view's spring is turned off, and its position and clip offset are set to zero, so
		// the list shown next starts from its origin.
		_SprPanelLoveScrollView.enabled = false;
		_ObjLoveScrollView.transform.localPosition = new Vector3(0f, 0f, 0f);
		_ObjLoveScrollView.GetComponent<UIPanel>().clipOffset = new Vector2(0f, 0f);
		_SprPanelLoveScrollView2.enabled = false;
		_ObjLoveScrollView2.transform.localPosition = new Vector3(0f, 0f, 0f);
		_ObjLoveScrollView2.GetComponent<UIPanel>().clipOffset = new Vector2(0f, 0f);
		_UIBtnVideo.normalSprite = "btn_video";
		_UIBtnArtist.normalSprite = "btn_artis";
		_ObjLoveScrollView.SetActive(false);
		_ObjLoveScrollView2.SetActive(false);
		// A button name other than "Video" or "Artist" leaves both views hidden and bol_loading
		// true.
		switch(UIButton.current.name){
			case "Video":
				UIButton.current.normalSprite = "btn_videoP";
				type = "1";
				_ObjLoveScrollView.SetActive(true);
				
				_CreateFavoriteVideo.Create();
			break;
			case "Artist":
				UIButton.current.normalSprite = "btn_artisP";
				type = "3";
				_ObjLoveScrollView2.SetActive(true);
				_CreateFavoriteArtist.Create();
			break;
		}
	}
	
	public void BtnGoVideo(){
		// Looks in the pressed button's children; the item's subtype is saved as "type2" and the
		// button's name as "vid" for the Video scene.
		SetFavorite setPlay = UIButton.current.GetComponentInChildren<SetFavorite>();
		string tvget = setPlay._ItemSubType;
		
		PlayerPrefs.SetString("type2", tvget);
		PlayerPrefs.SetString("vid", UIButton.current.name);
		Application.LoadLevel("Empty");
		Application.LoadLevel("Video");

	}
	
	public void BtnGoArtist(){
		PlayerPrefs.SetString("ArtistId", UIButton.current.name);
		Application.LoadLevel("Empty");
		Application.LoadLevel("Artist_2");
	}	
	
	public void CancelLove(){	
		bol_loading = true;
		// This call reads the component on the button itself, not its children. The item is stored
		// so SetInfo can destroy it later.
		SetFavorite setPlay = UIButton.current.GetComponent<SetFavorite>();
		_ObjCancelLove = setPlay._Item;
		string subScribeKey = setPlay._ItemName;
		string subid = setPlay._ItemSubType;
		string strAPIConnect;
		
		strAPIConnect = PlayerPrefs.GetString("APIConnect");
		// Artist entries send subtype "0" in place of the item's own subtype.
		if(type == "3"){
			subid = "0";
		}
		WWWForm form = new WWWForm();
		form.AddField("type", type);
		form.AddField("subtype", subid);
		form.AddField("contentid", subScribeKey);
		form.AddField("mid", PlayerPrefs.GetString("mid"));
		
		WWW w = new WWW(strAPIConnect+"favjoin.php", form);
		StartCoroutine(Load(w));		
	}

	IEnumerator Load(WWW w){
		yield return w;
		if (w.error == null){
			SetInfo("["+ w.text +"]");
		}else{
			Debug.Log(w.error);
			bol_loading = false;
		}
	}
	
	void SetInfo(string strJson){
		JsonData[] Jsonitems = JsonFx.Json.JsonReader.Deserialize<JsonData[]>(strJson);
		foreach (var item in Jsonitems){
			switch(item.rm){
			case "21": //在我的最愛中加入這筆資料 成功
				BtnMessage("加入成功");
				break;
			case "11": //在我的最愛中取消這筆資料 成功
				BtnMessage("取消成功");
				// A delay of 0 destroys the remembered row. Only a successful cancel removes
				// anything from the list.
				Destroy(_ObjCancelLove, 0);
				break;
			case "20": //在我的最愛中加入這筆資料 失敗
				BtnMessage("加入失敗");
				break;
			case "10": //在我的最愛中取消這筆資料 失敗
				BtnMessage("取消失敗");
				break;
			}
		}
		// Cleared after any code, including ones not listed above.
		bol_loading = false;
	}
	
	public class JsonData{
		public string rm;
	}
}
