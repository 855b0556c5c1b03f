using UnityEngine;

/// <summary>
/// A sticker's picture on the decorate screen; ischose tells whether the sticker is selected.
/// </summary>
public class IconDrag : MonoBehaviour {

	public bool ischose;
}
