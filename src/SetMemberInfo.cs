/*
 * Posts the member's edited nickname and sex, together with the stored member id, to myedit.php on
 * the server prefix stored under APIConnect. When the reply arrives, it stores the returned
 * profile in PlayerPrefs and reports the outcome through _MainControl_2. SaveInfo must run first;
 * Load then waits for the response and hands it to SetInfo.
 */
using UnityEngine;
using System.Collections;
using JsonFx.Json;

public class SetMemberInfo : MonoBehaviour {
	
	public MainControl_2 _MainControl_2;

	public UILabel _uilabName;
	public UILabel _uilabSex;

	private string strSex;

	private string strAPIConnect;
	private string strJson;

	public class JsonData
	{
		public string rm;
		public string mpic;
		public string mnick;
		public string msex;
		public string mid;
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Converts the sex label into the form value: "男" gives "1", "女" gives "0", and any other text
	/// gives an empty string.
	/// </summary>
	void Init()
	{
		switch (_uilabSex.text) 
		{
		case "男":
			strSex = "1";
			break;
		case "女":
			strSex = "0";
			break;
		default:
			strSex = string.Empty;
			break;
		}
	}

	public void SaveInfo()
	{
		Init ();

		strAPIConnect = PlayerPrefs.GetString ("APIConnect");
		
		WWWForm form = new WWWForm();
		form.AddField("mid",PlayerPrefs.GetString("mid"));
		form.AddField("mpic",string.Empty);
		form.AddField("mnick",_uilabName.text);
		form.AddField("msex",strSex);
		
		// APIConnect is used as a plain prefix, so it must end with a slash for "myedit.php" to
		// form a valid path.
		WWW w = new WWW(strAPIConnect + "myedit.php",form);
		StartCoroutine(Load(w));
	}
	
	IEnumerator Load(WWW w)
	{
		yield return w;
		// On a network error, only the log and the loading flag change; no message is shown.
		if (w.error != null)
		{
			Debug.Log(w.error);
			_MainControl_2.bol_loading = false;
		}
		else
		{
			// Wrapping the reply in brackets lets a single JSON object deserialize as a JsonData
			// array with one element.
			strJson = "[" + w.text + "]";
			SetInfo();
		}
	}

	void SetInfo()
	{
		JsonData[] data = JsonReader.Deserialize<JsonData[]>(strJson);
		
		foreach (JsonData d in data)
		{
			// rm "11" stores the returned profile; codes other than 11, 10 and 0 show no message,
			// but loading still ends below.
			if(d.rm == "11")
			{
				PlayerPrefs.SetString("mnick", d.mnick);
				PlayerPrefs.SetString("mid", d.mid);
				PlayerPrefs.SetString("msex", d.msex);

				_MainControl_2.BtnMessage("保存成功");
			}
			else if(d.rm == "10")
			{
				_MainControl_2.BtnMessage("登入失敗");
			}
			else if(d.rm == "0")
			{
				_MainControl_2.BtnMessage("資料為空");
			}
		}

		_MainControl_2.bol_loading = false;
	}
}
