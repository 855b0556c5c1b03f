/*
 * Sends a feedback title and body with the member id to feeback.php and reports the result in a
 * message box. FeedBackPost checks both inputs, shows the loading bar and starts LoadIE. LoadIE
 * reads the reply and hides the bar whatever the outcome.
 */
using UnityEngine;
using System.Collections;

public class FeedBackMain : MonoBehaviour {

	public UIInput LabPostTitle;
	public UIInput LabPostContent;
	public GameObject MessageBox;
	public UILabel MessageBoxContent;
	public GameObject LoadingBar;

	
	private string ConnStr;
	
	// Use this for initialization
	void Start () {
		ConnStr = PlayerPrefs.GetString("APIConnect");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void FeedBackPost() {
		
		// An empty title or body stops the post before the loading bar is shown, so no request is
		// made.
		if(string.IsNullOrEmpty(LabPostTitle.value)) {
			ShowMessageBox("请输入标题");
			return;
		}
		
		if(string.IsNullOrEmpty(LabPostContent.value)) {
			ShowMessageBox("请输入内容");
			return;
		}
		
		LoadingBar.SetActive(true);
		
		WWWForm form = new WWWForm();
		form.AddField("mid", PlayerPrefs.GetString("mid"));
		form.AddField("title",LabPostTitle.value);   
		form.AddField("about",LabPostContent.value);   
		
		// 伺服器TCP連接
		WWW w = new WWW(ConnStr+"feeback.php", form);
		StartCoroutine(LoadIE(w));
	}
	
	// 網路傳輸
	IEnumerator LoadIE (WWW w){
		yield return w;
		if (w.error == null) {
			// The reply is read directly as one object, not wrapped in an array. Only rm "1"
			// counts as success, and success clears both inputs through BtnRetyoe.
			FeedBack json = JsonFx.Json.JsonReader.Deserialize<FeedBack>(w.text);
			if(json.rm == "1") {
				ShowMessageBox("发布成功");
				BtnRetyoe();
			} else
				ShowMessageBox("发布失败");
		}else {
			ShowMessageBox("网路不稳，请检查连线!");
		}
		
		LoadingBar.SetActive(false);
	}
	
	public void BtnRetyoe() {
		LabPostTitle.value = string.Empty;
		LabPostContent.value = string.Empty;
	}

	public void BackBtn() {
		Application.LoadLevel ("Home");
	}
	
	
	void ShowMessageBox(string msg) {
		MessageBox.SetActive(true);
		MessageBoxContent.text = msg;
	}
	
	public void CloseMessageBox() {
		MessageBox.SetActive(false);
	}
	
	// Fedback JsonData
	public class FeedBack {
		public string rm;
		public string msg;
	}
}
