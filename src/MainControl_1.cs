using UnityEngine;
using System.Collections;

/// <summary>
/// Square screen: the ranking tabs "1", "2" and "3".
/// </summary>
public class MainControl_1 : MonoBehaviour {

	public UICamera				_camera;

	public Create1_List			_Create1_List;

	public GameObject			_ObjLoading;
	public GameObject			_ObjMessageBox;

	/// <summary>
	/// Starts true so input is blocked until the first ranking has loaded.
	/// </summary>
	public bool					bol_loading = true;

	void Start () {

		_Create1_List.Create("1");
	}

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

	/// <summary>
	/// The pressed tab's name is the ranking type.
	/// </summary>
	public void BtnKind()
	{
		bol_loading = true;
		_Create1_List.Create(UIButton.current.name);
	}
}
