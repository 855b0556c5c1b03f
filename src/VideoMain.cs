/*
 * Drives the video scene: a list filtered by kind, a detail view with info, trivia and appraisal
 * tabs, favorites, a shared message box and social sharing. Button handlers read
 * UIButton.current's name to pick the kind or tab, swap sprites and panels, and pass the kind and
 * video id to the CreateVideoList, CreateVideo2Info, CreateVideo2Trivia and CreateVideo2Appraise
 * components. strVideoKind and strVideoId carry the current selection between handlers, and the
 * kind is also written to PlayerPrefs as "subtype". The public bol_loading flag is polled every
 * frame in Update to show the loading object and gate input, and most handlers set it before
 * starting work.
 */
using UnityEngine;
using System.IO;

public class VideoMain : MonoBehaviour {
	
	public UICamera _camera;
	public UIButton _UIBtnVideoMovie;
	public UIButton _UIBtnVideoTv;
	public UIButton _UIBtnVideoSmovie;
	public UIButton _UIBtnVideoCtv;
	public UIButton _UIBtnVideo2Info;		//影片2按鈕
	public UIButton _UIBtnVideo2Trivia;
	public UIButton _UIBtnVideo2Appraise;
	public UIButton _UIBtnVideo2Artists;
	public UIButton _UIBtnVideo2TVInfo;		//影片3按鈕
	public UIButton _UIBtnVideo2TVTrivia;
	public UIButton _UIBtnVideo2TVAppraise;
	public UIButton _UIBtnVideo2UnitInfo;	//影片4按鈕
	public UIButton _UIBtnVideo2UnitTrivia;
	public UIButton _UIBtnVideo2UnitAppraise;
	public UILabel LabMessage;
	public SpringPanel _SprPanelVideoScrollView;
	
	public GameObject _ObjLoading;
	public GameObject _ObjVideo;				//影片GObj
	public GameObject _ObjVideoScrollView;
	public GameObject _ObjVideoGrid;
	
	public GameObject _ObjVideo2;			//影片2-裡面GObj
	public GameObject _ObjVideo2Info;
	public GameObject _ObjVideo2Trivia;
	public GameObject _ObjVideo2Appraise;
	public GameObject _ObjVideo2AppraiseMessage;
	public GameObject _ObjMessageBox;
	public GameObject _ObjKindBarMovie;		//影片左邊Kindbar
	public GameObject _ObjKindBarTv;
	public GameObject _ObjKindBarUnit;

	public CreateVideoList _CreateVideoList;
	public CreateVideo2Info _CreateVideo2Info;
	public CreateVideo2Trivia _CreateVideo2Trivia;
	public CreateVideo2Appraise _CreateVideo2Appraise;
	public FavoriteJoin _FavoriteJoin;
	
	/// <summary>
	/// Current kind as assigned in BtnVideoKind: "1" Movie, "2" Tv, "3" Smovie, "4" Ctv. Kinds "1"
	/// and "3" share the movie kind bar and tab set.
	/// </summary>
	private string strVideoKind;
	private string strVideoId;
	
	/// <summary>
	/// When true, the next BtnMessageOk moves the detail view from the Trivia tab back to Info and
	/// clears the flag; it is checked before AppraiseisNull.
	/// </summary>
	public bool TriviaisNull;
	public bool AppraiseisNull;
	public UILabel ShareTitle;
	public UILabel ShareLabel;
	public Texture2D texture;

	/// <summary>
	/// Starts true, so the loading object shows and input is blocked from the first frame until the
	/// flag is cleared.
	/// </summary>
	public bool bol_loading = true;

