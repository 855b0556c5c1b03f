/*
 * Runs the same screen navigation as the photo menu. The difference is that BtnMaterial builds a
 * .mp4 URL from the clicked button's name and passes it to the Android activity, and it only does
 * so when a member id is stored in PlayerPrefs. Update polls bol_Loading and the message box on
 * every frame, and uses them to show the loading bar and to block or narrow NGUI input through the
 * UICamera event mask. BtnMessage and BtnMessageOk open and close that box, and BtnGo2 also resets
 * both scroll views after switching content.
 */
using UnityEngine;
using Kogarasi.WebView;  

public class RecordMain : MonoBehaviour {
	
	public UICamera _camera;

	public GameObject _ObjLoadingBar;
	/// <summary>
	/// While this is true, Update shows _ObjLoadingBar and blocks all UI input on every frame.
	/// </summary>
	public bool bol_Loading;

	public GameObject _Obj1;
	public GameObject _Obj2;
	public GameObject _Obj2_1;
	public GameObject _Obj2_2;
	public GameObject _Obj2_2_1_1;
	public GameObject _Obj2_2_1_2;
	public GameObject _Obj2_2_1_4;
	public GameObject _Obj2_2_2;
	public GameObject _Obj2_2_3;
	public GameObject _Obj2_2_4;
	public GameObject _Obj2_2_5;
	public GameObject _Obj2_2_6;

	/// <summary>
	/// True only after BtnGo2_2; BtnBack then returns to _Obj2_1 rather than to _Obj1.
	/// </summary>
	bool bol_In1;

	WebViewCallbackVideo m_callback;
	/// <summary>
	/// Taken from this GameObject in Start. It is null when no WebViewBehavior is attached, and
	/// then OpenWeb and CloseWeb do nothing.
	/// </summary>
	WebViewBehavior webview;

	public GameObject WebViewBar;

	public UIScrollView Scrollview1;
	public UIScrollView Scrollview2;

	public GameObject MessageBox;
	public UILabel MessageBoxContent;

	public GameObject LoginAlert;

	// Use this for initialization
	void Start () {
		m_callback = new WebViewCallbackVideo ();
		webview = gameObject.GetComponent<WebViewBehavior>();
	}
	
	// Update is called once per frame
	void Update () {
		// Checked every frame in priority order. While loading, the mask is 0, so no layer gets
		// NGUI events. While MessageBox is open, the mask is 256, which has only bit 8 set, so
		// only objects on layer 8 receive events; the loading bar is left untouched in this case.
		// Otherwise the bar is hidden and -1 sets every bit, restoring input on all layers.
		if (bol_Loading) {
			_camera.eventReceiverMask.value = 0;
			_ObjLoadingBar.SetActive(bol_Loading);
		}
		else if(NGUITools.GetActive(MessageBox))
			_camera.eventReceiverMask.value = 256;
		else {
			_ObjLoadingBar.SetActive(bol_Loading);
			_camera.eventReceiverMask.value = -1;
		}
	}

	/// <summary>
	/// Steps back one level: from _Obj1 to the Home scene, from _Obj2_2 reached via BtnGo2_2 to
	/// _Obj2_1, and otherwise from _Obj2 and _Obj2_2_5 to _Obj1.
	/// </summary>
	public void BtnBack()
	{
		if (NGUITools.GetActive(_Obj1)) 
		{
			Application.LoadLevel ("Empty");
			Application.LoadLevel ("Home");
		}
		else if (NGUITools.GetActive(_Obj2_2) && bol_In1)
		{
			_Obj2_2.SetActive(false);
			_Obj2_1.SetActive(true);
		}
		else
		{
			_Obj2.SetActive(false);
			_Obj2_2_5.SetActive(false);
			_Obj1.SetActive(true);
		}

		// Always resets the scroll position of _Obj2_2 and its UIPanel clip offset; this throws if
		// _Obj2_2 has no UIPanel.
		_Obj2_2.transform.localPosition = new Vector3(0,0,0);
		_Obj2_2.GetComponent<UIPanel>().clipOffset = new Vector2(0,0);
	}

	/// <summary>
	/// Hides the children of _Obj2_2 but not _Obj2_2 itself.
	/// </summary>
	void CloseMaterial2()
	{
		NGUITools.SetActiveChildren (_Obj2_2, false);
	}

