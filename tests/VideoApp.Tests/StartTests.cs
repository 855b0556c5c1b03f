/*
 * Checks the Start scene's version check. An up-to-date app moves to Home between 0.5 and 1.1
 * seconds. On an iPhone platform it shows an update message whose button opens a store link before
 * quitting. With the service stopped it offers a retry that reaches Home once the service is back.
 */
using UnityEngine;
using Xunit;

namespace VideoApp.Tests
{
	public class StartTests : App
	{
		[Fact]
		public void UpToDateAppOpensHomeAfterOneSecond()
		{
			Player.Reset();
			Player.Load("Start");
			Player.Wait(0.5f);
			Assert.Equal("Start", Player.scene);
			Player.Wait(0.6f);
			Assert.Equal("Home", Player.scene);
		}

		[Fact]
		public void OlderAppShowsMessageAndUpdateOpensStoreThenQuits()
		{
			Player.Reset();
			Application.platform = RuntimePlatform.IPhonePlayer;
			Player.Load("Start");
			Player.Wait(1.1f);
			Assert.Equal("Start", Player.scene);
			Has("发现新版本 1.2");
			Player.Click("MessageBox/BtnUpdate");
			int open = Player.log.IndexOf("OpenURL https://apps.example/videoapp/ios");
			Assert.True(open >= 0 && open < Player.log.IndexOf("Quit"), string.Join("\n", Player.log));
		}

		[Fact]
		public void NetworkErrorShowsMessageAndRetryOpensHome()
		{
			Player.Reset();
			// Restarting at the same Address keeps the proxy that App set pointing at the service.
			StopService();
			try
			{
				Player.Load("Start");
				Has("网路不稳，请检查连线!");
			}
			finally
			{
				StartService(Address);
			}
			Player.Click("MessageBox/BtnUpdate");
			HasNot("网路不稳");
			Assert.DoesNotContain("Quit", Player.log);
			Player.Wait(1.1f);
			Assert.Equal("Home", Player.scene);
		}
	}
}
