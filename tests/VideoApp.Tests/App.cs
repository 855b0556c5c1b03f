using System;
using System.IO;
using System.Net;
using System.Net.Http;
using Microsoft.AspNetCore.Builder;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VideoApp.Tests
{
	/// <summary>
	/// Each test runs the app's scenes in the player, as the host joins them, against the web
	/// service stand-in in this process; the app's requests reach it through the default proxy.
	/// </summary>
	public abstract class App
	{
		static WebApplication api;
		static string address;

		static App()
		{
			StartService("http://127.0.0.1:0");
			address = VideoApi.ApiServer.Address(api);
			HttpClient.DefaultProxy = new WebProxy(address);
			VideoAppPlayer.Scenes.Register();
		}

		/// <summary>Each test starts the app as a user does: the version check, then Home.</summary>
		protected App()
		{
			Player.Reset();
			Application.persistentDataPath = Directory.CreateTempSubdirectory("videoapp").FullName;
			Player.Load("Start");
			Player.Wait(1.1f);
		}

		protected static void StartService(string url) { api = VideoApi.ApiServer.Start(url); }

		protected static void StopService() { api.StopAsync().GetAwaiter().GetResult(); }

		protected static string Address { get { return address; } }

		static int members;

		/// <summary>Fills Home's sign-up fields and presses sign up.</summary>
		protected static void SignUp(string phone, string password, string second, string name)
		{
			Player.Type("SignUp/Phone", phone);
			Player.Type("SignUp/Password", password);
			Player.Type("SignUp/SecondPwd", second);
			Player.Type("SignUp/Name", name);
			Player.Click("SignUp/BtnSign");
		}

		/// <summary>Signs a new member up and logs in on Home, as a user does; returns the phone.</summary>
		protected static string LogIn()
		{
			string phone = "member" + ++members;
			SignUp(phone, phone, phone, "Li");
			Player.Click("Activate/BtnGoLogin");
			Player.Type("Login/Phone", phone);
			Player.Type("Login/Password", phone);
			Player.Click("Login/BtnLogin");
			Player.Click("MessageBox/BtnOk");
			Assert.True(PlayerPrefs.GetString("mid") != "", string.Join("\n", Player.log) + Player.Show());
			return phone;
		}

		protected static string Screen { get { return Player.Show(); } }

		protected static void Has(string text) { Assert.Contains(text, Player.Show()); }

		protected static void HasNot(string text) { Assert.DoesNotContain(text, Player.Show()); }

		protected static void Logged(string text) { Assert.Contains(Player.log, line => line.Contains(text)); }
	}
}
