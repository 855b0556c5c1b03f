// The host's part: a builder for each scene, registered under the name Application.LoadLevel uses.
// Scenes are not written as files here; each builder makes the objects and wiring its scripts use.
using System;
using UnityEngine;

namespace VideoAppPlayer
{
	public static partial class Scenes
	{
		public static void Register()
		{
			Add("Start", BuildStart);
			Add("Empty", () => { });
			Add("PhotoShare", () => { });
			RegisterMember();
			RegisterMedia();
			RegisterPhoto();
		}

		static void Add(string name, Action build)
		{
			Player.Register(name, () => { Build.Begin(); build(); });
		}

		static void BuildStart()
		{
			StartMain main = Build.Add<StartMain>("UI Root/StartMain");
			main.MessageBox = Build.Go("UI Root/MessageBox");
			main.MessageBoxContent = Build.Label("UI Root/MessageBox/Label");
			Build.Button("UI Root/MessageBox/BtnUpdate", "btn_update", main.UpdateBtn);
			Build.Off("UI Root/MessageBox");
		}
	}
}
