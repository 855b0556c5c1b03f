/*
 * Logs a member in by posting the phone and password to login.php with type "3". Load passes a
 * good reply to SetInfo, which reads the reply code. Code "41" saves the nickname, member id and
 * sex in PlayerPrefs, clears the inputs, shows a message and calls MainControl.BtnGoToLogin. Other
 * screens read that saved "mid": GvideoMain treats it being empty as logged out, and FavoriteJoin
 * sends it with each favorite post.
 */
using UnityEngine;
using System.Collections;

public class Login : MonoBehaviour {
	
	public MainControl _mainControl;
	public UIInput _InputPhone;
	public UIInput _InputPwd;
	private string strAPIConnect;
	private string strJson;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public void Login_in(){
		strAPIConnect = PlayerPrefs.GetString("APIConnect");

		WWWForm form = new WWWForm();
		form.AddField("type", "3");
		form.AddField("phone", _InputPhone.value);
		form.AddField("pwd", _InputPwd.value);
		
		WWW w = new WWW(strAPIConnect+"login.php", form);
		StartCoroutine(Load(w));
	}
	
	IEnumerator Load(WWW w){
		yield return w;
		if (w.error == null){
			// Brackets let the single reply object deserialize as a one-element array.
			strJson = "["+ w.text +"]";
			SetInfo();
		}else{
			Debug.Log(w.error);
			_mainControl.bol_Loading = false;
		}
	}
	
	void SetInfo(){
		JsonData[] Jsonitems = JsonFx.Json.JsonReader.Deserialize<JsonData[]>(strJson);
		
		foreach (var item in Jsonitems){
			if(item.rm == "41"){
				PlayerPrefs.SetString("mnick", item.mnick);
				PlayerPrefs.SetString("mid", item.mid);
				PlayerPrefs.SetString("msex", item.msex);
				_InputPhone.value = string.Empty;
				_InputPwd.value = string.Empty;
				_mainControl.BtnMessage("登入成功");
				_mainControl.BtnGoToLogin();
			}else if (item.rm == "40"){
				_mainControl.BtnMessage("登入失败");
			}else if (item.rm == "0"){
				_mainControl.BtnMessage("資料為空");
			}
		}
		_mainControl.bol_Loading = false;
	}
	
	public class JsonData{
		public string rm;
		public string phone;
		public string pwd;
		public string mpic;
		public string mname;
		public string mnick;
		public string msex;
		public string birthday;
		public string mid;
	}	
}
