/*
 * Holds one short scenario class each for the Member, Square, Charity, FeedBack and Friend scenes,
 * all checking the screen dump after clicks and typing. Each class derives from App, so it also
 * starts on Home with an empty data folder. Only MemberTests logs in.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

namespace VideoApp.Tests
{
	public class MemberTests : App
	{
		[Fact]
		public void EditSavesNicknameAndSex()
		{
			LogIn();
			Player.Load("Member");
			Player.Type("Info/Name", "Wei");
			// Typing 女 into Sex is expected to store "0" under msex, while the nickname is stored
			// as typed.
			Player.Type("Info/Sex", "女");
			Player.Click("Info/BtnSave");
			Has("MessageBox/Label: label \"保存成功\"");
			Assert.Equal("Wei", PlayerPrefs.GetString("mnick"));
			Assert.Equal("0", PlayerPrefs.GetString("msex"));
		}
	}

	public class SquareTests : App
	{
		[Fact]
		public void ThreeRankingsBadgeOnlyTheFirstLeftItem()
		{
			Player.Load("Square");
			Has("LeftGrid/M07/Top: sprite top1_nLab");
			Has("RightGrid/M06:");
			// Only one /Top: line may be on screen for each ranking: the badge of the first left
			// item, such as M07 with top1_nLab on the first tab.
			Assert.Single(Regex.Matches(Screen, "/Top:"));
			Player.Click("Tabs/2");
			Has("LeftGrid/M06/Top: sprite top1_pLab");
			Has("RightGrid/M02:");
			Assert.Single(Regex.Matches(Screen, "/Top:"));
			Player.Click("Tabs/3");
			Has("LeftGrid/M03/Top: sprite top1_rLab");
			Has("RightGrid/M06:");
			HasNot("M07");
			Assert.Single(Regex.Matches(Screen, "/Top:"));
		}
	}

	public class CharityTests : App
	{
		[Fact]
		public void NoticesOpenTheirDetailAndTheIntroTabReturns()
		{
			Player.Load("Charity");
			Has("Intro: sprite don_intro");
			Player.Click("Tabs/BtnAct");
			Has("Grid/D04/Info: label \"明星义卖。\"");
			HasNot("Grid/D05");
			HasNot("Intro: sprite");
			Player.Click("Grid/D02");
			// The doubled backslashes put a literal \n in the expected text, which is how the
			// screen dump shows line breaks inside a label.
			Has("DonationInfo/Title: label \"爱心午餐\\n\\n午餐计划\"");
			Has("DonationInfo/Content: label \"每份三元。\"");
			Has("DonationInfo/Pic: texture D02.png");
			HasNot("Grid/D01");
			Player.Click("Tabs/BtnIntro");
			Has("Intro: sprite don_intro");
			HasNot("DonationInfo");
		}
	}

	public class FeedBackTests : App
	{
		[Fact]
		public void PostThenClear()
		{
			Player.Load("FeedBack");
			Player.Type("FeedBack/Title", "建议");
			Player.Type("FeedBack/Content", "多些电影");
			Player.Click("FeedBack/BtnPost");
			Has("MessageBox/Label: label \"发布成功\"");
			// The title is cleared as soon as the post succeeds, before the message box is
			// dismissed.
			Has("FeedBack/Title: input \"\"");
			Player.Click("MessageBox/BtnOk");
			Player.Type("FeedBack/Title", "again");
			Player.Type("FeedBack/Content", "more");
			Player.Click("FeedBack/BtnClear");
			Has("FeedBack/Title: input \"\"");
			Has("FeedBack/Content: input \"\"");
		}

		[Fact]
		public void EmptyTitleOrContentIsRefused()
		{
			Player.Load("FeedBack");
			Player.Type("FeedBack/Content", "多些电影");
			Player.Click("FeedBack/BtnPost");
			Has("MessageBox/Label: label \"请输入标题\"");
			Player.Click("MessageBox/BtnOk");
			Player.Type("FeedBack/Title", "建议");
			Player.Type("FeedBack/Content", "");
			Player.Click("FeedBack/BtnPost");
			Has("MessageBox/Label: label \"请输入内容\"");
			// The title typed after the first refusal survives the second refusal, which is for
			// empty content.
			Has("FeedBack/Title: input \"建议\"");
		}
	}

	public class FriendTests : App
	{
		[Fact]
		public void TabsSwitchListsAndTheMainPageReturns()
		{
			Player.Load("Friend");
			Has("Friend/HotVideo: sprite friend_hVideo");
			Player.Click("Friend/3");
			Has("Friend/3: button btn_fansP");
			// The newline pins tab 1 to btn_hVideo, its unselected sprite, once tab 3 is chosen.
			Has("Friend/1: button btn_hVideo" + System.Environment.NewLine);
			Has("Friend/Fans: sprite friend_fans");
			HasNot("HotVideo");
			Player.Click("Friend/2");
			Has("Friend/Attention: sprite friend_attent");
			HasNot("Friend/Fans");
			Player.Click("Friend/BtnMain");
			Has("Main: sprite friend_main");
			HasNot("Friend/Attention");
			Player.Click("Main/BtnBackFriend");
			Has("Friend/Attention: sprite friend_attent");
			Player.Click("BtnBack");
			Assert.Equal("Home", Player.scene);
		}
	}
}
