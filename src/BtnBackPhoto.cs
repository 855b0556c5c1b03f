/*
 * Clicking loads the "Empty" scene and then the "PhotoAddIcon" scene.
 */
using UnityEngine;

public class BtnBackPhoto : MonoBehaviour 
{	
	void Start () {
		
	}
	
	void Update () {
		
	}
	
	void OnClick () 
	{
		Application.LoadLevel("Empty");
		Application.LoadLevel("PhotoAddIcon");
	}
}
