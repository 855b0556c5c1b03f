/*
 * Drives three buttons told apart by name. "1" reloads the PhotoAddIcon scene, "2" captures the
 * screen, saves it and opens PhotoShare, and "3" captures, saves and reloads PhotoAddIcon. Start
 * stores the save path in PlayerPrefs under "PhotoSharePath", where PhotoAddIconSubmit reads it.
 * The capture crops the top 430 UI units of the screen, as PhotoAddIconSubmit does.
 */
using UnityEngine;
using System.Collections;

public class PhotoShareBtn : MonoBehaviour 
{
	public PhotoAddIconSubmit photoaddiconsubmit;
	public BoxCollider btn1;
	public BoxCollider btn2;
	
	public GameObject MessageBox_SavePhoto;
	public GameObject MainPanel;
	
	public UIRoot UIroot;
	public string path;
	public UITexture Guitexture;
	public GameObject AddIconBtns;
	public GameObject CenterIcons;
	private byte [] screenshot;
	
	private string objName;
	
	private void Start () 
	{
		path = Application.persistentDataPath + "/test.JPG";
		PlayerPrefs.SetString("PhotoSharePath", path);
		
		UIroot = GameObject.Find("UI Root (2D)").GetComponent<UIRoot>();
		Debug.Log(path);
	}
	
	private void Update () 
	{
	}
	
	private void OnClick () 
	{
		GameObject[] allButtons = GameObject.FindGameObjectsWithTag("IconOption");
		foreach (GameObject btn in allButtons)
		{
			btn.transform.localScale = new Vector3(0.01f, 0.01f, -1);
		}
		
		// These are hidden, and the icons shrunk, before the end-of-frame capture so they are left
		// out of the image.
		MainPanel.SetActive(false);
		AddIconBtns.SetActive(false);
		objName = gameObject.name;
		
		if (objName == "1") //重拍
		{
			Application.LoadLevel("Empty");
			Application.LoadLevel("PhotoAddIcon");
		}
		else if (objName == "2")
		{
			StartCoroutine(ScreenShot());
		}
		else if (objName == "3") //保存照片
		{
			StartCoroutine(ScreenShot());
			// Disabling all three colliders stops further clicks while the capture runs and the
			// scene reloads.
			btn1.enabled = false;
			btn2.enabled = false;
			gameObject.GetComponent<BoxCollider>().enabled =false;
		}
		
	}
	
	IEnumerator ScreenShot()
    {
		yield return new WaitForEndOfFrame();
		float hei = UIroot.manualHeight;
		float totalhei = 430f / hei * Screen.height;
		
        int width = Screen.width;
		int height = (int)totalhei;
		
        Texture2D tex = new Texture2D(width, height,TextureFormat.RGB24, false);
		
		int rectHei = Screen.height - height;
		
        tex.ReadPixels(new Rect(0, rectHei, width, height),0,0);
        tex.Apply();
        yield return 0;
		
        screenshot = tex.EncodeToPNG();
		
		Guitexture.mainTexture = tex;
		
		CenterIcons.SetActive(false);
		
		// objName still holds the name set in OnClick, so the branch matches the button that
		// started the capture.
		if (objName == "2"){
			System.IO.File.WriteAllBytes (path, screenshot);
			Application.LoadLevel("Empty");
			Application.LoadLevel("PhotoShare" );
		}
		else if (objName == "3"){
			System.IO.File.WriteAllBytes (path, screenshot);
			Application.LoadLevel("Empty");
			Application.LoadLevel("PhotoAddIcon");
		}
		
    }
	
	void SavePhoto ()
	{
		System.IO.File.WriteAllBytes (path, screenshot);
	}
	
	
}
