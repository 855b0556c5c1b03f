/*
 * Checks the app version at startup: Awake stores the API base address, Start posts the bundle
 * version and a platform code to version.php, and the loadie coroutine parses the reply. A reply
 * code of "999" shows the server message, any other code loads Home after one second, and a
 * network error shows a retry prompt. UpdateBtn uses isError and isNeedUpdate to decide whether to
 * retry, open the store link or quit.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using JsonFx.Json;

public class StartMain : MonoBehaviour
{

	/* 变数 */
	private string ConnStr; //连线字串
	
	/* 变数 */
	private string rm;
	private string msg;
	private string newver;
	private string appurl;
	
	//错误
	private Boolean isError;
	//更新
	private Boolean isNeedUpdate;
	//MessageBox
	public GameObject MessageBox;
	public UILabel MessageBoxContent;



	//包含变数的class
	public class NewVer
	{
		public string rm;
		public string msg;
		public string newver;
		public string appurl;
	}
	
	void Awake ()
	{
		ConnStr = "http://www.videoapp.example/api/"; //取得连线字串
		
		// Saved under "APIConnect" so later scenes can read the same base address; Awake runs
		// before Start, so it is stored before the version check.
		PlayerPrefs.SetString("APIConnect",ConnStr);
	}

	// Use this for initialization
	void Start ()
	{
		CheckVersion();
	}

	
	// Update is called once per frame
	void Update ()
	{

	}
	
	//检查版本
	void CheckVersion()
	{		
		//现有版本
		string appVer = CurrentBundleVersion.version;
		//系统类别
		string appType = "0";
		//Android
		if (Application.platform == RuntimePlatform.Android) {
			// appType starts at "0", so iOS and every other platform send "0" and only Android
			// sends "1".
			appType = "1";
		//ios
		} else if (Application.platform == RuntimePlatform.IPhonePlayer) {
			appType = "0";
		}
		
		//发送表单
		WWWForm form = new WWWForm();
		form.AddField("appver",appVer);
		form.AddField("apptype",appType);
		//取得回传值
		WWW www = new WWW(ConnStr+"version.php",form);
		StartCoroutine(loadie(www));
	}
	
	IEnumerator loadie(WWW w)
	{
		yield return w;
		
		if(w.error == null )
		{
			isError = false;
			//Json字符转换
			string loads = "["+w.text+"]";
			//Json字符解析
			NewVer[] jsonObject = JsonReader.Deserialize<NewVer[]>(loads);		
			
			// The reply is one JSON object; wrapping it in brackets above lets it deserialize as a
			// one-element array, read here at index 0.
			rm = jsonObject[0].rm;
			msg = jsonObject[0].msg;
			newver = jsonObject[0].newver;
			appurl = jsonObject[0].appurl;
			
			checkVerCallBack();

			
		}else{
			isError = true;
			ShowMessageBox("网路不稳，请检查连线!");
		}	

			
	}

	//检查返回
	void checkVerCallBack()
	{
		if(rm == "999")
		{
			isNeedUpdate = true;
			ShowMessageBox(msg);
		}else{
			StartCoroutine(waitTime());
		}



	}

	//更新按钮
	public void UpdateBtn()
	{
		if(UIButton.current!= null) {
			if(isError){
				CloseMessageBox ();
				CheckVersion();
			}else{
				// After an update prompt the store link opens first, and the app quits either way.
				if(isNeedUpdate)
				{
					//跳转到Itune
					Application.OpenURL(appurl);		
				}
				//结束App
				Application.Quit();
			}
		}
	}

	//等时间Function
	IEnumerator waitTime()
	{
		yield return new WaitForSeconds(1);
		Application.LoadLevel("Home");
	}


	//Messagebox开启
	void ShowMessageBox(string msg)
	{
		MessageBox.SetActive(true);
		MessageBoxContent.text = msg;
	}
	
	//Messagebox关闭
	public void CloseMessageBox()
	{
		MessageBox.SetActive(false);
	}
	
}
