/*
 * On click, stops the WebCam component's texture through its _webcam field, hides _ObjOpen and
 * shows _ObjClose.
 */
using UnityEngine;

public class TakePicture_BtnLeave : MonoBehaviour 
{
	public WebCam _webcam;
	public GameObject _ObjOpen;
	public GameObject _ObjClose;
	
	void Start()
	{
			
	}
	void Update () 
	{
	}
	
	void OnClick () 
	{
		_webcam._webcam.Stop();
		_ObjOpen.SetActive(false);
		_ObjClose.SetActive(true);
	}
}
