/*
 * Validates the phone account, password, password confirmation and nickname typed into NGUI
 * inputs, stopping at the first failing check. If all pass, it sends them with type "1" and a
 * device id to login.php on the APIConnect prefix. The reply code then decides whether to store
 * the new mid and move on through _mainControl, or to show a message. Every path that ends,
 * including rejected input and network errors, clears _mainControl.bol_Loading.
 */
using UnityEngine;
using System.Collections;
using JsonFx.Json;
using System.Text.RegularExpressions;  


public class SignUp : MonoBehaviour {
	
	public MainControl _mainControl;

	public UIInput _inputPhone;
	public UIInput _inputPassword;
	public UIInput _inputSecondPwd;
	public UIInput _inputName;

	string strAPIConnect;
	string strJson;
	
	public class JsonData
	{
		public string rm;//login 30 success
		public string mid;
	}
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Meant as an NGUI input change handler, and does nothing without a current input. It removes
	/// every non-word character and every underscore, so "ab_c d!1" becomes "abcd1".
	/// </summary>
	public void CheckNoSpecial()
	{
		if (UIInput.current != null) 
		{
			UIInput.current.value = Regex.Replace (UIInput.current.value, @"[\W_]+", "");
		}
	}

	/// <summary>
	/// Each rejection shows a message and clears bol_Loading before returning; on success
	/// bol_Loading is left for Load or SetInfo to clear.
	/// </summary>
	public void Sign()
	{
		string account = _inputPhone.value;
		string Password = _inputPassword.value;
		string SecondPwd = _inputSecondPwd.value;
		string Name = _inputName.value;

		//check account
		if (string.IsNullOrEmpty (account)) {
			_mainControl.BtnMessage("请输入帐号");	

			_mainControl.bol_Loading = false;
			return ;
		} 
		else if (account.Length < 6) {
			_mainControl.BtnMessage("请输入6~11码英数组合帐号");

			_mainControl.bol_Loading = false;
			return ;
		} 
		else {
			// An account of 6 or more characters must contain at least one digit and one letter
			// and no whitespace. "abc123" passes, "abcdef" fails for lack of a digit, and "abc 12"
			// fails on the space.
			bool hasNumber = false; 		//至少包含一个数字 
			bool hasLitter = false; 		//至少包含一个字母 
			bool hasSpecial = false; 		//至少包含一个空白字符
			
			for (int i=0; i<=account.Length-1 ; i++) 
			{
				if (char.IsNumber(account, i)) 
				{
					hasNumber = true;
				}
				if (char.IsLetter(account, i)) 
				{
					hasLitter = true;
				}
				
				if (char.IsWhiteSpace(account, i)) 
				{
					hasSpecial = true;
				}
			}

			if (hasSpecial) 
			{
				_mainControl.BtnMessage("帐号不能含有空白 请重新输入");	

				_mainControl.bol_Loading = false;
				return ;
			}

			if (!(hasNumber && hasLitter)) 
			{
				_mainControl.BtnMessage("请输入6~11码英数组合帐号");

				_mainControl.bol_Loading = false;
				return ;
			}
		}

		//check password
		if (string.IsNullOrEmpty (Password)) {
			_mainControl.BtnMessage("请输入密码");	

			_mainControl.bol_Loading = false;
			return ;
		} 
		else if (Password.Length < 6) {
			_mainControl.BtnMessage("请输入6~14码英数组合密码");
			
			_mainControl.bol_Loading = false;
			return ;
		} 
		else {
			// The password follows the same rules; for example, "pass12" passes and "123456" fails
			// for lack of a letter.
			bool hasNumber = false; 		//至少包含一个数字 
			bool hasLitter = false; 		//至少包含一个字母 
			bool hasSpecial = false; 		//至少包含一个空白字符
			
			for (int i=0; i<=Password.Length-1 ; i++) 
			{
				if (char.IsNumber(Password, i)) 
				{
					hasNumber = true;
				}
				if (char.IsLetter(Password, i)) 
				{
					hasLitter = true;
				}
				
				if (char.IsWhiteSpace(Password, i)) 
				{
					hasSpecial = true;
				}
			}
			
			if (hasSpecial) 
			{
				_mainControl.BtnMessage("密码不能含有空白 请重新输入");	
				
				_mainControl.bol_Loading = false;
				return ;
			}
			
			if (!(hasNumber && hasLitter)) 
			{
				_mainControl.BtnMessage("请输入6~14码英数组合密码");
				
				_mainControl.bol_Loading = false;
				return ;
			}
		}

		//check second Password
		if (string.IsNullOrEmpty (SecondPwd)) {
			_mainControl.BtnMessage("请输入确认密码");	

			_mainControl.bol_Loading = false;
			return ;
		} 

		// Equals is an exact, case-sensitive comparison, so "Pass12" and "pass12" do not match.
		if (!Password.Equals (SecondPwd)) {
			_mainControl.BtnMessage("确认密码有误 请重新输入");	

			_mainControl.bol_Loading = false;
			return ;
		} 

		//check Name
		if (string.IsNullOrEmpty (Name)) {
			_mainControl.BtnMessage("请输入昵称");	

			_mainControl.bol_Loading = false;
			return ;
		} 

		// Device id sent as idfa: the IDFA on iOS, SystemInfo.deviceUniqueIdentifier on Android,
		// and the literal "Dev" on any other platform, such as the editor.
		string ID = "Dev";
		
		if(Application.platform == RuntimePlatform.IPhonePlayer)
		{
			ID = Bonjour.GetIDFA();
		}
		else if(Application.platform == RuntimePlatform.Android)
		{
			ID = SystemInfo.deviceUniqueIdentifier;
		}

		strAPIConnect = PlayerPrefs.GetString ("APIConnect");
		
		WWWForm form = new WWWForm();
		form.AddField("type", "1");
		form.AddField("phone", _inputPhone.value);
		form.AddField("pwd", _inputPassword.value);
		form.AddField("mnick", _inputName.value);
		form.AddField("idfa", ID);
		
		// APIConnect is a plain prefix, so it must end with a slash for "login.php" to form a
		// valid path.
		WWW w = new WWW(strAPIConnect + "login.php",form);
		StartCoroutine(Load(w));
	}

	IEnumerator Load(WWW w)
	{
		yield return w;
		if (w.error != null)
		{
			Debug.Log(w.error);
			_mainControl.bol_Loading = false;
		}
		else
		{
			// Brackets turn a single JSON object into a one-element array for JsonReader.
			strJson = "[" + w.text + "]";

			SetInfo();
		}
	}
	
	void SetInfo()
	{
		JsonData[] data = JsonReader.Deserialize<JsonData[]>(strJson);
		
		foreach (JsonData d in data)
		{
			// rm "30" stores the new mid, clears the name, password and phone inputs, and calls
			// BtnGotoActivate. The confirmation field keeps its text. Codes other than 30, 1, 0
			// and 2 show nothing.
			if(d.rm == "30")
			{
				PlayerPrefs.SetString("mid", d.mid);
				
				_inputName.value = string.Empty;
				_inputPassword.value = string.Empty;
				_inputPhone.value = string.Empty;

				_mainControl.BtnGotoActivate();
			}
			else if(d.rm == "1")
			{
				_mainControl.BtnMessage("帐号已被注册");
			}
			else if(d.rm == "0")
			{
				_mainControl.BtnMessage("资料为空");
			}
			else if(d.rm == "2")
			{
				_mainControl.BtnMessage("注册失败");
			}
		}

		// Reached after any parsed reply, so loading ends whether or not a message was shown.
		_mainControl.bol_Loading = false;
	}
}
