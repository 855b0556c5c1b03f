using UnityEngine;
using System.Collections;

/// <summary>
/// Home screen: the news carousel and news page, the member panels (sign up, log in, activation)
/// and the modal message box.
/// </summary>
public class MainControl : MonoBehaviour {

	public UICamera				_camera;

	public CreateHomeNews		_CreateHomeNews;
	public CreateNews			_CreateNews;

	public GameObject			_ObjLoading;
	public GameObject			_ObjMessageBox;
	public GameObject			_ObjNews;
	public GameObject			_ObjSignUp;
	public GameObject			_ObjLogin;
	public GameObject			_ObjActivate;

	public UILabel				LabMessage;

	/// <summary>
	/// Starts true so input is blocked until the home news has loaded.
	/// </summary>
	public bool					bol_Loading = true;

	void Start () {

		_CreateHomeNews.Create();
	}

	/// <summary>
	/// Input gate: while loading, no layer receives events; while the message box is open, only
	/// layer 8 does.
	/// </summary>
	void Update () {
		if(bol_Loading)
		{
			_camera.eventReceiverMask = 0 << 0;
			_ObjLoading.SetActive(true);
		}
		else if(NGUITools.GetActive(_ObjMessageBox))
			_camera.eventReceiverMask = 1 << 8;
		else
		{
			_camera.eventReceiverMask = ~0;
			_ObjLoading.SetActive(false);
		}
	}

	public void BtnMessageOk()
	{
		_ObjMessageBox.SetActive(false);
	}

	public void BtnMessage(string strMessage)
	{
		_ObjMessageBox.SetActive(true);
		LabMessage.text = strMessage;
	}

	public void BtnGoToLogin()
	{
		_ObjSignUp.SetActive(false);
		_ObjActivate.SetActive(false);
		_ObjLogin.SetActive(true);
	}

	public void BtnGotoActivate()
	{
		_ObjSignUp.SetActive(false);
		_ObjLogin.SetActive(false);
		_ObjActivate.SetActive(true);
	}

	/// <summary>
	/// The pressed news item's name is the news id.
	/// </summary>
	public void BtnGoNews()
	{
		_ObjNews.SetActive(true);
		_CreateNews.Create(UIButton.current.name);
	}
}