	/// <summary>
	/// Needs UIButton.current from an NGUI click; the button name "1" to "6" selects what opens,
	/// and other names open nothing inside _Obj2.
	/// </summary>
	public void BtnGo2()
	{
		_Obj2.SetActive(true);
		_Obj1.SetActive(false);

		CloseMaterial2 ();

		_Obj2_1.SetActive(false);
		_Obj2_2.SetActive(false);
		bol_In1 = false;
		
		string ActName = "Act_VideoType"; 
		string eventName = UIButton.current.name;
		
		switch(eventName)
		{
		case "1":
			OpenWeb();		
			break;
		case "2":
			_Obj2_2.SetActive(true);
			_Obj2_2_2.SetActive(true);
			break;
		case "3":
			_Obj2_2.SetActive(true);
			_Obj2_2_3.SetActive(true);	
			break;
		case "4":
			_Obj2_2.SetActive(true);
			_Obj2_2_4.SetActive(true);		
			break;
		case "5":
			_Obj2_2_5.SetActive (true);
			break;
		case "6":
			_Obj2_2.SetActive(true);
			_Obj2_2_6.SetActive(true);	
			break;
		}

		// Runs after the content switch so the newly shown group is not displayed at an old scroll
		// offset.
		Scrollview1.ResetPosition ();
		Scrollview2.ResetPosition ();
		
		// Sent for every click, including names the switch ignores.
		Umeng.Analytics.Event (ActName, eventName);
	}

	/// <summary>
	/// Replaces _Obj2_1 with _Obj2_2 and sets bol_In1. Names "3" and "5" leave every child of
	/// _Obj2_2 hidden.
	/// </summary>
	public void BtnGo2_2()
	{
		_Obj2_2.SetActive(true);
		_Obj2_1.SetActive(false);
		bol_In1 = true;
		
		CloseMaterial2 ();
		
		switch(UIButton.current.name)
		{
		case "1":
			_Obj2_2_1_1.SetActive(true);
			break;
		case "2":
			_Obj2_2_1_2.SetActive(true);
			break;
		case "3":
			break;
		case "4":
			_Obj2_2_1_4.SetActive(true);
			break;
		case "5":
			break;
		}
	}

