/*
 * Switches between the friend panel and the main panel, and among three tabs. BtnKind2 resets all
 * three tab sprites and hides every tab panel. It then uses the pressed button's name, "1", "2" or
 * "3", to highlight that tab and show its panel. Any other name leaves all tab panels hidden.
 */
using UnityEngine;

public class FriendMain : MonoBehaviour {

	public GameObject _ObjFriend;
	public GameObject _ObjMain;
	public GameObject _Obj1;
	public GameObject _Obj2;
	public GameObject _Obj3;
	public UIButton _uibtn1;
	public UIButton _uibtn2;
	public UIButton _uibtn3;

	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void CloseAll(){
		_Obj1.SetActive(false);
		_Obj2.SetActive(false);
		_Obj3.SetActive(false);
	}
	public void BtnGoMain(){
		_ObjFriend.SetActive(false);
		_ObjMain.SetActive(true);
	}
	public void BtnBackFriend(){
		_ObjFriend.SetActive(true);
		_ObjMain.SetActive(false);
	}
	public void BtnBack(){
		Application.LoadLevel("Empty");
		Application.LoadLevel("Home");
	}
	public void BtnKind2(){
		CloseAll();
		_uibtn1.normalSprite = "btn_hVideo";
		_uibtn2.normalSprite = "btn_attent";
		_uibtn3.normalSprite = "btn_fans";
		switch(UIButton.current.name){
			case "1":
				UIButton.current.normalSprite = "btn_hVideoP";
				_Obj1.SetActive(true);
			break;
			
			case "2":
				UIButton.current.normalSprite = "btn_attentP";
				_Obj2.SetActive(true);
			break;
			
			case "3":
				UIButton.current.normalSprite = "btn_fansP";
				_Obj3.SetActive(true);
			break;
			
		}
	}
}
