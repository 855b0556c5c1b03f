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

		protected App()
		{
			Player.Reset();
			Application.persistentDataPath = Directory.CreateTempSubdirectory("videoapp").FullName;
		}

		protected static void StartService(string url) { api = VideoApi.ApiServer.Start(url); }

		protected static void StopService() { api.StopAsync().GetAwaiter().GetResult(); }

		protected static string Address { get { return address; } }

		protected static string Screen { get { return Player.Show(); } }

		protected static void Has(string text) { Assert.Contains(text, Player.Show()); }

		protected static void HasNot(string text) { Assert.DoesNotContain(text, Player.Show()); }

		protected static void Logged(string text) { Assert.Contains(Player.log, line => line.Contains(text)); }
	}
}
