// Stand-in for the rest of the Unity engine that the scripts use (Application, Screen,
// PlayerPrefs, Debug, maths types, textures, camera, renderers, GUI, the phone calls), which can't
// be had here. The screen is a fixed blank picture; phone calls are logged.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
	public enum RuntimePlatform { IPhonePlayer, Android }

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.Android;
		/// <summary>
		/// This is the system's temporary folder, rather than a folder of the app's own as on a
		/// device.
		/// </summary>
		public static string persistentDataPath = Path.GetTempPath();

		public static void LoadLevel(string name) { Player.pendingScene = name; }
		public static void OpenURL(string url) { Player.Write("OpenURL " + url); }
		public static void Quit() { Player.Write("Quit"); }
	}

	public static class Screen
	{
		/// <summary>
		/// These sizes are fixed whatever the window, where Unity reports the current screen's
		/// pixels.
		/// </summary>
		public static int width { get { return 640; } }
		public static int height { get { return 1136; } }
	}

	public static class SystemInfo
	{
		public static string deviceUniqueIdentifier { get { return "device-0001"; } }
	}

	public static class Debug
	{
		public static void Log(object message) { Player.Write(message == null ? "Null" : message.ToString()); }
	}

	public static class PlayerPrefs
	{
		public static string GetString(string key) { return Player.prefs.TryGetValue(key, out string v) ? v : ""; }
		public static void SetString(string key, string value) { Player.prefs[key] = value; }
		public static int GetInt(string key) { return int.TryParse(GetString(key), out int v) ? v : 0; }
		public static void SetInt(string key, int value) { SetString(key, value.ToString()); }
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 one { get { return new Vector2(1, 1); } }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
		public override string ToString() { return "(" + x.ToString("F1") + ", " + y.ToString("F1") + ")"; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	}

	public struct Vector4
	{
		public float x, y, z, w;
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public struct Color
	{
		public static Color black { get { return new Color(); } }
	}

	public struct LayerMask
	{
		public int value;
		public static implicit operator LayerMask(int value) { return new LayerMask { value = value }; }
	}

	public enum TextureFormat { RGB24 }

	public class Texture : Object
	{
		public int width { get; internal set; }
		public int height { get; internal set; }
	}

	public class Texture2D : Texture
	{
		byte[] pixels;
		byte[] encoded;

		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			this.width = width; this.height = height; name = "blank";
		}

		/// <summary>Reads the blank stand-in screen: every pixel white.</summary>
		public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps = false)
		{
			pixels = new byte[width * height * 3];
			Array.Fill(pixels, (byte)255);
			encoded = null;
		}

		public void Apply() { }

		/// <summary>Keeps the picture's bytes; a PNG's size is read from its header.</summary>
		internal bool LoadImage(byte[] data)
		{
			// Data that is not a PNG leaves the size as it was and still gives true, whereas Unity
			// also decodes JPEG and returns false on data it can't read.
			encoded = data;
			pixels = null;
			if (data.Length > 24 && data[1] == 'P' && data[2] == 'N' && data[3] == 'G')
			{
				width = (data[16] << 24) | (data[17] << 16) | (data[18] << 8) | data[19];
				height = (data[20] << 24) | (data[21] << 16) | (data[22] << 8) | data[23];
			}
			return true;
		}

		/// <summary>
		/// Loaded bytes come back as they were, whatever their format, where Unity encodes the
		/// texture's current pixels; without ReadPixels or LoadImage the rows come out black.
		/// </summary>
		public byte[] EncodeToPNG()
		{
			if (encoded != null) return encoded;
			MemoryStream raw = new MemoryStream();
			for (int y = 0; y < height; y++)
			{
				raw.WriteByte(0);
				if (pixels == null) raw.Write(new byte[width * 3]);
				else raw.Write(pixels, y * width * 3, width * 3);
			}
			MemoryStream idat = new MemoryStream();
			using (ZLibStream z = new ZLibStream(idat, CompressionLevel.Fastest, true)) raw.WriteTo(z);
			MemoryStream png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
			byte[] header = new byte[13];
			BigEndian(header, 0, width);
			BigEndian(header, 4, height);
			header[8] = 8;
			header[9] = 2;
			Chunk(png, "IHDR", header);
			Chunk(png, "IDAT", idat.ToArray());
			Chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}

		static void BigEndian(byte[] b, int at, int v)
		{
			b[at] = (byte)(v >> 24); b[at + 1] = (byte)(v >> 16); b[at + 2] = (byte)(v >> 8); b[at + 3] = (byte)v;
		}

		static void Chunk(Stream s, string type, byte[] data)
		{
			byte[] b = new byte[12 + data.Length];
			BigEndian(b, 0, data.Length);
			for (int i = 0; i < 4; i++) b[4 + i] = (byte)type[i];
			Array.Copy(data, 0, b, 8, data.Length);
			uint crc = 0xFFFFFFFF;
			for (int i = 4; i < 8 + data.Length; i++)
			{
				crc ^= b[i];
				for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
			}
			BigEndian(b, 8 + data.Length, (int)~crc);
			s.Write(b);
		}
	}

	public class Sprite : Object { }

	public class Material : Object
	{
		public Texture mainTexture;
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class MeshRenderer : Renderer { }

	public class BoxCollider : Component
	{
		public bool enabled = true;
	}

	public class AudioSource : Behaviour
	{
		public void Play() { Player.Write("AudioSource.Play " + name); }
	}

	public struct WebCamDevice
	{
		public string name;
		public bool isFrontFacing;
	}

	/// <summary>A camera picture: a blank texture that plays and stops.</summary>
	public class WebCamTexture : Texture
	{
		public string deviceName;

		public WebCamTexture(string deviceName, int width, int height, int fps)
		{
			this.deviceName = deviceName; this.width = width; this.height = height; name = "camera";
		}

		/// <summary>
		/// This is always the same two cameras, where Unity lists the device's own.
		/// </summary>
		public static WebCamDevice[] devices
		{
			get { return new[] { new WebCamDevice { name = "Back Camera" }, new WebCamDevice { name = "Front Camera", isFrontFacing = true } }; }
		}

		public void Play() { Player.Write("camera " + deviceName + " on"); }
		public void Stop() { Player.Write("camera " + deviceName + " off"); }
	}

	public static class GUI
	{
		/// <summary>True in the OnGUI where the player presses the button with this caption.</summary>
		public static bool Button(Rect position, string text)
		{
			if (Player.pendingGui != text) return false;
			Player.pendingGui = null;
			return true;
		}
	}

	public enum iPhoneMovieControlMode { Full }

	public static class iPhoneUtils
	{
		public static void PlayMovieURL(string path, Color bgColor, iPhoneMovieControlMode controlMode) { Player.Write("PlayMovieURL " + path); }
	}

	public class AndroidJavaObject
	{
		protected readonly string className;

		public AndroidJavaObject(string className) { this.className = className; }

		/// <summary>
		/// Only logs the call with each argument's ToString; no Java code runs, so nothing comes
		/// back.
		/// </summary>
		public void Call(string methodName, params object[] args)
		{
			Player.Write(className + "." + methodName + "(" + string.Join(", ", args) + ")");
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }

		public T GetStatic<T>(string fieldName) where T : AndroidJavaObject
		{
			return (T)new AndroidJavaObject(className + "." + fieldName);
		}
	}
}
