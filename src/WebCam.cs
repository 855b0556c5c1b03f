/*
 * Plays a WebCamTexture on this object's material. Button scripts stop it through the public
 * _webcam field, and OnDestroy stops it as well.
 */
using UnityEngine;

//----------------------
//控制WebCam顯示畫面
//----------------------

public class WebCam : MonoBehaviour 
{
	//cam用的
	public WebCamTexture _webcam;
	
	void Start () 
	{
		//開啟webcam，解析度為640*960，fps為60
		_webcam = new WebCamTexture("", 640, 960, 60);
		//傳到render
		renderer.material.mainTexture = _webcam;
		//執行webcam
		_webcam.Play();
		
	}	
	void Update () 
	{
		
	}
	
	//關閉畫面時停止webcam
	void OnDestroy () 
	{
		_webcam.Stop();
	}
	
}
