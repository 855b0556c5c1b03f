/*
 * Holds a web view field and a callback field, with no methods that use them.
 */
using UnityEngine;

public class WebViewTest : MonoBehaviour
{
	private WebViewCallbackTest m_callback;
	private WebViewBehavior webview;
}