	/// <summary>
	/// Requires a non-empty "mid" in PlayerPrefs; GetString returns an empty string for a missing
	/// key. Without it, the method shows a message, opens LoginAlert and stops.
	/// </summary>
	public void BtnMaterial()
	{
		if (PlayerPrefs.GetString ("mid") == string.Empty) {
			BtnMessage("请先登入会员");
			LoginAlert.SetActive(true);
			return ;
		}

		string ItemString = UIButton.current.name;

		// Base address that each branch completes with a file name; for example "2000000013" gives
		// url + "CH00000032.mp4".
		string url = "http://www.videoapp.example/yingku/upload/vmt/";
		
		string RecordNum = string.Empty;
		
		// Three float values that are sent with the URL to the Android activity.
		float _H = 5;
		float _W = 207;
		float _mH = 0;
		
		
		// Exact-match chain on the button name. Several names share a file; for example
		// "1100000001" and "5000000001" both give CH00000002.mp4.
		if (ItemString.Equals("1100000001")) {
			RecordNum=url+ "CH00000002.mp4";		
		}
		else if(ItemString.Equals("1100000002")) {
			RecordNum=url+ "CH00000003.mp4";		
		}
		else if(ItemString.Equals("1100000003")) {
			RecordNum=url+ "CH00000004.mp4";		
		}
		else if(ItemString.Equals("1100000004")) {
			RecordNum=url+ "CH00000005.mp4";		
		}
		else if(ItemString.Equals("1100000005")) {
			RecordNum=url+ "CH00000006.mp4";		
		}
		else if(ItemString.Equals("1100000006")) {
			RecordNum=url+ "CH00000007.mp4";		
		}
		else if(ItemString.Equals("1100000007")) {
			RecordNum=url+ "TW00000005.mp4";		
		}
		else if(ItemString.Equals("1100000008")) {
			RecordNum=url+ "TW00000006.mp4";		
		}
		else if(ItemString.Equals("1100000009")) {
			_H = 205;
			_W = 141;
			_mH = 250;
			RecordNum=url+ "CH00000008.mp4";		
		}
		
		

		else if(ItemString.Equals("1200000001")) {
			RecordNum=url+ "CH00000009.mp4";		
		}
		else if(ItemString.Equals("1200000002")) {
			RecordNum=url+ "CH00000010.mp4";		
		}
		else if(ItemString.Equals("1200000003")) {
			RecordNum=url+ "CH00000011.mp4";		
		}
		else if(ItemString.Equals("1200000004")) {
			RecordNum=url+ "CH00000012.mp4";		
		}
		else if(ItemString.Equals("1200000005")) {
			RecordNum=url+ "CH00000013.mp4";		
		}
		else if(ItemString.Equals("1200000006")) {
			RecordNum=url+ "CH00000014.mp4";		
		}
		else if(ItemString.Equals("1200000007")) {
			RecordNum=url+ "CH00000015.mp4";		
		}
		
		

		else if(ItemString.Equals("1400000001")) {
			RecordNum=url+ "TW00000007.mp4";		
		}
		else if(ItemString.Equals("1400000002")) {
			RecordNum=url+ "TW00000008.mp4";		
		}
		
		
		
		
		

		else if(ItemString.Equals("2000000011")) {
			RecordNum=url+ "CH00000018.mp4";		
		}

		else if(ItemString.Equals("2000000007")) {
			RecordNum=url+ "CH00000016.mp4";		
		}

		else if(ItemString.Equals("2000000012")) {
			RecordNum=url+ "CH00000020.mp4";		
		}
		else if(ItemString.Equals("2000000013")) {
			RecordNum=url+ "CH00000032.mp4";		
		}

		else if(ItemString.Equals("2000000014")) {
			RecordNum=url+ "CH00000022.mp4";		
		}

		else if(ItemString.Equals("2000000015")) {
			RecordNum=url+ "CH00000025.mp4";		
		}

		else if(ItemString.Equals("2000000016")) {
			RecordNum=url+ "CH00000028.mp4";		
		}
		else if(ItemString.Equals("2000000004")) {
			RecordNum=url+ "TW00000003.mp4";		
		}

		else if(ItemString.Equals("2000000017")) {
			RecordNum=url+ "CH00000029.mp4";		
		}

		else if(ItemString.Equals("2000000018")) {
			RecordNum=url+ "CH00000010.mp4";		
		}


		else if(ItemString.Equals("3000000001")) {
			RecordNum=url+ "CH00000001.mp4";		
		}

		else if(ItemString.Equals("3000000011")) {
			RecordNum=url+ "CH00000030.mp4";		
		}
		
		else if(ItemString.Equals("3000000012")) {
			RecordNum=url+ "CH00000031.mp4";		
		}

		else if(ItemString.Equals("3000000007")) {
			RecordNum=url+ "CH00000013.mp4";		
		}

		else if(ItemString.Equals("3000000003")) {
			RecordNum=url+ "TW00000004.mp4";		
		}

		else if(ItemString.Equals("3000000005")) {
			RecordNum=url+ "TW00000008.mp4";		
		}

		else if(ItemString.Equals("4000000008")) {
			RecordNum=url+ "CH00000039.mp4";		
		}

		else if(ItemString.Equals("4000000009")) {
			RecordNum=url+ "TW00000001.mp4";		
		}

		else if(ItemString.Equals("4000000010")) {
			RecordNum=url+ "CH00000040.mp4";		
		}

		else if(ItemString.Equals("4000000011")) {
			RecordNum=url+ "TW00000002.mp4";		
		}

		else if(ItemString.Equals("4000000012")) {
			RecordNum=url+ "CH00000006.mp4";		
		}
		
		else if(ItemString.Equals("4000000013")) {
			RecordNum=url+ "TW00000005.mp4";		
		}

		else if(ItemString.Equals("4000000003")) {
			RecordNum=url+ "CH00000005.mp4";		
		}

		else if(ItemString.Equals("4000000014")) {
			RecordNum=url+ "CH00000007.mp4";		
		}

		else if(ItemString.Equals("4000000007")) {
			RecordNum=url+ "CH00000017.mp4";		
		}
		
		else if(ItemString.Equals("4000000002")) {
			RecordNum=url+ "CH00000004.mp4";		
		}

		else if(ItemString.Equals("5000000011")) {
			RecordNum=url+ "CH00000019.mp4";		
		}

		else if(ItemString.Equals("5000000010")) {
			RecordNum=url+ "CH00000012.mp4";		
		}

		else if(ItemString.Equals("5000000012")) {
			RecordNum=url+ "CH00000033.mp4";		
		}

		else if(ItemString.Equals("5000000013")) {
			RecordNum=url+ "CH00000027.mp4";		
		}

		else if(ItemString.Equals("5000000014")) {
			RecordNum=url+ "CH00000023.mp4";		
		}

		else if(ItemString.Equals("5000000015")) {
			RecordNum=url+ "CH00000021.mp4";		
		}

		else if(ItemString.Equals("5000000016")) {
			RecordNum=url+ "CH00000026.mp4";		
		}

		else if(ItemString.Equals("5000000017")) {
			RecordNum=url+ "CH00000034.mp4";		
		}

		else if(ItemString.Equals("5000000018")) {
			RecordNum=url+ "CH00000035.mp4";		
		}

		else if(ItemString.Equals("5000000002")) {
			RecordNum=url+ "CH00000003.mp4";		
		}

		else if(ItemString.Equals("5000000019")) {
			RecordNum=url+ "CH00000036.mp4";		
		}

		else if(ItemString.Equals("5000000001")) {
			RecordNum=url+ "CH00000002.mp4";		
		}

		else if(ItemString.Equals("5000000020")) {
			RecordNum=url+ "TW00000007.mp4";		
		}

		else if(ItemString.Equals("5000000007")) {
			RecordNum=url+ "TW00000006.mp4";		
		}
		
		else if(ItemString.Equals("6000000001")) {
			RecordNum=url + "CH00000008.mp4";
			_H = 205;
			_W = 141;
			_mH = 250;	
		}

		else if(ItemString.Equals("6000000005")) {
			RecordNum=url+ "CH00000014.mp4";		
		}
		
		else if(ItemString.Equals("6000000007")) {
			RecordNum=url+ "CH00000024.mp4";		
		}
		
		else if(ItemString.Equals("6000000008")) {
			RecordNum=url+ "CH00000037.mp4";		
		}

		else if(ItemString.Equals("6000000002")) {
			RecordNum=url+ "CH00000009.mp4";		
		}

		else if(ItemString.Equals("6000000003")) {
			RecordNum=url+ "CH00000011.mp4";		
		}

		else if(ItemString.Equals("6000000006")) {
			RecordNum=url+ "CH00000015.mp4";		
		}

		else if(ItemString.Equals("6000000009")) {
			RecordNum=url+ "CH00000038.mp4";		
		}
		else {
			// Any name not matched above falls back to CH00000008.mp4, the same file that
			// "1100000009" and "6000000001" give.
			_H = 205;
			_W = 141;
			_mH = 250;
			RecordNum=url + "CH00000008.mp4";	
		}

		_H = 204;
		_W = 141;
		_mH = 253;

		Debug.Log (ItemString);
		Debug.Log (RecordNum);
		
		// Calls the InteractiveVideo method of UnityPlayer.currentActivity with the URL, the three
		// floats, the stored mid and the button name. AndroidJavaObject builds the Java signature
		// from these argument types, so the Java method must accept (String, float, float, float,
		// String, String).
		if(Application.platform == RuntimePlatform.Android)
		{
			AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
			jo.Call("InteractiveVideo", new object[]{RecordNum,_H,_W,_mH,PlayerPrefs.GetString("mid"),ItemString});
		}
		
		if(Application.platform == RuntimePlatform.IPhonePlayer)
		{
		}
	}

