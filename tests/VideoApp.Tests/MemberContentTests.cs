/*
 * Covers what a member sees after logging in: the Favorite scene, fan video posts in Gvideo, and
 * recording from the Record scene. It also covers the login prompts shown to guests.
 * LogInWithFavourites sets up a new member with TV video V21 and artist A01 favourited and leaves
 * the player on Favorite, which is where the first three tests start.
 */
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

namespace VideoApp.Tests
{
	public class MemberContentTests : App
	{
		static void LogInWithFavourites()
		{
			LogIn();
			Player.Load("Video");
			Player.Click("Kind/Tv");
			Player.Click("V21/love");
			Player.Load("Artist");
			Player.Click("A01/love");
			Player.Load("Favorite");
		}

		[Fact]
		public void FavouritesListVideosAndArtistsAndOpenAnArtist()
		{
			LogInWithFavourites();
			Has("VideoGrid/V21/Info: label \"春风十里");
			Player.Click("Tabs/Artist");
			HasNot("VideoGrid/");
			Has("ArtistGrid/A01/Name: label \"李明\"");
			Player.Click("A01");
			Assert.Equal("Artist_2", Player.scene);
			Has("Title: label \"李明\"");
		}

		[Fact]
		public void FavouriteCancelRemovesTheRow()
		{
			LogInWithFavourites();
			Player.Click("V21/love");
			Has("MessageBox/Label: label \"取消成功\"");
			HasNot("VideoGrid/V21");
		}

		[Fact]
		public void FavouriteVideoOpensItsDetailsNotTheList()
		{
			LogInWithFavourites();
			Player.Load("Video");
			Player.Load("Favorite");
			Player.Click("V21");
			Assert.Equal("Video", Player.scene);
			Has("Info/Title: label \"春风十里\"");
			Has("KindBarTv/1: button tv_introP");
			HasNot("Camera/Video/");
			Player.Click("Info/love");
			Has("MessageBox/Label: label \"取消成功\"");
		}

		[Fact]
		public void FanVideosListNewestFirstOpenAPostAndBack()
		{
			Player.Load("Gvideo");
			// Singleline lets .* run across the screen's line breaks, so the regex checks only
			// that G02, G03 and G01 appear in that order.
			Assert.Matches(new Regex("Grid/G02/.*Grid/G03/.*Grid/G01/", RegexOptions.Singleline), Screen);
			Player.Click("G03");
			Has("Info/Title: label \"配音\"");
			Has("Info/Content: label \"给《城南旧事》配音。\"");
			Has("Info/Pic: texture G03.png");
			HasNot("Grid/G02");
			Player.Click("BtnBack");
			Has("Grid/G02/Title: label \"翻唱\"");
			HasNot("Info/Title");
		}

		[Fact]
		public void FanVideoPostWithAnAlbumPicture()
		{
			// The title carries the phone that LogIn returns, so this post has its own title to
			// find in the grid.
			string title = "post " + LogIn();
			string album = Path.Combine(Application.persistentDataPath, "Album");
			Directory.CreateDirectory(album);
			// BtnPhoto is expected to pick up this 8x8 RGB image, written as mine.png into the
			// Album folder under the test's data path.
			File.WriteAllBytes(Path.Combine(album, "mine.png"), new Texture2D(8, 8, TextureFormat.RGB24, false).EncodeToPNG());
			Player.Load("Gvideo");
			Player.Click("BtnNew");
			Player.Click("BtnPhoto");
			Has("Post/Image: texture mine 8x8");
			Player.Wait(1);
			Player.Type("Post/Content", "my take");
			Player.Click("BtnPost");
			// The post without a title is refused while the content and image are kept, so the
			// second try only adds the title.
			Has("MessageBox/Label: label \"資料為空\"");
			Has("Post/Content: input \"my take\"");
			Has("Post/Image: texture mine 8x8");
			Player.Click("MessageBox/BtnOk");
			Player.Type("Post/Title", title);
			Player.Click("BtnPost");
			Has("MessageBox/Label: label \"發佈成功\"");
			Player.Load("Gvideo");
			// Loading Gvideo a second time must still leave only one handler on
			// albumChooserSucceededEvent.
			Assert.Single(EtceteraAndroidManager.albumChooserSucceededEvent.GetInvocationList());
			// Without Singleline, .* stays on one line, so the Title line must directly follow the
			// Bg line; \1 ties both lines to the same G id, with a matching 8x8 .png texture.
			Assert.Matches(new Regex("Grid/(G\\d+)/Bg: texture \\1\\.png 8x8\\r?\\n.*Grid/\\1/Title: label \"" + title + "\""), Screen);
		}

		[Fact]
		public void FanPostNeedsLogin()
		{
			Player.Load("Gvideo");
			Player.Click("BtnNew");
			Has("MessageBox/Label: label \"請先登入會員\"");
			HasNot("Post/");
			Has("Grid/G01/Title");
		}

		[Fact]
		public void RecordWebPageAndAMaterialStartsRecording()
		{
			LogIn();
			Player.Load("Record");
			Player.Click("Menu/1");
			Logged("call onLoadFinish : http://www.videoapp.example:8080/");
			Player.Click("WebViewBar/BtnClose");
			Player.Click("Menu/2");
			Has("List/2/2000000011: button material");
			Player.Click("2000000011");
			Logged("currentActivity.InteractiveVideo(http://www.videoapp.example/");
			// The fifth argument of the logged InteractiveVideo call must be the member id that
			// the login stored under mid.
			Logged("/upload/vmt/CH00000018.mp4, 204, 141, 253, " + PlayerPrefs.GetString("mid") + ", 2000000011)");
		}

		[Fact]
		public void RecordMaterialNeedsLogin()
		{
			Player.Load("Record");
			Player.Click("Menu/6");
			Player.Click("6000000001");
			Has("MessageBox/Label: label \"请先登入会员\"");
			Has("LoginAlert: sprite login_alert");
			Assert.DoesNotContain(Player.log, line => line.Contains("InteractiveVideo"));
		}
	}
}