	// Use this for initialization
	void Start () {
		
		// A non-empty "vid" preference opens the scene directly on that video's detail view, using
		// the kind in "type2". Both preferences are blanked afterwards, so a later visit opens on
		// the list.
		strVideoId = PlayerPrefs.GetString("vid");
		strVideoKind = PlayerPrefs.GetString("type2");
		
		if (strVideoId == string.Empty) {
			_ObjVideo.SetActive(true);

		} else {
			_ObjVideo2.SetActive(true);
			if (strVideoKind == "1" || strVideoKind == "3") {
				_ObjKindBarMovie.SetActive(true);
			}else if(strVideoKind == "2"){
				_ObjKindBarTv.SetActive(true);
			}else if (strVideoKind == "4") {
				_ObjKindBarUnit.SetActive(true);
			}
			PlayerPrefs.SetString("subtype", strVideoKind);
			_CreateVideo2Info.Create(strVideoKind, strVideoId);
			PlayerPrefs.SetString("vid", string.Empty);
			PlayerPrefs.SetString("type2", string.Empty);
		}
	}

	// Update is called once per frame
	void Update () {
		if (bol_loading) {
			// A mask of 0 makes the UI camera ignore every layer, so no button receives clicks
			// while loading.
			_camera.eventReceiverMask = 0;
			_ObjLoading.SetActive(true);
		}else{
			if (NGUITools.GetActive(_ObjMessageBox)) {
				// While the message box is open, only layer 8 receives events, and the loading
				// object is left as it was.
				_camera.eventReceiverMask = 1 << 8;
			}else{
				// -1 sets every layer bit, which restores input everywhere.
				_camera.eventReceiverMask = -1;
				_ObjLoading.SetActive(false);
			}
		}
	}
	
	public void BtnMessageOk(){
		// Only one flag is handled per press, Trivia first. Each branch returns the view to the
		// Info tab before the box closes.
		if (TriviaisNull) {
			TriviaNull();
			TriviaisNull = false;
		}else if (AppraiseisNull) {
			AppraiseNull();
			AppraiseisNull = false;
		}
		_ObjMessageBox.SetActive(false);
	}
	
	public void BtnMessage(string strMessage){
		_ObjMessageBox.SetActive(true);
		LabMessage.text = strMessage;
	}
	
	public void BtnGoVideo(){
		_ObjVideo.SetActive(true);
		_SprPanelVideoScrollView.enabled = false;
		_ObjVideoScrollView.transform.localPosition = new Vector3(0,0,0);
		
		_UIBtnVideoMovie.normalSprite = "KindMovie1";
		_UIBtnVideoTv.normalSprite = "KindTV2";
		_UIBtnVideoSmovie.normalSprite = "KindSmovie2";
		_UIBtnVideoCtv.normalSprite = "KindCtv2";
		
		strVideoKind = "1";
		PlayerPrefs.SetString("subtype", strVideoKind);
		_CreateVideoList.Create("Movie");
	}
	
	public void BtnLove(){
		// An empty "mid" preference shows the log-in prompt instead of sending the favorite
		// request.
		if (PlayerPrefs.GetString("mid") == string.Empty) {
			BtnMessage("请先登入会员");
			return;
		}else{
			bol_loading = true;
			// The item id comes from the SetFavorite component on the pressed list button, and the
			// button itself is passed along too.
			_FavoriteJoin.SetIn(UIButton.current.GetComponent<SetFavorite>()._ItemName,UIButton.current);
		}
	}
	
	public void BtnLove2(){
		if (PlayerPrefs.GetString("mid") == string.Empty) {
			BtnMessage("请先登入会员");
			return;
		}else{
			bol_loading = true;
			// Same as BtnLove, but for the video in the detail view, whose id is read from
			// CreateVideo2Info.Strvid.
			_FavoriteJoin.SetIn(_CreateVideo2Info.Strvid,UIButton.current);
		}
	}

