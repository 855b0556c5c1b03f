/*
 * On click, shrinks every object tagged IconOption to near zero and clears ischose on the IconDrag
 * of the "1.IconPhoto" object under each one's parent, found by name path.
 */
using UnityEngine;

public class PhotoOnClick : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnClick () 
	{
		GameObject[] allButtons = GameObject.FindGameObjectsWithTag("IconOption");
		
		foreach (GameObject btn in allButtons)
		{
			btn.transform.localScale = new Vector3(0.01f, 0.01f, -1);
			string parentname = btn.transform.parent.name;
			GameObject PhotoUISprite = GameObject.Find(parentname + "/1.IconPhoto");
			PhotoUISprite.GetComponent<IconDrag>().ischose = false;
		}
	}
}
