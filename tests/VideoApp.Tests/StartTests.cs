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
	}
}
