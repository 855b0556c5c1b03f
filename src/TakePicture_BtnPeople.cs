/*
 * On click, shows Frame with the sprite "pose_" plus this button's name, except that a button
 * named "6" hides Frame instead.
 */
using UnityEngine;

public class TakePicture_BtnPeople : MonoBehaviour 
{
	//各外框狀況用的貼圖
	public GameObject Frame;
	void Start () 
	{
	}
	
	void Update () 
	{
	}
	
	void OnClick () 
	{
		Frame.SetActive(true);
		string name = gameObject.name;
		
		if (name == "6")
		{
			Frame.SetActive(false);
		
		}
		else
		{
			UISprite sprite = Frame.GetComponent<UISprite>();
			sprite.spriteName = "pose_" + name;
		}
		
	}
}
