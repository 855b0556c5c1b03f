/*
 * Uploads a picture with a title and content to gm_push.php for GvideoMain. On Android, Start
 * subscribes textureLoaded to the album and photo chooser events. A chosen picture is shown in
 * Image and kept in m_Texture. Post encodes m_Texture as PNG and sends it; SetInfo reads the reply
 * code. Code "11" resets the form and returns to the list, "10" reports failure, and any other
 * code reports empty data. Every handled reply or error clears GvideoMain.bol_loading.
 */
using UnityEngine;
using System.Collections;

public class GvideoPost : MonoBehaviour {

	public UICamera _camera;
	public GvideoMain _GvideoMain;
	public UIInput _labTitle;
	public UIInput _labContent;
	public GameObject _ObjMessageBox;
	private string strAPIConnect;
	private string strJson;
	
	public Texture2D m_Texture;
	private byte[] FileBytes;
	private string FileName;
	private string imagePath;
	public UITexture Image;
	public Texture2D oriImage;
	
	// Use this for initialization
	void Start () {
		
		if (Application.platform == RuntimePlatform.IPhonePlayer) {
		}else if (Application.platform == RuntimePlatform.Android) {	
			
			// For each event, the compiler binds whichever textureLoaded overload matches that
			// event's delegate type.
			EtceteraAndroidManager.albumChooserSucceededEvent += textureLoaded;
			EtceteraAndroidManager.photoChooserSucceededEvent += textureLoaded;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnDestroy () {
		// Removing handlers here keeps the static events from calling a destroyed component;
		// removing a handler that was never added does nothing.
		EtceteraAndroidManager.albumChooserSucceededEvent -= textureLoaded;
		EtceteraAndroidManager.photoChooserSucceededEvent -= textureLoaded;
	}
	
	public void Post(){
		strAPIConnect = PlayerPrefs.GetString("APIConnect");
		// m_Texture must be set, from the inspector or a chooser event, or this line throws
		// NullReferenceException.
		FileBytes = m_Texture.EncodeToPNG();
		FileName = m_Texture.name + ".png";
		
		WWWForm form = new WWWForm();
		form.AddField("mid", PlayerPrefs.GetString("mid"));
		form.AddField("mtitle",_labTitle.value);
		form.AddField("mcontent",_labContent.value);
		form.AddBinaryData("mpic",FileBytes,FileName,"image/png");
		WWW w = new WWW(strAPIConnect+"gm_push.php",form);
		StartCoroutine(Load(w));		
	}
	
	IEnumerator Load(WWW w){
		yield return w;
		if (w.error == null){
			// Brackets wrap the single reply object so it deserializes as a one-element array.
			strJson = "["+ w.text +"]";
			SetInfo();
		}else{
			Debug.Log(w.error);
			_GvideoMain.bol_loading = false;
		}
	}
	
	void SetInfo(){
		JsonData[] Jsonitems = JsonFx.Json.JsonReader.Deserialize<JsonData[]>(strJson);
		foreach (var item in Jsonitems){
			if (item.rm == "11"){
				_GvideoMain.BtnMessage("發佈成功");
				_GvideoMain._ObjGVideo.SetActive(true);
				_GvideoMain._ObjGVideoPost.SetActive(false);
				Image.mainTexture = oriImage;
				_labTitle.value = string.Empty;
				_labContent.value = string.Empty;
				imagePath = null;
			}else if (item.rm == "10"){
				_GvideoMain.BtnMessage("發佈失敗");
			}else{	
				_GvideoMain.BtnMessage("資料為空");
			}
		}
		_GvideoMain.bol_loading = false;
	}
	
	public void SelectPhoto () {
		if (Application.platform == RuntimePlatform.IPhonePlayer) {
		
		}else if (Application.platform == RuntimePlatform.Android) {
			// Asks for a 512 by 512 picture saved as albumImage.jpg. The result comes back through
			// the events subscribed in Start.
			EtceteraAndroid.promptForPictureFromAlbum(512,512,"albumImage.jpg");
		}
		
		// Runs on every platform: input is blocked for one second, then LoadPhoto is called.
		StartCoroutine(LoadTexture());	
		
	}
	
	public  void LoadPhoto()
	{
		// With no recorded path, the method returns at once.
		if(imagePath == null)
		{
			if (Application.platform == RuntimePlatform.IPhonePlayer) {
			}
			
			return;
		}
		
		if (Application.platform == RuntimePlatform.IPhonePlayer) {
		}else if (Application.platform == RuntimePlatform.Android) {
		}
		
	}
	
	private void imagePickerChoseImage(string imagePath)
	{
		this.imagePath = imagePath;
		print(imagePath);
		print("---StartCoroutine");
	}
	
	IEnumerator LoadTexture()
	{ 
		_GvideoMain.bol_loading = true;
		yield return new WaitForSeconds(1);
		_GvideoMain.bol_loading = false;
		LoadPhoto();
	}
	
	public void textureLoaded( Texture2D texture )
	{
		Image.mainTexture = texture;
		m_Texture = texture;
	}
	
	/// <summary>
	/// Unlike the one-argument overload, this one also records the path, so a later LoadPhoto call
	/// gets past its null check.
	/// </summary>
	public void textureLoaded( string imagePath, Texture2D texture )
	{
		this.imagePath = imagePath;
		print(imagePath);
		Image.mainTexture = texture;
		m_Texture = texture;
	}
	
	public  void textureLoadFailed( string error )
	{
		// Failures are logged only on iPhone.
		if (Application.platform == RuntimePlatform.IPhonePlayer) {
			Debug.Log("textureLoadFailed: " + error);
		}
	}

	public class JsonData{
		public string rm;
	}
}