	/// <summary>
	/// Sends an "Act_RecordVideo" analytics event with the given value; nothing in this class calls
	/// it.
	/// </summary>
	public void CallUmeng(string _value)
	{
		Umeng.Analytics.Event ("Act_RecordVideo", _value);
	}

	/// <summary>
	/// Same layout as the photo menu. With a screen width of 1080 the top margin is 0.16875 × 1080
	/// = 182.25, which truncates to 182 pixels.
	/// </summary>
	public void OpenWeb()
	{
		if(webview != null)
		{
			WebViewBar.SetActive(true);

			int left = 0;
			float top = 0.16875f * Screen.width;//768
			int right = 0;
			int button = 0;
			
			webview.SetMargins( left, (int)top, right, button );
			webview.LoadURL("http://www.videoapp.example:8080/");
			webview.SetVisibility(true);
			webview.setCallback(m_callback);
		}
	}
	
	/// <summary>
	/// Hides the bar and the web view and returns to _Obj1.
	/// </summary>
	public void CloseWeb()
	{
		if(webview != null)
		{
			WebViewBar.SetActive(false);
			webview.SetVisibility(false);
			
			_Obj1.SetActive(true);
			_Obj2.SetActive(false);
		}
	}

	/// <summary>
	/// Shows the box with the given text. While it is open, Update narrows input to the mask 256
	/// unless loading is on.
	/// </summary>
	public void BtnMessage(string strMessage)
	{
		MessageBox.SetActive (true);
		MessageBoxContent.text = strMessage;
	}

	/// <summary>
	/// Hides the box so that Update restores full input on the next frame, unless loading is on.
	/// </summary>
	public void BtnMessageOk()
	{
		MessageBox.SetActive (false);
	}
}
