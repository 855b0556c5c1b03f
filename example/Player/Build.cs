// The host's part: helpers the scene builders use to lay out a scene's objects by path, as the
// Unity editor's scene files would.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace VideoAppPlayer
{
	static class Build
	{
		static readonly Dictionary<string, GameObject> made = new Dictionary<string, GameObject>();

		/// <summary>Starts a new scene's object table.</summary>
		public static void Begin() { made.Clear(); }

		/// <summary>The object at "A/B/C", made with its missing parents when not there yet.</summary>
		public static GameObject Go(string path)
		{
			if (made.TryGetValue(path, out GameObject go)) return go;
			int slash = path.LastIndexOf('/');
			go = new GameObject(path.Substring(slash + 1));
			if (slash >= 0) go.transform.parent = Go(path.Substring(0, slash)).transform;
			made[path] = go;
			return go;
		}

		/// <summary>The object's component of type T, added when it has none.</summary>
		public static T Add<T>(string path) where T : Component, new()
		{
			GameObject go = Go(path);
			return go.GetComponent<T>() ?? go.AddComponent<T>();
		}

		/// <summary>A label with its starting text.</summary>
		public static UILabel Label(string path, string text = "")
		{
			UILabel label = Add<UILabel>(path);
			label.text = text;
			return label;
		}

		/// <summary>A button whose onClick runs the handlers, showing the sprite name.</summary>
		public static UIButton Button(string path, string sprite, params EventDelegate.Callback[] handlers)
		{
			UIButton button = Add<UIButton>(path);
			button.normalSprite = sprite;
			foreach (EventDelegate.Callback h in handlers) EventDelegate.Add(button.onClick, h);
			return button;
		}

		public static UIInput Input(string path) { return Add<UIInput>(path); }

		public static UISprite Sprite(string path, string sprite)
		{
			UISprite s = Add<UISprite>(path);
			s.spriteName = sprite;
			return s;
		}

		/// <summary>A blank placeholder picture.</summary>
		public static Texture2D Blank(string name, int width = 64, int height = 64)
		{
			Texture2D t = new Texture2D(width, height, TextureFormat.RGB24, false);
			t.name = name;
			return t;
		}

		/// <summary>The scene's UICamera, which gates input by layer.</summary>
		public static UICamera Camera(string path) { return Add<UICamera>(path); }

		/// <summary>A message box on layer 8, the only layer the input gates let through while it is open.</summary>
		public static GameObject MessageBox(string path)
		{
			GameObject box = Go(path);
			foreach (GameObject go in new[] { box, Go(path + "/Label"), Go(path + "/BtnOk") }) go.layer = 8;
			Add<UILabel>(path + "/Label");
			box.SetActive(false);
			return box;
		}

		/// <summary>The scene's input gate at "UI Root/Camera", with a loading cover and a message box at the path given.</summary>
		public static UICamera Overlay(string at, out GameObject loading, out GameObject box, out UILabel message, EventDelegate.Callback ok)
		{
			loading = Sprite(at + "/Loading", "loading").gameObject;
			box = MessageBox(at + "/MessageBox");
			message = Label(at + "/MessageBox/Label");
			Button(at + "/MessageBox/BtnOk", "btn_ok", ok);
			return Camera("UI Root/Camera");
		}

		public static GameObject Off(string path)
		{
			GameObject go = Go(path);
			go.SetActive(false);
			return go;
		}
	}
}
