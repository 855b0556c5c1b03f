using UnityEngine;

/// <summary>
/// Enables drag rotation while the button is held. OnClick fires on release after a press, which
/// ends it.
/// </summary>
public class Artist_BtnCan360 : MonoBehaviour {
	
	public Artist_People360 spr_Artist_People360;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnPress()
	{
		spr_Artist_People360.bol_open = true;
	}
	
	void OnClick()
	{
		spr_Artist_People360.bol_open = false;
	}
}
