/*
 * Captures the top band of the screen once the icons are shrunk, shows it in Guitexture and swaps
 * the icon panels for Share. SavePhoto then writes the PNG bytes to the path that PhotoShareBtn
 * stored in PlayerPrefs, so it needs a finished capture first.
 */
using UnityEngine;
using System.Collections;

public class PhotoAddIconSubmit : MonoBehaviour 
{
	public UIRoot UIroot;
	public string path;
	public UITexture Guitexture;
	public GameObject Addicons;
	public GameObject CenterIcons;
	public GameObject Share;
	private byte [] screenshot;	
	
	public GameObject MessageBox_SavePhoto;
	
	private void Start () 
	{
		path = PlayerPrefs.GetString("PhotoSharePath");
			UIroot = GameObject.Find("UI Root (2D)").GetComponent<UIRoot>();
	}
	
	private void Update () 
	{
	}
	
	public void OnClick () 
	{
		GameObject[] allButtons = GameObject.FindGameObjectsWithTag("IconOption");
		foreach (GameObject btn in allButtons)
		{
			// Shrinks every IconOption object, as PhotoOnClick does, so the capture leaves them out.
			btn.transform.localScale = new Vector3(0.01f, 0.01f, -1);
		}
		
		StartCoroutine(ScreenShot());
	}
	
	IEnumerator ScreenShot()
    {
		// Waiting for the end of the frame lets the shrink from OnClick render before the pixels
		// are read.
		yield return new WaitForEndOfFrame();
		float hei = UIroot.manualHeight;
		// Converts 430 UI units to pixels: with manualHeight 960 and Screen.height 1920 this gives
		// 860 rows, read from y = 1060 up to the top edge.
		float totalhei = 430f / hei * Screen.height;
		
        int width = Screen.width;
		int height = (int)totalhei;
		
        Texture2D tex = new Texture2D(width, height,TextureFormat.RGB24, false);
		
		int rectHei = Screen.height - height;
		
        tex.ReadPixels(new Rect(0,rectHei , width, height),0,0);
        tex.Apply();
        yield return 0;
		
        screenshot = tex.EncodeToPNG();
		
		Guitexture.mainTexture = tex;
		
		Addicons.SetActive(false);
		CenterIcons.SetActive(false);
		Share.SetActive(true);
    }
	public void SavePhoto ()
	{
		System.IO.File.WriteAllBytes (path, screenshot);
	}
	
}
