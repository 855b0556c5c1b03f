/*
 * On click, stops the WebCam component's texture, shows the photo view and the bottom buttons, and
 * hides the take button.
 */
using UnityEngine;

public class TakePicture_BtnTake : MonoBehaviour 
{
	public WebCam _webcam;
	public GameObject OBJ_Center; //照片界面
	public GameObject OBJ_Bottom; //下方按鈕
	
	public GameObject OBJ_TakeButton; //拍照按鈕
	
	void Start()
	{
			
	}
	void Update () 
	{
	}
	
	void OnClick () 
	{
		_webcam._webcam.Stop();
		
		OBJ_Center.SetActive(true);
		OBJ_Bottom.SetActive(true);
		
		OBJ_TakeButton.SetActive(false);
	}
	
	
	
}
