// The host's part: starts at scene Start on the platform named by the first argument (Android by
// default, or IPhonePlayer) and reads typed commands, one a line:
// load SCENE, click PATH, type PATH TEXT, drag PATH X1 X2, gui CAPTION, wait SECONDS, show, quit.
using System;
using System.Globalization;
using System.IO;
using UnityEngine;

namespace VideoAppPlayer
{
	static class Program
	{
		static void Main(string[] args)
		{
			if (args.Length > 0) Application.platform = Enum.Parse<RuntimePlatform>(args[0]);
			Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "videoapp-player");
			Directory.CreateDirectory(Application.persistentDataPath);
			Scenes.Register();
			UnityEngine.Player.Load("Start");
			string line;
			while ((line = Console.ReadLine()) != null)
			{
				line = line.Trim();
				int space = line.IndexOf(' ');
				string command = space < 0 ? line : line.Substring(0, space);
				string rest = space < 0 ? "" : line.Substring(space + 1).Trim();
				Console.WriteLine("> " + line);
				switch (command)
				{
					case "load": UnityEngine.Player.Load(rest); break;
					case "click": UnityEngine.Player.Click(rest); break;
					case "type":
						int gap = rest.IndexOf(' ');
						UnityEngine.Player.Type(gap < 0 ? rest : rest.Substring(0, gap), gap < 0 ? "" : rest.Substring(gap + 1));
						break;
					case "drag":
						string[] words = rest.Split(' ');
						int n = words.Length;
						UnityEngine.Player.Drag(string.Join(" ", words, 0, n - 2), Number(words[n - 2]), Number(words[n - 1]));
						break;
					case "gui": UnityEngine.Player.Gui(rest); break;
					case "wait": UnityEngine.Player.Wait(Number(rest)); break;
					case "show": Console.Write(UnityEngine.Player.Show()); break;
					case "quit": return;
					case "": break;
					default: Console.WriteLine("unknown command " + command); break;
				}
			}
		}

		static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }
	}
}