	public void BtnVideoKind(){
		
		bol_loading = true;

		// Disabling the SpringPanel stops any scroll animation; position and clip offset are then
		// zeroed so the new list starts at the top.
		_SprPanelVideoScrollView.enabled = false;
		_ObjVideoScrollView.transform.localPosition = new Vector3(0,0,0);
		_ObjVideoScrollView.GetComponent<UIPanel>().clipOffset = new Vector2(0,0);
		
		// All four kind buttons get their unselected "2" sprite, and the switch then gives the
		// pressed one its "1" sprite.
		_UIBtnVideoMovie.normalSprite = "KindMovie2";
		_UIBtnVideoTv.normalSprite = "KindTV2";
		_UIBtnVideoSmovie.normalSprite = "KindSmovie2";
		_UIBtnVideoCtv.normalSprite = "KindCtv2";
		
		// Maps button names to kinds: Movie to "1", Tv to "2", Smovie to "3", Ctv to "4". The same
		// name goes to CreateVideoList.Create. A name that matches no case keeps the previous
		// kind.
		switch (	UIButton.current.name) {
		case "Movie":
			UIButton.current.normalSprite = "KindMovie1";
			strVideoKind = "1";
			break;
		case "Tv":
			UIButton.current.normalSprite = "KindTV1";
			strVideoKind = "2";
			break;
		case "Smovie":
			UIButton.current.normalSprite = "KindSmovie1";
			strVideoKind = "3";
			break;
		case "Ctv":
			UIButton.current.normalSprite = "KindCtv1";
			strVideoKind = "4";
			break;
		}

		PlayerPrefs.SetString("subtype", strVideoKind);
		_ObjVideoGrid.SetActive(true);
		_CreateVideoList.Create (UIButton.current.name);
		
	}
	
	public void BtnGoVideo2(){
		
		bol_loading = true;
		
		//取得UILabel
		UILabel _uLab = GameObject.Find("Video/Scroll View/Grid/"+UIButton.current.name+"/Info").GetComponent<UILabel>();
		
		_ObjVideo.SetActive(false);
		_ObjVideo2.SetActive(true);
		
		// All three kind bars are hidden first, so only the bar for strVideoKind is left showing.
		_ObjKindBarMovie.SetActive(false);
		_ObjKindBarTv.SetActive(false);
		_ObjKindBarUnit.SetActive(false);
		if (strVideoKind == "1" || strVideoKind == "3") {
			_ObjKindBarMovie.SetActive(true);
		}else if(strVideoKind == "2"){
			_ObjKindBarTv.SetActive(true);
		}else if (strVideoKind == "4") {
			_ObjKindBarUnit.SetActive(true);
		}

		// The grid item's name serves as the video id. It goes to CreateVideo2Info together with
		// that item's Info label, found above by its path under Video/Scroll View/Grid.
		strVideoId = UIButton.current.name;
		_CreateVideo2Info.Create(strVideoKind, strVideoId, _uLab);
	}
	
	public void BtnVideo2Back(){
		// Clears the trivia, info and appraisal content and puts every tab back to its
		// Info-selected sprite, so the next detail view opens on Info.
		_CreateVideo2Trivia.Init();
		_CreateVideo2Info.Init("0");
		_CreateVideo2Appraise.delectitem();
		
		_ObjVideo.SetActive(true);
		_ObjVideo2Info.SetActive(true);
		_ObjVideo2Trivia.SetActive(false);
		_ObjVideo2Appraise.SetActive(false);
		_ObjVideo2AppraiseMessage.SetActive(false);
		
		_UIBtnVideo2Info.normalSprite = "Video2Kind11";
		_UIBtnVideo2Trivia.normalSprite = "Video2Kind22";
		_UIBtnVideo2Appraise.normalSprite = "Video2Kind32";
		_UIBtnVideo2Artists.normalSprite = "Video2Kind42";
		_UIBtnVideo2TVInfo.normalSprite = "tv_introP";
		_UIBtnVideo2TVTrivia.normalSprite = "tv_Sidelights";
		_UIBtnVideo2TVAppraise.normalSprite = "tv_comm";
		_UIBtnVideo2UnitInfo.normalSprite = "uni_introduceP";
		_UIBtnVideo2UnitTrivia.normalSprite = "uni_slidelights";
		_UIBtnVideo2UnitAppraise.normalSprite = "uni_comm";
		
		_ObjVideo2.SetActive(false);
	}
	
