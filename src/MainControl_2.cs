using UnityEngine;
using System.Collections;

/// <summary>
/// Member screen: the message box and input gate around SetMemberInfo.
/// </summary>
public class MainControl_2 : MonoBehaviour {

	public UICamera				_camera;

	public GameObject			_ObjLoading;
	public GameObject			_ObjMessageBox;

	public UILabel				LabMessage;

	/// <summary>
	/// Starts false: nothing loads when the screen opens.
	/// </summary>
	public bool					bol_loading = false;

	void Update () {
		if(bol_loading)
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
}
