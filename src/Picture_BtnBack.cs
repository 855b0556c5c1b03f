/*
 * On click, loads the Empty scene and then the Home scene.
 */
using UnityEngine;

public class Picture_BtnBack : MonoBehaviour 
{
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
		Application.LoadLevel("Empty" );
		Application.LoadLevel("Home" );
	}
}
