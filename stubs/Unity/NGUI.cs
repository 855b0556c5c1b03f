// Stand-in for the NGUI user-interface kit, which can't be had here: the widgets keep the state
// the scripts set and read back; layout calls keep no more than that.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class EventDelegate
{
	public delegate void Callback();

	readonly Callback callback;

	EventDelegate(Callback callback) { this.callback = callback; }

	public static void Add(List<EventDelegate> list, Callback callback) { if (!list.Exists(d => d.callback == callback)) list.Add(new EventDelegate(callback)); }

	public static void Execute(List<EventDelegate> list)
	{
		foreach (EventDelegate d in list.ToList()) d.callback();
	}
}

public class UILabel : MonoBehaviour
{
	public string text = "";
}

public class UIInput : MonoBehaviour
{
	public static UIInput current;
	public string value = "";
	public List<EventDelegate> onChange = new List<EventDelegate>();
}

public class UIButton : MonoBehaviour
{
	public static UIButton current;
	public string normalSprite;
	public string pressedSprite;
	public string disabledSprite;
	public List<EventDelegate> onClick = new List<EventDelegate>();

	void OnClick()
	{
		current = this;
		try { EventDelegate.Execute(onClick); }
		finally { current = null; }
	}
}

public class UISprite : MonoBehaviour
{
	public string spriteName;
	public int height;

	/// <summary>
	/// Does nothing here, so the sprite's height stays as it was set, unlike NGUI, which resizes
	/// the widget to its sprite's own size.
	/// </summary>
	public void MakePixelPerfect() { }
}

public class UI2DSprite : MonoBehaviour
{
	public Sprite sprite2D;

	public void ResetAnchors() { }
}

public class UITexture : MonoBehaviour
{
	public Texture mainTexture;
}

public class UIPanel : MonoBehaviour
{
	public Vector2 clipOffset;
	public Vector4 baseClipRegion;

	public void SetAnchor(GameObject target) { }
}

public class UIScrollView : MonoBehaviour
{
	public void ResetPosition() { }
}

public class UIWrapContent : MonoBehaviour
{
	public void SortBasedOnScrollMovement() { }
}

public class UIGrid : MonoBehaviour
{
	public bool repositionNow;
}

/// <summary>Centres one child of its object; CenterOn and Recenter both call onFinished.</summary>
public class UICenterOnChild : MonoBehaviour
{
	public delegate void OnCenterCallback();

	public OnCenterCallback onFinished;
	public GameObject centeredObject;

	/// <summary>
	/// Only records the target and calls onFinished at once, unlike NGUI, which springs the panel
	/// to the child and calls onFinished when the spring ends.
	/// </summary>
	public void CenterOn(Transform target)
	{
		centeredObject = target.gameObject;
		if (onFinished != null) onFinished();
	}

	/// <summary>Keeps the centred child while it is still here, else takes the first active one.</summary>
	public void Recenter()
	{
		IEnumerable<Transform> children = transform.Cast<Transform>().Where(t => t.gameObject.activeInHierarchy && !t.gameObject.pendingDestroy);
		Transform target = children.FirstOrDefault(t => t.gameObject == centeredObject) ?? children.FirstOrDefault();
		if (target != null) CenterOn(target);
	}
}

public class UICamera : MonoBehaviour
{
	public LayerMask eventReceiverMask = -1;
}

public class UIRoot : MonoBehaviour
{
	public int manualHeight = 1136;
}

public class SpringPanel : MonoBehaviour { }

public static class NGUITools
{
	public static bool GetActive(GameObject go) { return go != null && go.activeInHierarchy; }

	public static void SetActiveChildren(GameObject go, bool state)
	{
		foreach (Transform child in go.transform) child.gameObject.SetActive(state);
	}
}
