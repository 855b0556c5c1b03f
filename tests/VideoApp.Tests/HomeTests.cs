/*
 * Checks Home right after start-up: the news carousel, the sign-up form's filtering and
 * validation, a sign-up with a taken phone, and login success and failure. It also checks that
 * input is held back until the news arrives and while a message box is open. Tests that need an
 * unused account make one with NewPhone, and those that need an existing member use LogIn.
 */
using System;
using UnityEngine;
using Xunit;

namespace VideoApp.Tests
{
	public class HomeTests : App
	{
		/// <summary>
		/// "s1" plus the first 8 hex digits of a new GUID gives a 10-character account such as
		/// s13f2a9c1b. The "s1" prefix makes sure it holds both a letter and a digit, and the
		/// length falls within the 6 to 11 that the sign-up messages ask for.
		/// </summary>
		static string NewPhone() { return "s1" + Guid.NewGuid().ToString("N").Substring(0, 8); }

		[Fact]
		public void NewsCarouselAdvancesAndOpensAnItem()
		{
			Has("Grid/2000000012/Title: label \"粉丝见面会\"");
			Has("Points/1: sprite redPoint");
			// The dots step every 3 seconds: dot 2 after 3 s, dot 6 after 15 s in all, and back to
			// dot 1 after 18 s.
			Player.Wait(3f);
			Has("Points/2: sprite redPoint");
			HasNot("Points/1: sprite redPoint");
			Player.Wait(12f);
			Has("Points/6: sprite redPoint");
			Player.Wait(3f);
			Has("Points/1: sprite redPoint");
			Player.Click("2000000012");
			Has("News/Title: label \"李明粉丝见面会\"");
			Has("News/Location: label \"地點:上海\"");
		}

		[Fact]
		public void SignUpStripsSymbolsAndShowsTheActivationNotice()
		{
			string phone = NewPhone();
			// Insert(3, "_ -") puts an underscore, a space and a hyphen after the third character,
			// and the field is expected to show the phone without them.
			Player.Type("SignUp/Phone", phone.Insert(3, "_ -"));
			Has("SignUp/Phone: input \"" + phone + "\"");
			Player.Type("SignUp/Password", "pa ss!12");
			Has("SignUp/Password: input \"pass12\"");
			Player.Type("SignUp/SecondPwd", "pass12");
			Player.Type("SignUp/Name", "Li.");
			Player.Click("SignUp/BtnSign");
			Has("Member/Activate: sprite activate_notice");
			HasNot("SignUp/BtnSign");
		}

		/// <summary>
		/// abcdefg and 1234567 fall inside the lengths that their messages name, yet they are still
		/// refused, being only letters or only digits.
		/// </summary>
		[Theory]
		[InlineData("", "", "", "", "请输入帐号")]
		[InlineData("ab12", "", "", "", "请输入6~11码英数组合帐号")]
		[InlineData("abcdefg", "", "", "", "请输入6~11码英数组合帐号")]
		[InlineData("abc123", "", "", "", "请输入密码")]
		[InlineData("abc123", "ab12", "", "", "请输入6~14码英数组合密码")]
		[InlineData("abc123", "1234567", "", "", "请输入6~14码英数组合密码")]
		[InlineData("abc123", "abc123", "", "", "请输入确认密码")]
		[InlineData("abc123", "abc123", "abc124", "", "确认密码有误 请重新输入")]
		[InlineData("abc123", "abc123", "abc123", "", "请输入昵称")]
		public void SignUpRefusesABadField(string phone, string password, string second, string name, string message)
		{
			SignUp(phone, password, second, name);
			Has("MessageBox/Label: label \"" + message + "\"");
			HasNot("Activate");
		}

		[Fact]
		public void SignUpWithATakenPhoneIsRefused()
		{
			string phone = LogIn();
			Player.Load("Home");
			SignUp(phone, phone, phone, "Li");
			Has("MessageBox/Label: label \"帐号已被注册\"");
			HasNot("Activate");
		}

		[Fact]
		public void LogInWelcomesANewMember()
		{
			string phone = NewPhone();
			SignUp(phone, "pass12", "pass12", "Li");
			Player.Click("Activate/BtnGoLogin");
			Player.Type("Login/Phone", phone);
			Player.Type("Login/Password", "pass12");
			Player.Click("Login/BtnLogin");
			Has("MessageBox/Label: label \"登入成功\"");
			Has("Login/Phone: input \"\"");
		}

		[Fact]
		public void LogInWithAWrongPasswordOrAnEmptyFieldFails()
		{
			string phone = LogIn();
			Player.Type("Login/Phone", phone);
			Player.Type("Login/Password", "wrong1");
			Player.Click("Login/BtnLogin");
			Has("MessageBox/Label: label \"登入失败\"");
			Player.Click("MessageBox/BtnOk");
			Player.Type("Login/Password", "");
			Player.Click("Login/BtnLogin");
			Has("MessageBox/Label: label \"資料為空\"");
			Has("Login/Phone: input \"" + phone + "\"");
		}

		[Fact]
		public void InputWaitsForTheNewsAndThenForTheMessageBox()
		{
			Application.LoadLevel("Home");
			Player.Frame();
			// After a single frame the news has not arrived, so Click reports false and the Login
			// panel stays closed; the same refusal holds later while the message box is open.
			Assert.False(Player.Click("SignUp/BtnGoLogin"));
			HasNot("Login/BtnLogin");
			Player.Click("SignUp/BtnSign");
			Has("请输入帐号");
			Assert.False(Player.Click("SignUp/BtnGoLogin"));
			Assert.True(Player.Click("MessageBox/BtnOk"));
			HasNot("请输入帐号");
			Assert.True(Player.Click("SignUp/BtnGoLogin"));
			Has("Login/BtnLogin");
		}
	}
}
