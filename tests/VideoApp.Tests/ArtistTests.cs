/*
 * Drives the Artist list and the Artist_2 page through Player and checks the dumped screen text.
 * It covers the region and category filters, favouriting from either scene with and without a
 * login, the introduction and news tabs, and the 360 figure. Each test begins where App's
 * constructor leaves the player and loads Artist itself. The favourite tests first sign in a new
 * member with LogIn.
 */
using System;
using UnityEngine;
using Xunit;

namespace VideoApp.Tests
{
	public class ArtistTests : App
	{
		/// <summary>
		/// Opens an artist page by loading the list and clicking the artist's grid item, which
		/// leads to Artist_2; for example, OpenArtist("A02") clicks A02.
		/// </summary>
		static void OpenArtist(string amid)
		{
			Player.Load("Artist");
			Player.Click(amid);
		}

		/// <summary>
		/// The trailing newline pins the whole sprite name: Button("A01/love", "btn_tvfav") looks
		/// for "A01/love: button btn_tvfav" followed by a line end, so a line that ends in
		/// btn_tvfavP does not satisfy it.
		/// </summary>
		static void Button(string path, string sprite) { Has(path + ": button " + sprite + Environment.NewLine); }

		[Fact]
		public void ListFiltersByRegionAndCategoryAndOpensAnArtist()
		{
			Player.Load("Artist");
			Has("Grid/A01/Name: label \"李明\"");
			Has("Grid/A02/Name: label \"王刚\"");
			Player.Click("Region/Tw");
			Button("Region/Tw", "kind_tw1");
			Button("Region/China", "kind_china2");
			Has("Grid/A05/Name: label \"林志成\"");
			HasNot("Grid/A01");
			Player.Click("Kind/Woman");
			Button("Kind/Woman", "kind_woman2");
			Button("Kind/Man", "kind_man1");
			Has("Grid/A06/Name: label \"周美玲\"");
			HasNot("Grid/A05");
			Player.Click("A06");
			Assert.Equal("Artist_2", Player.scene);
			Has("ArtistInfo/Name: label \"本名：周美玲\"");
		}

		[Fact]
		public void FavouriteFromTheListIsKeptThenCancelled()
		{
			LogIn();
			Player.Load("Artist");
			Player.Click("A01/love");
			Has("MessageBox/Label: label \"加入成功\"");
			Button("A01/love", "btn_tvfavP");
			// Reloading the scene checks that the favourite state comes back on a fresh list, not
			// only on the button that was clicked.
			Player.Load("Artist");
			Button("A01/love", "btn_tvfavP");
			Player.Click("A01/love");
			Has("MessageBox/Label: label \"取消成功\"");
			Button("A01/love", "btn_tvfav");
		}

		[Fact]
		public void FavouriteFromTheArtistPageIsKeptThenCancelled()
		{
			LogIn();
			OpenArtist("A02");
			Player.Click("UI Root/love");
			Has("MessageBox/Label: label \"加入成功\"");
			Button("UI Root/love", "btn_tvfavP");
			Player.Load("Artist_2");
			Button("UI Root/love", "btn_tvfavP");
			Player.Click("UI Root/love");
			Has("MessageBox/Label: label \"取消成功\"");
			Button("UI Root/love", "btn_tvfav");
		}

		[Fact]
		public void FavouriteAsksForALoginAndSendsNothing()
		{
			Player.Load("Artist");
			Player.Click("A01/love");
			Has("MessageBox/Label: label \"請先登入會員\"");
			// No UI Root/Loading object appears, and the test takes this as a sign that nothing
			// was sent.
			HasNot("UI Root/Loading");
			Button("A01/love", "btn_tvfav");
			Player.Click("MessageBox/BtnOk");
			Player.Click("A01");
			Player.Click("UI Root/love");
			Has("MessageBox/Label: label \"請先登入會員\"");
			HasNot("UI Root/Loading");
		}

		[Fact]
		public void ArtistPageSwitchesBetweenIntroductionAndNews()
		{
			OpenArtist("A01");
			Has("ArtistInfo/Info: label \"艺人介绍：内地男演员。\"");
			Player.Click("Tabs/BtnNews");
			Has("Grid/E011/Info: label \"《江湖夜雨》首映礼");
			Has("Grid/E012/Info: label \"粉丝见面会");
			HasNot("ArtistInfo/Name");
			Button("Tabs/BtnNews", "kind_news1");
			Player.Click("Tabs/BtnIntroduce");
			Has("ArtistInfo/Name: label \"本名：李明\"");
			HasNot("UI Root/Loading");
			HasNot("Grid/E011");
			Button("Tabs/BtnIntroduce", "kind_introduce1");
		}

		[Fact]
		public void ArtistWithoutNewsSaysSoAndReturnsToTheIntroduction()
		{
			OpenArtist("A02");
			Player.Click("Tabs/BtnNews");
			Has("MessageBox/Label: label \"此艺人暂时无动态，谢谢关注！\"");
			HasNot("ArtistInfo/Name");
			Player.Click("MessageBox/BtnOk");
			Has("ArtistInfo/Name: label \"本名：王刚\"");
			Button("Tabs/BtnIntroduce", "kind_introduce1");
			Button("Tabs/BtnNews", "kind_news2");
		}

		[Fact]
		public void FigureSpinsOnlyWhileThe360ButtonIsHeld()
		{
			OpenArtist("A01");
			Player.Drag("ArtistInfo/Btn360", 100, 200);
			Has("People360: sprite modole1_11" + Environment.NewLine);
			// The same 100,200 drag on People360 leaves sprite modole1_11 in place, so only drags
			// on Btn360 turn the figure; the 200,80 drag on Btn360 then moves it to modole1_39.
			Player.Drag("ArtistInfo/People360", 100, 200);
			Has("People360: sprite modole1_11" + Environment.NewLine);
			Player.Drag("ArtistInfo/Btn360", 200, 80);
			Has("People360: sprite modole1_39" + Environment.NewLine);
		}
	}
}
