/*
 * Drives a menu scene of NGUI objects in which _Obj1 and _Obj2 are swapped as the two main
 * screens, and groups such as _Obj2_1, _Obj2_2 and the objects opened with _Obj2_2 are toggled by
 * button handlers that read the clicked button's name from UIButton.current. BtnGo2 and BtnGo2_2
 * choose what to show and set bol_In1, which BtnBack later reads to decide how far to step back.
 * BtnMaterial turns a button name into a code, saves it in PlayerPrefs and switches to the Camera
 * scene. OpenWeb and CloseWeb show and hide an embedded web view that Start looks up.
 */
using UnityEngine;
using Kogarasi.WebView;  

public class PhotoMain : MonoBehaviour {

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
	/// True only after BtnGo2_2 has replaced _Obj2_1 with _Obj2_2, and false after BtnGo2; BtnBack
	/// uses it to go back to _Obj2_1 instead of all the way to _Obj1.
	/// </summary>
	bool bol_In1;

	/// <summary>
	/// Created in Start and handed to the web view again on every OpenWeb call.
	/// </summary>
	WebViewCallbackPhoto m_callback;
	/// <summary>
	/// Looked up on this same GameObject in Start; it stays null when no WebViewBehavior is
	/// attached, and then OpenWeb and CloseWeb do nothing.
	/// </summary>
	WebViewBehavior webview;

	public GameObject WebViewBar;

	// Use this for initialization
	void Start () {
		m_callback = new WebViewCallbackPhoto ();
		webview = gameObject.GetComponent<WebViewBehavior>();
	}
	
	// Update is called once per frame
	void Update () {

	}

	/// <summary>
	/// Switches to the Camera scene without writing CameraNum, so the key keeps whatever
	/// BtnMaterial or earlier runs stored in PlayerPrefs.
	/// </summary>
	public void BtnGoTakePhoto()
	{
		Application.LoadLevel ("Empty");
		Application.LoadLevel ("Camera");
	}

	/// <summary>
	/// Steps back one level. When _Obj1 is showing it leaves for the Home scene. When _Obj2_2 was
	/// reached through BtnGo2_2 it returns to _Obj2_1. Otherwise it hides _Obj2 and _Obj2_2_5 and
	/// shows _Obj1 again.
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

