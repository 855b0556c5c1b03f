/*
 * Runs the video screen: a scrollable list, a detail view and a post form. Update blocks or
 * narrows camera input while bol_loading is set or the message box is open. BtnPost sets loading
 * and hands the upload to GvideoPost, which clears the flag and calls BtnMessage when the reply
 * arrives. The object names _ObjGVideo, _ObjGVideoPost and _ObjGVideoInfo are switched on and off
 * to move between the three panels.
 */
using UnityEngine;

public class GvideoMain : MonoBehaviour {
	
	public UICamera _camera;
	public SpringPanel _SprPanelGVideoScrollView;
	public GameObject _ObjLoading;
	public GameObject _ObjGVideo;
	public GameObject _ObjGVideoScrollView;
	public GameObject _ObjGVideoGrid;
	public GameObject _ObjGVideoPost;
	public GameObject _ObjGVideoInfo;
	public GameObject _ObjMessageBox;
	public UILabel LabInfoTitle;
	public UILabel LabInfoContent;
	public UILabel LabMessage;
	public UIInput LabPostTitle;
	public UIInput LabPostContent;
	public UITexture InfoTexture;
	public CreateGvideoList _CreateGvideoList;
	public GvideoPost _GvideoPost;
	public bool bol_loading = true;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if (bol_loading == true){
			_camera.eventReceiverMask = 0;
			_ObjLoading.SetActive(true);
			return;
		}else if (NGUITools.GetActive(_ObjMessageBox) == true){
			_camera.eventReceiverMask = 256;
		}else{
			_camera.eventReceiverMask = -1;
			_ObjLoading.SetActive(false);
		}
	}
	
	public void BtnMessageOk(){
		_ObjMessageBox.SetActive(false);
	}
	
	public void BtnMessage(string strMessage){
		_ObjMessageBox.SetActive(true);
		LabMessage.text = strMessage;
	}
	
	public void BtnGoGVideo(){
		_ObjGVideo.SetActive(true);
		_SprPanelGVideoScrollView.enabled = false;
		_ObjGVideoScrollView.transform.localPosition = new Vector3(0f, 0f, 0f);
		_CreateGvideoList.Create();
	}
	
	/// <summary>
	/// Back from the list leaves the scene for Home; back from the post or detail panel returns to
	/// the list instead.
	/// </summary>
	public void BtnGVideoBack(){
		if(NGUITools.GetActive(_ObjGVideo) == true){
			Application.LoadLevel("Empty");
			Application.LoadLevel("Home");
			return;
		}
		
		else{		
		_ObjGVideoPost.SetActive(false);
		_ObjGVideoInfo.SetActive(false);
		_ObjGVideo.SetActive(true);
		}
	}
	
	public void BtnGvideoPost(){
		// An empty member id shows a message in place of the post form.
		if (PlayerPrefs.GetString("mid") == string.Empty){
			BtnMessage("請先登入會員");
		}else{
			_ObjGVideoPost.SetActive(true);
			_ObjGVideo.SetActive(false);
		}
	}
	
	public void BtnPost(){
		bol_loading = true;
		_GvideoPost.Post();
		
	}
	
	public void BtnRetyoe(){
		LabPostTitle.value = string.Empty;
		LabPostContent.value = string.Empty;
	}
	
	public void BtnGvideoInfo(){
		// The first child label found becomes the title and the second the content; a button with
		// fewer than two labels throws IndexOutOfRangeException.
		UILabel[] LabelItems = UIButton.current.GetComponentsInChildren<UILabel>();
		LabInfoTitle.text = LabelItems[0].text;
		LabInfoContent.text = LabelItems[1].text;
		InfoTexture.mainTexture = UIButton.current.GetComponentInChildren<UITexture>().mainTexture;
		_ObjGVideo.SetActive(false);
		_ObjGVideoInfo.SetActive(true);
	}
}
