/*
 * Walks through the photo features: the Photo category menu and web page, and the Camera scene's
 * camera switch, poses, shot, reshoot and save to album. It also covers the PhotoAddIcon stickers
 * and share buttons, the TakePicture screen, and the Example2 analytics buttons. Saved images are
 * checked as files under Application.persistentDataPath, which App sets to a new temporary folder
 * for each test, so the album holds only this test's pictures.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

namespace VideoApp.Tests
{
	public class PhotoTests : App
	{
		static readonly byte[] Png = { 137, 80, 78, 71 };

		/// <summary>
		/// Fails with the player's log as its message when the file is missing; otherwise it
		/// compares the file's first four bytes with Png.
		/// </summary>
		static void IsPng(string path)
		{
			Assert.True(File.Exists(path), string.Join("\n", Player.log));
			Assert.Equal(Png, File.ReadAllBytes(path).Take(4));
		}

		/// <summary>
		/// The path that PhotoAddIcon's save and share buttons are expected to write to and store
		/// under PhotoSharePath.
		/// </summary>
		static string SharePath { get { return Path.Combine(Application.persistentDataPath, "test.JPG"); } }

		[Fact]
		public void PhotoCategoryShowsItsMaterialsThatOpenTheCamera()
		{
			Player.Load("Photo");
			Player.Click("Obj1/3");
			Has("Obj2_2/Obj2_2_3/3000000001: button material_3000000001");
			HasNot("Obj2_2_2/2000000001");
			Logged("Umeng event Act_VideoType 3");
			Player.Click("Obj2_2_3/3000000001");
			Assert.Equal("Camera", Player.scene);
			Has("BigTexture: texture CH00000001");
		}

		[Fact]
		public void PhotoWebPageAndBackButtonsReturnToHome()
		{
			Player.Load("Photo");
			Player.Click("Obj1/1");
			Logged("web view shown");
			Logged("call onLoadFinish : http://www.videoapp.example:8080/");
			Player.Click("WebViewBar/BtnClose");
			Logged("web view hidden");
			Has("Obj1/1: button");
			Player.Click("Obj1/5");
			Has("Obj2_2_5/5000000001");
			// Going back from a category removes Obj2 entirely, and opening category 2 afterwards
			// shows none of category 5's items.
			Player.Click("TitleBar/BtnBack");
			Assert.Null(GameObject.Find("UI Root/Obj2"));
			Player.Click("Obj1/2");
			Has("Obj2_2_2/2000000001");
			HasNot("Obj2_2_5/5000000001");
			Player.Click("TitleBar/BtnBack");
			Player.Click("TitleBar/BtnBack");
			Assert.Equal("Home", Player.scene);
		}

		[Fact]
		public void TakePictureShootsSavesToAlbumAndReshoots()
		{
			Player.Load("Camera");
			Logged("camera Back Camera on");
			Player.Click("TitleBar/BtnTrans");
			Logged("camera Front Camera on");
			Player.Click("FooterBar/BtnPose");
			Player.Wait(0.3f);
			Assert.Equal(-350, GameObject.Find("PoseBar").transform.localPosition.y);
			Player.Click("PoseBar/2");
			Has("BigSprites/2: sprite pose_big_2");
			Player.Click("FooterBar/BtnShoot");
			Has("Shot: texture blank 640x1030");
			HasNot("BtnShoot");
			Player.Click("SubmitBtns/BtnReShoot");
			Has("Shot: texture none");
			HasNot("BtnSave");
			Player.Click("TitleBar/BtnTrans");
			// Last, unlike Logged, requires the front camera line to be the newest log entry, not
			// just any earlier one.
			Assert.Equal("camera Front Camera on", Player.log.Last());
			Player.Click("FooterBar/BtnShoot");
			Player.Click("SubmitBtns/BtnSave");
			Logged("saved to album Pic_");
			// Single fails unless the album holds exactly one file, the picture just saved.
			IsPng(Directory.GetFiles(Path.Combine(Application.persistentDataPath, "Album")).Single());
			Has("FooterBar/BtnShoot");
			Player.Click("TitleBar/BtnBack");
			Assert.Equal("PhotoAddIcon", Player.scene);
		}

		[Fact]
		public void DecorateAddsStickerAndSavesTheCapture()
		{
			Player.Load("PhotoAddIcon");
			Player.Click("AddIconBtns/2");
			Player.Wait(1.1f);
			Has("AddIconBtns/2/Sprite: sprite 星星click");
			Has("UIPanel_2/Grid/3: sprite 星星_3");
			HasNot("UIPanel_1/Grid");
			Player.Click("UIPanel_2/Grid/3");
			Has("Anchor_Center/Panel/Icon0/1.IconPhoto: sprite 星星_3");
			Player.Click("Anchor_Center/Background");
			GameObject delete = GameObject.Find("Icon0/Delete");
			// The Delete handle's x scale is checked both before and after BtnSubmit, so
			// submitting must leave it at 0.01.
			Assert.Equal(0.01f, delete.transform.localScale.x);
			Player.Click("AddIconBtns/BtnSubmit");
			Assert.Equal(0.01f, delete.transform.localScale.x);
			Has("Guitexture: texture blank 640x430");
			HasNot("Icon0");
			Player.Click("Share/BtnSave");
			Assert.Equal(SharePath, PlayerPrefs.GetString("PhotoSharePath"));
			IsPng(SharePath);
		}

		[Fact]
		public void StickerTabsSwitchAndTheSelectedTabClosesTheBar()
		{
			Player.Load("PhotoAddIcon");
			Player.Click("AddIconBtns/2");
			Player.Wait(1.1f);
			Player.Click("AddIconBtns/5");
			Has("UIPanel_5/Grid/1: sprite 文字_1");
			HasNot("UIPanel_2/Grid");
			// The newline after 星星 keeps the check from matching 星星click, so tab 2 must be back on
			// its unselected sprite.
			Has("AddIconBtns/2/Sprite: sprite 星星\n");
			// Clicking tab 5 while it is already selected closes the bar, which is gone after the
			// 1.1-second wait.
			Player.Click("AddIconBtns/5");
			Player.Wait(1.1f);
			Assert.Null(GameObject.Find("AddIconBtns/Bar"));
			Has("AddIconBtns/5/Sprite: sprite 文字\n");
		}

		[Fact]
		public void ShareButtonsRetakeShareAndSave()
		{
			Player.Load("PhotoAddIcon");
			Player.Click("AddIconBtns/0");
			Player.Click("UIPanel_0/Grid/1");
			// ShareBtns/1 stays on PhotoAddIcon, drops the sticker and writes no file; ShareBtns/3
			// then writes the file without leaving the scene.
			Player.Click("ShareBtns/1");
			Assert.Equal("PhotoAddIcon", Player.scene);
			HasNot("Icon0");
			Assert.False(File.Exists(SharePath));
			Player.Click("ShareBtns/3");
			Assert.Equal("PhotoAddIcon", Player.scene);
			IsPng(SharePath);
			// Deleting the file first makes the last check depend on ShareBtns/2 writing it again
			// on the way to PhotoShare.
			File.Delete(SharePath);
			Player.Click("ShareBtns/2");
			Assert.Equal("PhotoShare", Player.scene);
			IsPng(SharePath);
		}

		[Fact]
		public void TakePictureScreenTakesFramesPosesAndGoesBack()
		{
			Player.Load("TakePicture");
			Logged("camera  on");
			Player.Click("Main/BtnTake");
			Logged("camera  off");
			HasNot("Main/BtnTake");
			Player.Click("People/3");
			Has("Center/Frame: sprite pose_3");
			// People/6 is expected to remove the frame rather than show a sixth pose.
			Player.Click("People/6");
			HasNot("Center/Frame");
			Player.Click("Bottom/BtnBack");
			Assert.Equal("Home", Player.scene);
			Player.Load("TakePicture");
			Player.Click("Main/BtnTake");
			Player.Click("Bottom/BtnBackPhoto");
			Assert.Equal("PhotoAddIcon", Player.scene);
		}

		[Fact]
		public void TakePictureLeaveShowsKindTabsAndReminder()
		{
			Player.Load("TakePicture");
			Player.Click("Main/BtnLeave");
			Logged("camera  off");
			HasNot("UI Root/Main");
			Has("Leave/Items/1: label \"items_1\"");
			Player.Click("Kinds/2");
			Has("Kinds/2/On: sprite kind_on_2");
			Has("Leave/Items/2: label \"items_2\"");
			HasNot("Kinds/1/On");
			HasNot("Items/1");
			Player.Click("Remind/BtnCancel");
			HasNot("Remind");
		}

		[Fact]
		public void AnalyticsLevelButtonsLogStartAndFinish()
		{
			Player.Load("Example2");
			// Example2's buttons are pressed through Player.Gui rather than Player.Click.
			Player.Gui("StartLevel");
			Logged("Umeng start level your level name");
			Player.Gui("FinishLevel");
			Logged("Umeng finish level your level name");
		}
	}
}
