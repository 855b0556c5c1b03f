/*
 * Holds item strings; on Start, copies the _Item GameObject's name into _ItemName.
 */
using UnityEngine;

public class SetFavorite : MonoBehaviour {

	public GameObject _Item;

	public string _ItemName;
	public string _ItemSubType;
	public string _ItemAclass1;
	public string _ItemAclass2;

	// Use this for initialization
	void Start () {
		_ItemName = _Item.name;
	}

}
