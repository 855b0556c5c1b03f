/*
 * Implements the web view callback interface by logging each load start, finish and failure with
 * its URL.
 */
using UnityEngine;

internal class WebViewCallbackTest : Kogarasi.WebView.IWebViewCallback
{
	public void onLoadStart (string url)
	{
		Debug.Log ("call onLoadStart : " + url);
	}
	
	public void onLoadFinish (string url)
	{
		Debug.Log ("call onLoadFinish : " + url);
	}
	
	public void onLoadFail (string url)
	{
		Debug.Log ("call onLoadFail : " + url);
	}
}
