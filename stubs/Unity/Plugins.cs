// Stand-ins for the plug-ins the scripts use, none of which can be had here: JsonFx (hands on to
// System.Text.Json), FingerGestures, HOTween, the Kogarasi web view, Umeng analytics and sharing,
// Prime31 Etcetera (photo album), Bonjour (advertising id) and iOSPlugins (clipboard).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace JsonFx.Json
{
	public static class JsonReader
	{
		static readonly System.Text.Json.JsonSerializerOptions options = new System.Text.Json.JsonSerializerOptions { IncludeFields = true };

		public static T Deserialize<T>(string json) { return System.Text.Json.JsonSerializer.Deserialize<T>(json, options); }
	}
}

/// <summary>Raises its events from the player's finger drags.</summary>
public static class FingerGestures
{
	public static event Action<int, Vector2> OnFingerDown;
	public static event Action<int, Vector2, float> OnFingerUp;
	public static event Action<int, Vector2, Vector2> OnFingerDragBegin;
	public static event Action<int, Vector2, Vector2> OnFingerDragMove;
	public static event Action<int, Vector2> OnFingerDragEnd;

	static Vector2 start;

	internal static void Down(Vector2 at)
	{
		start = at;
		OnFingerDown?.Invoke(0, at);
		// Drag begin follows the press at once, with its start and position equal, whereas
		// FingerGestures raises it only after the finger has moved far enough to count as a drag.
		OnFingerDragBegin?.Invoke(0, at, at);
	}

	internal static void Move(Vector2 at, Vector2 delta) { OnFingerDragMove?.Invoke(0, at, delta); }

	internal static void Up(Vector2 at)
	{
		OnFingerDragEnd?.Invoke(0, at);
		// The hold time is always 0.5 seconds, however long the drag lasted, where FingerGestures
		// reports how long the finger was down.
		OnFingerUp?.Invoke(0, at, 0.5f);
	}
}

namespace Holoville.HOTween
{
	public enum EaseType { Linear }

	public class TweenParms
	{
		internal string property, id;
		internal object to;
		internal Action done;

		public TweenParms Prop(string propertyName, object endValue) { property = propertyName; to = endValue; return this; }
		/// <summary>
		/// The ease type is ignored, so every tween here moves linearly, whereas HOTween applies
		/// the chosen ease.
		/// </summary>
		public TweenParms Ease(EaseType easeType) { return this; }
		public TweenParms Id(string tweenId) { id = tweenId; return this; }
		public TweenParms OnComplete(Action callback) { done = callback; return this; }
	}

	/// <summary>Moves a Vector3 field or property of its target over game time, then calls OnComplete.</summary>
	public static class HOTween
	{
		class Tween
		{
			public object target;
			public MemberInfo member;
			public Vector3 from, to;
			public float duration, elapsed;
			public TweenParms parms;
		}

		static readonly List<Tween> tweens = new List<Tween>();

		public static void To(object target, float duration, TweenParms parms)
		{
			MemberInfo m = target.GetType().GetMember(parms.property)[0];
			Vector3 from = (Vector3)(m is FieldInfo f ? f.GetValue(target) : ((PropertyInfo)m).GetValue(target));
			tweens.Add(new Tween { target = target, member = m, from = from, to = (Vector3)parms.to, duration = duration, parms = parms });
		}

		public static void Play() { }

		/// <summary>Kills the tweens with this id; null kills all.</summary>
		public static void Kill(string id) { tweens.RemoveAll(t => id == null || t.parms.id == id); }

		internal static void Step(float dt)
		{
			foreach (Tween t in tweens.ToList())
			{
				t.elapsed += dt;
				float k = Math.Min(1f, t.elapsed / t.duration);
				Vector3 v = new Vector3(t.from.x + (t.to.x - t.from.x) * k, t.from.y + (t.to.y - t.from.y) * k, t.from.z + (t.to.z - t.from.z) * k);
				if (t.member is FieldInfo f) f.SetValue(t.target, v); else ((PropertyInfo)t.member).SetValue(t.target, v);
				if (k < 1f) continue;
				tweens.Remove(t);
				t.parms.done?.Invoke();
			}
		}
	}
}

namespace Kogarasi.WebView
{
	public interface IWebViewCallback
	{
		void onLoadStart(string url);
		void onLoadFinish(string url);
		void onLoadFail(string url);
	}
}

