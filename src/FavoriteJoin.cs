/*
 * Adds or removes one content item in the member's favorites by posting to favjoin.php, then shows
 * the server's answer on a heart button. SetIn keeps the button and sends type 1 with the saved
 * subtype and member id. The Load coroutine passes a good reply to SetInfo, which swaps sprites
 * and shows a message through VideoMain. Both paths clear VideoMain.bol_loading.
 */
using UnityEngine;
using System.Collections;

public class FavoriteJoin : MonoBehaviour {

	public VideoMain _VideoMain;
	public UIButton _uibtnLove;
	private string strAPIConnect;
	private string strJson;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// The button is held in a field because SetInfo runs only when the reply arrives; a second
	/// call before then replaces it.
	/// </summary>
	public void SetIn(string contentid, UIButton _uibtnlove){		
		_uibtnLove = _uibtnlove;
		strAPIConnect = PlayerPrefs.GetString("APIConnect");

		WWWForm form = new WWWForm();
		form.AddField("type", "1");
		form.AddField("subtype", PlayerPrefs.GetString("subtype"));
		form.AddField("contentid", contentid);
		
		form.AddField("mid", PlayerPrefs.GetString("mid"));
		
		WWW w = new WWW(strAPIConnect+"favjoin.php", form);
		StartCoroutine(Load(w));		
	}

	IEnumerator Load(WWW w){
		yield return w;
		if (w.error == null){
			// Brackets turn the single reply object into a one-element array, so {"rm":"21"}
			// becomes [{"rm":"21"}].
			strJson = "["+ w.text +"]";
			SetInfo();
		}else{
			Debug.Log(w.error);
			_VideoMain.bol_loading = false;
		}
	}
	
	void SetInfo(){
		JsonData[] Jsonitems = JsonFx.Json.JsonReader.Deserialize<JsonData[]>(strJson);
		foreach (var item in Jsonitems){
			// Codes other than these four change nothing, but loading is still cleared below.
			switch(item.rm){
			case "21": //在我的最愛中加入這筆資料 成功
				_uibtnLove.normalSprite = "btn_tvfavP";
				_uibtnLove.pressedSprite = "btn_tvfav";
				_uibtnLove.disabledSprite = "btn_tvfavP";
				_VideoMain.BtnMessage("加入成功");
				break;
			case "11": //在我的最愛中取消這筆資料 成功
				_uibtnLove.normalSprite = "btn_tvfav";
				_uibtnLove.pressedSprite = "btn_tvfavP";
				_uibtnLove.disabledSprite = "btn_tvfav";
				_VideoMain.BtnMessage("取消成功");
				break;
			case "20": //在我的最愛中加入這筆資料 失敗
				_VideoMain.BtnMessage("加入失敗");
				break;
			case "10": //在我的最愛中取消這筆資料 失敗
				_VideoMain.BtnMessage("取消失敗");
				break;
			}
		}
		_VideoMain.bol_loading = false;
	}
	
	public class JsonData{
		public string rm;
	}
}