	public void BtnVideo2Kind(){
		
		// Movie kinds ("1", "3") name their tab buttons Info, Trivia, Appraise and Artists. TV
		// ("2") and unit ("4") kinds name them "1", "2" and "3".
		string strKind = UIButton.current.name;
		bol_loading = true;

		_ObjVideo2Info.SetActive(false);
		_ObjVideo2Trivia.SetActive(false);
		_ObjVideo2Appraise.SetActive(false);
		_ObjVideo2AppraiseMessage.SetActive(false);
		
		// Every panel was hidden above. Each branch resets its own tab sprites to unselected and
		// then marks the pressed one. Info shows its prebuilt panel and Artists only changes the
		// sprite, so both clear bol_loading at once. Trivia and Appraise call their creators and
		// leave it set.
		if (strVideoKind == "1" || strVideoKind == "3") {
			
			_UIBtnVideo2Info.normalSprite = "Video2Kind12";
			_UIBtnVideo2Trivia.normalSprite = "Video2Kind22";
			_UIBtnVideo2Appraise.normalSprite = "Video2Kind32";
			_UIBtnVideo2Artists.normalSprite = "Video2Kind42";
			
			switch (strKind) {
			case "Info":
				UIButton.current.normalSprite = "Video2Kind11";
				
				_ObjVideo2Info.SetActive(true);
				
				bol_loading = false;
				
				break;
			case "Trivia":
				UIButton.current.normalSprite = "Video2Kind21";
				
				_ObjVideo2Trivia.SetActive(true);
				_CreateVideo2Trivia.Create(strVideoKind, strVideoId);
				
				break;
			case "Appraise":
				UIButton.current.normalSprite = "Video2Kind31";
				
				_ObjVideo2Appraise.SetActive(true);
				_CreateVideo2Appraise.Create(strVideoKind, strVideoId);
				
				break;
			case "Artists":
				UIButton.current.normalSprite = "Video2Kind41";
				bol_loading = false;
				break;
			}
			
		}else if(strVideoKind == "2"){
			
			_UIBtnVideo2TVInfo.normalSprite = "tv_intro";
			_UIBtnVideo2TVTrivia.normalSprite = "tv_Sidelights";
			_UIBtnVideo2TVAppraise.normalSprite = "tv_comm";
			
			switch (strKind) {
			case "1":
				UIButton.current.normalSprite = "tv_introP";
				
				_ObjVideo2Info.SetActive(true);
				
				bol_loading = false;
				
				break;
			case "2":
				UIButton.current.normalSprite = "tv_SidelightsP";
				
				_ObjVideo2Trivia.SetActive(true);
				_CreateVideo2Trivia.Create(strVideoKind, strVideoId);
				
				break;
			case "3":
				UIButton.current.normalSprite = "tv_commP";
				
				_ObjVideo2Appraise.SetActive(true);
				_CreateVideo2Appraise.Create(strVideoKind, strVideoId);
				
				break;
			}
			
		}else if (strVideoKind == "4") {
			
			_UIBtnVideo2UnitInfo.normalSprite = "uni_introduce";
			_UIBtnVideo2UnitTrivia.normalSprite = "uni_slidelights";
			_UIBtnVideo2UnitAppraise.normalSprite = "uni_comm";
			
			switch (strKind) {
			case "1":
				UIButton.current.normalSprite = "uni_introduceP";
				
				_ObjVideo2Info.SetActive(true);
				
				bol_loading = false;
				
				break;
			case "2":
				UIButton.current.normalSprite = "uni_slidelightsP";
				
				_ObjVideo2Trivia.SetActive(true);
				_CreateVideo2Trivia.Create(strVideoKind, strVideoId);
				
				break;
			case "3":
				UIButton.current.normalSprite = "uni_commP";
				
				_ObjVideo2Appraise.SetActive(true);
				_CreateVideo2Appraise.Create(strVideoKind, strVideoId);
				
				break;
			}
			
		}

	}
	