/// <summary>A web view: fetches its page and reports to its callback.</summary>
public class WebViewBehavior : MonoBehaviour
{
	Kogarasi.WebView.IWebViewCallback callback;

	public void SetMargins(int left, int top, int right, int bottom) { }

	public void SetVisibility(bool visibility) { Player.Write("web view " + (visibility ? "shown" : "hidden")); }

	public void setCallback(Kogarasi.WebView.IWebViewCallback callback) { this.callback = callback; }

	public void LoadURL(string url) { StartCoroutine(Fetch(url)); }

	System.Collections.IEnumerator Fetch(string url)
	{
		yield return null;
		callback?.onLoadStart(url);
		WWW page = new WWW(url);
		yield return page;
		if (page.error == null) callback?.onLoadFinish(url); else callback?.onLoadFail(url);
	}
}

namespace Umeng
{
	public static class Analytics
	{
		public static void StartWithAppKeyAndChannelId(string appKey, string channelId) { Player.Write("Umeng start " + channelId); }
		public static void SetLogEnabled(bool value) { }
		public static void Event(string eventId, string label) { Player.Write("Umeng event " + eventId + " " + label); }
	}

	public static class GA
	{
		public static void StartLevel(string level) { Player.Write("Umeng start level " + level); }
		public static void FinishLevel(string level) { Player.Write("Umeng finish level " + level); }
	}
}

public enum Platform { SINA, WEIXIN }

/// <summary>Sharing: answers 200 when the picture exists and the text is not empty.</summary>
public static class Social
{
	public delegate void ShareDelegate(Platform platform, int stCode, string errorMsg);

	public static void SetAppKey(string appKey) { }
	public static void SetWechatAppId(string appId) { }
	public static void SetTargetUrl(string url) { }

	public static void DirectShare(Platform platform, string text, string imagePath, ShareDelegate callback)
	{
		Player.Write("share to " + platform + ": " + text);
		if (!File.Exists(imagePath)) callback(platform, 404, "no picture " + imagePath);
		else if (string.IsNullOrEmpty(text)) callback(platform, 400, "no text");
		else callback(platform, 200, null);
	}
}

/// <summary>The phone's photo album: a folder under persistentDataPath.</summary>
public static class EtceteraAndroid
{
	internal static string Album { get { return Path.Combine(Application.persistentDataPath, "Album"); } }

	public static bool saveImageToGallery(string pathToPhoto, string title)
	{
		Directory.CreateDirectory(Album);
		File.Copy(pathToPhoto, Path.Combine(Album, title + ".png"), true);
		Player.Write("saved to album " + title);
		return true;
	}

	/// <summary>
	/// No chooser opens: the newest file in the album folder is taken, and the wanted size and
	/// album name are ignored, whereas the plug-in lets the user pick a picture.
	/// </summary>
	public static void promptForPictureFromAlbum(int desiredWidth, int desiredHeight, string albumName)
	{
		FileInfo newest = Directory.Exists(Album) ? new DirectoryInfo(Album).GetFiles().OrderBy(f => f.LastWriteTimeUtc).LastOrDefault() : null;
		if (newest == null) { Player.Write("album empty"); return; }
		Texture2D texture = new Texture2D(0, 0, TextureFormat.RGB24, false);
		texture.name = Path.GetFileNameWithoutExtension(newest.Name);
		texture.LoadImage(File.ReadAllBytes(newest.FullName));
		EtceteraAndroidManager.albumChooserSucceededEvent?.Invoke(newest.FullName, texture);
	}
}

public static class EtceteraAndroidManager
{
	public static Action<string, Texture2D> albumChooserSucceededEvent;
	public static Action<string, Texture2D> photoChooserSucceededEvent;
}

public static class Bonjour
{
	public static string GetIDFA() { return "IDFA-0001"; }
}

/// <summary>The clipboard: keeps the text and answers CopyCallBack to the scene's behaviours.</summary>
public static class iOSPlugins
{
	internal static string clipboard;

	public static void ExportString(string text)
	{
		clipboard = text;
		Player.Write("copied " + text);
		foreach (MonoBehaviour b in Player.Behaviours().ToList())
			if (b.live) b.Send("CopyCallBack", text);
	}
}
