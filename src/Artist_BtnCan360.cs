using UnityEngine;

/// <summary>
/// Enables drag rotation while the button is held; the release ends it, with or without a click.
/// </summary>
public class Artist_BtnCan360 : MonoBehaviour {
	
	public Artist_People360 spr_Artist_People360;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnPress(bool isPressed)
	{
		spr_Artist_People360.bol_open = isPressed;
	}
	
	void OnClick()
	{
		spr_Artist_People360.bol_open = false;
	}
}