	/// <summary>
	/// Returns to the Info tab after an empty trivia result, restoring the selected Info sprite and
	/// the unselected Trivia sprite for the current kind.
	/// </summary>
	void TriviaNull(){
		if (strVideoKind == "1" || strVideoKind == "3") {
			_UIBtnVideo2Info.normalSprite = "Video2Kind11";
			_UIBtnVideo2Trivia.normalSprite = "Video2Kind22";
		}else if(strVideoKind == "2"){
			
			_UIBtnVideo2TVInfo.normalSprite = "tv_introP";
			_UIBtnVideo2TVTrivia.normalSprite = "tv_Sidelights";
			
		}else if (strVideoKind == "4") {
			
			_UIBtnVideo2UnitInfo.normalSprite = "uni_introduceP";
			_UIBtnVideo2UnitTrivia.normalSprite = "uni_slidelights";
		}
		
		_ObjVideo2Trivia.SetActive(false);
		_ObjVideo2Info.SetActive(true);
	}
	
	/// <summary>
	/// Same as TriviaNull, but for the appraisal tab.
	/// </summary>
	void AppraiseNull(){
		if (strVideoKind == "1" || strVideoKind == "3") {
			_UIBtnVideo2Info.normalSprite = "Video2Kind11";
			_UIBtnVideo2Appraise.normalSprite = "Video2Kind32";
		}else if(strVideoKind == "2"){
			
			_UIBtnVideo2TVInfo.normalSprite = "tv_introP";
			_UIBtnVideo2TVAppraise.normalSprite = "tv_comm";
			
		}else if (strVideoKind == "4"){
			
			_UIBtnVideo2UnitInfo.normalSprite = "uni_introduceP";
			_UIBtnVideo2UnitAppraise.normalSprite = "uni_comm";
		}
		
		_ObjVideo2Appraise.SetActive(false);
		_ObjVideo2Info.SetActive(true);
	}
	
	public void BtnVideoBack(){
		
		Application.LoadLevel("Empty");	
		Application.LoadLevel("Home");
	}
	
	public void BtnVideoPlay(){
		// Plays the URL held by CreateVideo2Info in the full-screen iPhone movie player on a black
		// background.
		iPhoneUtils.PlayMovieURL(_CreateVideo2Info.strUrl, Color.black, iPhoneMovieControlMode.Full);
	}
	
	public void CallCopy() {
		iOSPlugins.ExportString(ShareLabel.text);
	}
	
	public void ShareBtn() {

		// In this method the flag is cleared again only inside the share callback, which runs
		// after either outcome.
		bol_loading = true;
		Social.SetAppKey("YOUR_SOCIAL_APP_KEY");
		
		Platform[] platformList = new Platform[] {
			Platform.SINA,
			Platform.WEIXIN,
		};
		
		Social.SetWechatAppId("YOUR_WECHAT_APP_ID");

		// The share label text serves as the target URL.
		Social.SetTargetUrl(ShareLabel.text);

		// Status 200 counts as a successful share. Any other code shows the failure message and
		// logs errorMsg.
		Social.ShareDelegate del= (platform, stCode, errorMsg) => {
			if( stCode == 200){
				BtnMessage("成功分享!");
				Debug.Log("分享成功");
			}else{
				BtnMessage("分享发送失败");
				Debug.Log("分享失败" + errorMsg);
			}

			bol_loading = false;
		};

		// The share call takes a file path, so the texture is first encoded as PNG and written
		// under persistentDataPath, and that path is passed below.
		File.WriteAllBytes(Application.persistentDataPath + "/icon.jpg", texture.EncodeToPNG());
		// A button named "wechat" shares to WEIXIN with fixed text. Any other button shares to
		// SINA with the title, a space and the share label text.
		if (UIButton.current.name == "wechat") {
			Social.DirectShare(Platform.WEIXIN,"来自影酷",Application.persistentDataPath + "/icon.jpg",del);
		}else{
			Social.DirectShare(Platform.SINA,ShareTitle.text + " " + ShareLabel.text,Application.persistentDataPath + "/icon.jpg",del);
		}

	}
	
	public void CopyCallBack(string _value) {
		BtnMessage("复制完毕！火速分享吧～");
	}
	
}
