using UnityEngine;
using System.Collections;

/// <summary>
/// Downloads a picture and shows it on the UITexture of the same object.
/// </summary>
public class WebImage : MonoBehaviour {

	public void Replace(string url)
	{
		WWW w = new WWW(url);
		StartCoroutine(Load(w));
	}

	IEnumerator Load(WWW w)
	{
		yield return w;
		if (w.error == null)
		{
			GetComponent<UITexture>().mainTexture = w.texture;
		}
		else
		{
			Debug.Log(w.error);
		}
	}

	/// <summary>
	/// Releases the shown picture and clears the UITexture.
	/// </summary>
	public void OnDestroy()
	{
		UITexture _texture = GetComponent<UITexture>();
		if (_texture != null && _texture.mainTexture != null)
		{
			Destroy(_texture.mainTexture);
			_texture.mainTexture = null;
		}
	}
}
