/*
 * Implements IWebViewCallback by logging each load start, finish and failure, with its URL, to the
 * Unity console.
 */
using Kogarasi.WebView;   
using UnityEngine;

class WebViewCallbackPhoto : IWebViewCallback
{
	public void onLoadStart(string url)
	{
		Debug.Log("call onLoadStart : "+url);
	}
	
	public void onLoadFinish(string url)
	{
		Debug.Log("call onLoadFinish : "+url);
	}
	
	public void onLoadFail(string url)
	{
		Debug.Log("call onLoadFail : "+url);
	}
}
