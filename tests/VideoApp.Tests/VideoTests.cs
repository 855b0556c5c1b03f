/*
 * Exercises the Video scene: listing by kind; the detail tabs for introduction, stills and
 * reviews; play, share and copy; favourites with and without a login; and the messages for videos
 * that lack stills or reviews. Open reaches a detail page, and Movie needs no kind click because
 * the list starts on it; for example, Open("Tv", "V22") clicks Kind/Tv and then V22.
 */
using UnityEngine;
using Xunit;

namespace VideoApp.Tests
{
	public class VideoTests : App
	{
		static void Open(string kind, string vid)
		{
			Player.Load("Video");
			if (kind != "Movie") Player.Click("Kind/" + kind);
			Player.Click(vid);
		}

		[Fact]
		public void VideosListByKindOpenDetailsAndStillsThenBackToList()
		{
			Player.Load("Video");
			Has("Grid/V11/Info: label \"江湖夜雨");
			Player.Click("V11");
			Player.Click("KindBarMovie/Artists");
			// Asserting Click's result requires that the back button was found and the click was
			// taken.
			Assert.True(Player.Click("Video2/BtnBack"));
			Player.Click("Kind/Tv");
			HasNot("Grid/V11");
			Player.Click("V21");
			Has("Info/Title: label \"春风十里\"");
			Has("Info/Intro: label \"介绍：\\n都市爱情剧。\"");
			Player.Click("KindBarTv/2");
			Has("Trivia/Caption: label \"初见\"");
			Has("Scroll View(Pic)/Grid/4: texture V21_s4.png");
			Player.Click("Video2/BtnBack");
			HasNot("Video2/");
			Has("Grid/V22/Info: label \"台北故事");
			Player.Click("V22");
			Has("KindBarTv/1: button tv_introP");
			// The newline after tv_Sidelights rules out its selected form, so a newly opened video
			// starts on the introduction tab.
			Has("KindBarTv/2: button tv_Sidelights\n");
		}

		[Fact]
		public void VideoFavouriteFromTheList()
		{
			LogIn();
			Player.Load("Video");
			Player.Click("V12/love");
			Has("MessageBox/Label: label \"加入成功\"");
			Has("Grid/V12/love: button btn_tvfavP");
		}

		[Fact]
		public void VideoPlaysSharesAndCopiesItsLink()
		{
			Open("Movie", "V12");
			Player.Click("Video2/BtnBack");
			Player.Click("V11");
			Player.Click("Info/Play");
			// Single requires the play URL to be logged exactly once, even though V12 was opened
			// and left before V11.
			Assert.Single(Player.log, line => line.Contains("PlayMovieURL http://www.videoapp.example/media/V11.mp4"));
			Player.Click("KindBarMovie/Trivia");
			Player.Click("Share/sina");
			Logged("share to SINA: 江湖夜雨 http://www.videoapp.example/share/V11");
			Has("MessageBox/Label: label \"成功分享!\"");
			Player.Click("MessageBox/BtnOk");
			Player.Click("Share/Copy");
			Logged("copied http://www.videoapp.example/share/V11");
			Has("MessageBox/Label: label \"复制完毕！火速分享吧～\"");
		}

		[Fact]
		public void VideoWithoutStillsGivesMessageAndReturnsToDetails()
		{
			Open("Movie", "V13");
			// V13 has no stills, so Trivia shows a message, and dismissing it leaves the details
			// on screen.
			Player.Click("KindBarMovie/Trivia");
			Has("MessageBox/Label: label \"该剧照正在火速空运过来...\"");
			Player.Click("MessageBox/BtnOk");
			HasNot("MessageBox");
			HasNot("Movie/Trivia/");
			Has("Info/Title: label \"Hero\"");
			Has("KindBarMovie/Trivia: button Video2Kind22");
		}

		[Fact]
		public void VideoWithoutReviewsGivesMessageAndHidesReviews()
		{
			Open("Tv", "V22");
			Player.Click("KindBarTv/3");
			Has("MessageBox/Label: label \"该影评正在火速空运过来....\"");
			Player.Click("MessageBox/BtnOk");
			HasNot("MessageBox");
			Has("Info/Title: label \"台北故事\"");
			Has("KindBarTv/1: button tv_introP");
			Assert.Null(GameObject.Find("Video2/Movie/Appraise"));
		}

		[Fact]
		public void PublisherAndProducerOnSeparateLinesInListAndDetails()
		{
			// Each \\n is a literal backslash and n, which is how the screen dump shows line
			// breaks in a label, so the two companies must sit on separate lines.
			const string lines = "出品公司:春风出品\\n制作公司:春风制作\\n";
			Player.Load("Video");
			Player.Click("Kind/Tv");
			Has("Grid/V21/Info: label ");
			Has(lines);
			Player.Click("V21");
			Has("Info/Detail: label ");
			Has(lines);
		}

		[Fact]
		public void ReviewsIncludeOneWithoutPictures()
		{
			Open("Movie", "V11");
			Player.Click("KindBarMovie/Appraise");
			Has("R111/Scroll View(Content)/Label: label \"影迷甲\\n\\n打戏精彩。\"");
			Has("R111/Scroll View(pic)/Grid/2: texture R111_2.png");
			Has("R112/Scroll View(Content)/Label: label \"影迷乙\\n\\n剧情一般。\"");
			// R112 has no picture grid rows at all, unlike R111.
			HasNot("R112/Scroll View(pic)/Grid/");
		}

		[Fact]
		public void VideoFavouriteAddedThenCancelledFromDetails()
		{
			LogIn();
			Open("Movie", "V13");
			Player.Click("Info/love");
			Has("MessageBox/Label: label \"加入成功\"");
			Has("Info/love: button btn_tvfavP");
			Player.Click("MessageBox/BtnOk");
			Player.Click("Info/love");
			Has("MessageBox/Label: label \"取消成功\"");
			HasNot("Info/love: button btn_tvfavP");
		}

		[Fact]
		public void VideoFavouriteNeedsLoginAndSendsNothing()
		{
			Player.Load("Video");
			Player.Click("V11/love");
			Has("MessageBox/Label: label \"请先登入会员\"");
			// No Camera/Loading object appears, and the test takes this as a sign that no
			// favourite request was sent.
			HasNot("Camera/Loading");
			HasNot("V11/love: button btn_tvfavP");
			Player.Click("MessageBox/BtnOk");
			Player.Click("V11");
			Player.Click("Info/love");
			Has("MessageBox/Label: label \"请先登入会员\"");
			HasNot("Camera/Loading");
		}
	}
}
