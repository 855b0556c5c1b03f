/*
 * On click, CloseBtn hides three kind objects and three item objects, then obj_OpenKind and
 * obj_OpenItem are shown. Showing comes last, so an open object that is also among the closed ones
 * ends up visible.
 */
using UnityEngine;

public class Video_BtnKind : MonoBehaviour 
{
	public GameObject obj_OpenKind;
	public GameObject obj_CloseKind1;
	public GameObject obj_CloseKind2;
	public GameObject obj_CloseKind3;
	
	public GameObject obj_OpenItem;
	public GameObject obj_CloseItem1;
	public GameObject obj_CloseItem2;
	public GameObject obj_CloseItem3;
	void Start () 
	{
		
	}
	
	void Update () 
	{
		
	}
	
	void OnClick()
	{
		CloseBtn();
		obj_OpenKind.SetActive(true);
		obj_OpenItem.SetActive(true);
	}
	
	void CloseBtn()
	{
		obj_CloseKind1.SetActive(false);
		obj_CloseKind2.SetActive(false);
		obj_CloseKind3.SetActive(false);
		
		obj_CloseItem1.SetActive(false);
		obj_CloseItem2.SetActive(false);
		obj_CloseItem3.SetActive(false);
		
	}
}