		// Runs after every branch. It puts _Obj2_2 back at its origin and zeroes the UIPanel clip
		// offset so the next opening starts unscrolled. _Obj2_2 must carry a UIPanel, or
		// GetComponent returns null and the second line throws.
		_Obj2_2.transform.localPosition = new Vector3(0,0,0);
		_Obj2_2.GetComponent<UIPanel>().clipOffset = new Vector2(0,0);
	}

	/// <summary>
	/// Deactivates only the children of _Obj2_2, not _Obj2_2 itself, which clears whatever a
	/// previous click left shown there.
	/// </summary>
	void CloseMaterial2()
	{
		NGUITools.SetActiveChildren (_Obj2_2, false);
	}

	/// <summary>
	/// Must be wired to an NGUI button so that UIButton.current is set. The button's name, "1" to
	/// "6", selects what opens.
	/// </summary>
	public void BtnGo2()
	{
		_Obj2.SetActive(true);
		_Obj1.SetActive(false);

		// Everything is hidden first so that only the group the switch turns on is shown. For
		// example, a button named "3" ends with _Obj2_2 and _Obj2_2_3 active. A name outside "1"
		// to "6" leaves _Obj2 showing with nothing opened.
		CloseMaterial2 ();

		_Obj2_1.SetActive(false);
		_Obj2_2.SetActive(false);
		bol_In1 = false;
	
		string ActName = "Act_VideoType"; 
		string eventName = UIButton.current.name;

		switch(eventName)
		{
		case "1":
			// Case "1" shows the web view instead of a group; _Obj2 was still activated above, and
			// CloseWeb later swaps back to _Obj1.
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
			// Case "5" activates _Obj2_2_5 without _Obj2_2; the last branch of BtnBack is what
			// hides it again.
			_Obj2_2_5.SetActive (true);
			break;
		case "6":
			_Obj2_2.SetActive(true);
			_Obj2_2_6.SetActive(true);	
			break;
		}
		
		// Sent for every click, including names the switch does not handle.
		Umeng.Analytics.Event (ActName, eventName);
	}
	
	/// <summary>
	/// Replaces _Obj2_1 with _Obj2_2 and sets bol_In1 so that BtnBack returns to _Obj2_1. Names "3"
	/// and "5", and any unlisted name, leave _Obj2_2 with all its children hidden.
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
	/// Maps the clicked button's name to a code by exact string match. Several names share a code,
	/// for example "1100000003" and "2000000001" both give "CH00000004", and a name not listed
	/// leaves CameraNum empty.
	/// </summary>
	public void BtnMaterial()
	{
		string ItemString = UIButton.current.name;
		string CameraNum = string.Empty;

		
		if (ItemString.Equals("1100000001")) {
			CameraNum="CH00000002";		
		}
		else if(ItemString.Equals("1100000002")) {
			CameraNum="CH00000003";		
		}
		else if(ItemString.Equals("1100000003")) {
			CameraNum="CH00000004";		
		}
		else if(ItemString.Equals("1100000004")) {
			CameraNum="CH00000005";		
		}
		else if(ItemString.Equals("1100000005")) {
			CameraNum="CH00000006";		
		}
		else if(ItemString.Equals("1100000006")) {
			CameraNum="CH00000007";		
		}
		else if(ItemString.Equals("1100000007")) {
			CameraNum="TW00000005";		
		}
		else if(ItemString.Equals("1100000008")) {
			CameraNum="TW00000006";		
		}
		else if(ItemString.Equals("1100000009")) {
			CameraNum="CH00000008";		
		}
		
		
		
		else if(ItemString.Equals("1200000001")) {
			CameraNum="CH00000009";		
		}
		else if(ItemString.Equals("1200000002")) {
			CameraNum="CH00000010";		
		}
		else if(ItemString.Equals("1200000003")) {
			CameraNum="CH00000011";		
		}
		else if(ItemString.Equals("1200000004")) {
			CameraNum="CH00000012";		
		}
		else if(ItemString.Equals("1200000005")) {
			CameraNum="CH00000013";		
		}
		else if(ItemString.Equals("1200000006")) {
			CameraNum="CH00000014";		
		}
		else if(ItemString.Equals("1200000007")) {
			CameraNum="CH00000015";		
		}
		
		
		else if(ItemString.Equals("1400000001")) {
			CameraNum="TW00000007";		
		}
		else if(ItemString.Equals("1400000002")) {
			CameraNum="TW00000008";		
		}
		
		
		else if(ItemString.Equals("2000000001")) {
			CameraNum="CH00000004";		
		}
		else if(ItemString.Equals("2000000002")) {
			CameraNum="CH00000005";		
		}
		else if(ItemString.Equals("2000000003")) {
			CameraNum="CH00000006";		
		}
		else if(ItemString.Equals("2000000004")) {
			CameraNum="TW00000003";		
		}
		else if(ItemString.Equals("2000000005")) {
			CameraNum="TW00000005";		
		}
		else if(ItemString.Equals("2000000006")) {
			CameraNum="CH00000014";		
		}
		else if(ItemString.Equals("2000000007")) {
			CameraNum="CH00000016";		
		}
		else if(ItemString.Equals("2000000008")) {
			CameraNum="CH00000017";		
		}
		else if(ItemString.Equals("2000000009")) {
			CameraNum="TW00000001";		
		}
		else if(ItemString.Equals("2000000010")) {
			CameraNum="TW00000002";		
		}
		
		
		else if(ItemString.Equals("3000000001")) {
			CameraNum="CH00000001";		
		}
		else if(ItemString.Equals("3000000002")) {
			CameraNum="CH00000006";		
		}
		else if(ItemString.Equals("3000000003")) {
			CameraNum="TW00000004";		
		}
		else if(ItemString.Equals("3000000004")) {
			CameraNum="TW00000007";		
		}
		else if(ItemString.Equals("3000000005")) {
			CameraNum="TW00000008";		
		}
		else if(ItemString.Equals("3000000006")) {
			CameraNum="CH00000008";		
		}
		else if(ItemString.Equals("3000000007")) {
			CameraNum="CH00000013";		
		}
		else if(ItemString.Equals("3000000008")) {
			CameraNum="CH00000016";		
		}
		else if(ItemString.Equals("3000000009")) {
			CameraNum="TW00000002";		
		}
		else if(ItemString.Equals("3000000010")) {
			CameraNum="CH00000012";		
		}
		
		
		else if(ItemString.Equals("4000000001")) {
			CameraNum="CH00000001";		
		}
		else if(ItemString.Equals("4000000002")) {
			CameraNum="CH00000004";		
		}
		else if(ItemString.Equals("4000000003")) {
			CameraNum="CH00000005";		
		}
		else if(ItemString.Equals("4000000004")) {
			CameraNum="TW00000003";		
		}
		else if(ItemString.Equals("4000000005")) {
			CameraNum="TW00000008";		
		}
		else if(ItemString.Equals("4000000006")) {
			CameraNum="CH00000010";		
		}
		else if(ItemString.Equals("4000000007")) {
			CameraNum="CH00000017";		
		}
		
		
		else if(ItemString.Equals("5000000001")) {
			CameraNum="CH00000002";		
		}
		else if(ItemString.Equals("5000000002")) {
			CameraNum="CH00000003";		
		}
		else if(ItemString.Equals("5000000003")) {
			CameraNum="CH00000004";		
		}
		else if(ItemString.Equals("5000000004")) {
			CameraNum="CH00000005";		
		}
		else if(ItemString.Equals("5000000005")) {
			CameraNum="CH00000007";		
		}
		else if(ItemString.Equals("5000000006")) {
			CameraNum="TW00000005";		
		}
		else if(ItemString.Equals("5000000007")) {
			CameraNum="TW00000006";		
		}
		else if(ItemString.Equals("5000000008")) {
			CameraNum="CH00000017";		
		}
		else if(ItemString.Equals("5000000009")) {
			CameraNum="TW00000001";		
		}
		else if(ItemString.Equals("5000000010")) {
			CameraNum="CH00000012";		
		}
		
		else if(ItemString.Equals("6000000001")) {
			CameraNum="CH00000008";		
		}
		else if(ItemString.Equals("6000000002")) {
			CameraNum="CH00000009";		
		}
		else if(ItemString.Equals("6000000003")) {
			CameraNum="CH00000011";		
		}
		else if(ItemString.Equals("6000000004")) {
			CameraNum="CH00000013";		
		}
		else if(ItemString.Equals("6000000005")) {
			CameraNum="CH00000014";		
		}
		else if(ItemString.Equals("6000000006")) {
			CameraNum="CH00000015";		
		}

		// Written to PlayerPrefs so the value outlives the scene change below.
		PlayerPrefs.SetString ("CameraNum", CameraNum);

		Application.LoadLevel ("Empty");
		Application.LoadLevel ("Camera");
	}

	/// <summary>
	/// Shows the bar, reserves a top margin proportional to screen width, then loads and shows the
	/// page. With a width of 768 the margin is 0.16875 × 768 = 129.6, which the int cast truncates
	/// to 129 pixels.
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
			// The callback only logs load events, and it is set again on each call.
			webview.setCallback(m_callback);
		}
	}

	/// <summary>
	/// Hides the bar and the web view and returns to _Obj1; bol_In1 and the groups under _Obj2 are
	/// left as they are.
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

}
