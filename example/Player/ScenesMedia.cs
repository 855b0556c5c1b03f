// The host's part: the media scenes (Favorite, Gvideo, Video, Record).
using UnityEngine;

namespace VideoAppPlayer
{
	static partial class Scenes
	{
		/// <summary>
		/// Each Add goes through Scenes.Add, which runs Build.Begin before the builder. Every scene
		/// therefore starts with an empty path table, and a path such as "UI Root/Camera" that
		/// appears in several scenes yields a fresh object on each load.
		/// </summary>
		static void RegisterMedia()
		{
			Add("Favorite", BuildFavorite);
			Add("Gvideo", BuildGvideo);
			Add("Video", BuildVideo);
			Add("Record", BuildRecord);
		}

		/// <summary>A scroll view's moving panel with its spring.</summary>
		static GameObject Panel(string path, out SpringPanel spring)
		{
			// Build.Add keeps a component that is already on the object, so calling Panel on a
			// path that already has a UIPanel or SpringPanel reuses them. The return value is the
			// cached object both components sit on.
			Build.Add<UIPanel>(path);
			spring = Build.Add<SpringPanel>(path);
			return Build.Go(path);
		}

		// The video and artist grids share one scroll view; the tabs show one of them.
		static void BuildFavorite()
		{
			// Both grids are children of this one path, so they share the single UIScrollView
			// added on it below.
			const string view = "UI Root/Camera/MyFavorite/Scroll View";
			FavoriteMain main = Build.Add<FavoriteMain>("UI Root/FavoriteMain");
			// Overlay puts Loading and MessageBox under "UI Root/Camera" and returns the UICamera
			// on that same object, so the camera's object is the overlay's parent. The loading
			// cover is left active, and the message box starts hidden on layer 8.
			main._camera = Build.Overlay("UI Root/Camera", out main._ObjLoading, out main._ObjMessageBox, out main.LabMessage, main.BtnMessageOk);
			Build.Button("UI Root/Camera/BtnBack", "btn_back", main.BtnBack);
			// Both tabs run the same BtnLoveKind handler; only their object names and sprites tell
			// them apart.
			main._UIBtnVideo = Build.Button("UI Root/Camera/Tabs/Video", "btn_videoP", main.BtnLoveKind);
			main._UIBtnArtist = Build.Button("UI Root/Camera/Tabs/Artist", "btn_artis", main.BtnLoveKind);
			UIScrollView scroll = Build.Add<UIScrollView>(view);
			// Every Add on the same path lands on the one cached object. VideoGrid therefore
			// carries UIPanel, SpringPanel, UIWrapContent and CreateFavoriteVideo together.
			main._ObjLoveScrollView = Panel(view + "/VideoGrid", out main._SprPanelLoveScrollView);
			main._UIWrapContent = Build.Add<UIWrapContent>(view + "/VideoGrid");
			main._CreateFavoriteVideo = Build.Add<CreateFavoriteVideo>(view + "/VideoGrid");
			// The creator gets back-links to main and to the shared scroll view; the artist grid
			// below is wired the same way.
			main._CreateFavoriteVideo._FavoriteMain = main;
			main._CreateFavoriteVideo.ScrollView = scroll;
			main._ObjLoveScrollView2 = Panel(view + "/ArtistGrid", out main._SprPanelLoveScrollView2);
			main._UIWrapContent2 = Build.Add<UIWrapContent>(view + "/ArtistGrid");
			main._CreateFavoriteArtist = Build.Add<CreateFavoriteArtist>(view + "/ArtistGrid");
			main._CreateFavoriteArtist._FavoriteMain = main;
			main._CreateFavoriteArtist.ScrollView = scroll;
			// ArtistGrid is hidden after its components are added, which leaves VideoGrid as the
			// grid shown at the start.
			Build.Off(view + "/ArtistGrid");
		}

		// Fan videos: the list shows first; the post form and a post's detail start hidden.
		static void BuildGvideo()
		{
			// These are three sibling pages under the camera: the list stays active, while post
			// and info are hidden further down.
			const string list = "UI Root/Camera/Gvideo", post = "UI Root/Camera/Post", info = "UI Root/Camera/Info";
			GvideoMain main = Build.Add<GvideoMain>("UI Root/GvideoMain");
			// GvideoPost sits on the same object as GvideoMain, and the two are linked both ways
			// just below.
			GvideoPost poster = Build.Add<GvideoPost>("UI Root/GvideoMain");
			main._camera = Build.Overlay("UI Root/Camera", out main._ObjLoading, out main._ObjMessageBox, out main.LabMessage, main.BtnMessageOk);
			main._GvideoPost = poster;
			poster._GvideoMain = main;
			Build.Button("UI Root/Camera/BtnBack", "btn_back", main.BtnGVideoBack);

			main._ObjGVideo = Build.Go(list);
			// Panel puts UIPanel and SpringPanel on the Scroll View object, and the UIScrollView
			// added further down lands on that same object. The list creator and UIWrapContent go
			// on its Grid child.
			main._ObjGVideoScrollView = Panel(list + "/Scroll View", out main._SprPanelGVideoScrollView);
			main._CreateGvideoList = Build.Add<CreateGvideoList>(list + "/Scroll View/Grid");
			main._CreateGvideoList._GvideoMain = main;
			main._CreateGvideoList.ScrollView = Build.Add<UIScrollView>(list + "/Scroll View");
			Build.Add<UIWrapContent>(list + "/Scroll View/Grid");
			Build.Button(list + "/BtnNew", "btn_post", main.BtnGvideoPost);

			// Off creates and hides the post page first. The inputs and buttons made under it
			// afterwards are found through the path cache, so they sit inside the hidden page.
			main._ObjGVideoPost = Build.Off(post);
			// The chained assignments give main and poster the same UIInput objects, so both
			// scripts read the same title and content fields.
			main.LabPostTitle = poster._labTitle = Build.Input(post + "/Title");
			main.LabPostContent = poster._labContent = Build.Input(post + "/Content");
			poster.Image = Build.Add<UITexture>(post + "/Image");
			// The image starts on a 64×64 blank named no_photo, and oriImage holds that same
			// texture. m_Texture is a separate 64×64 blank named photo.
			poster.Image.mainTexture = poster.oriImage = Build.Blank("no_photo");
			poster.m_Texture = Build.Blank("photo");
			Build.Button(post + "/BtnPhoto", "btn_photo", poster.SelectPhoto);
			Build.Button(post + "/BtnPost", "btn_send", main.BtnPost);
			Build.Button(post + "/BtnRetype", "btn_retype", main.BtnRetyoe);

			// The detail page starts hidden; its title, content and picture are linked to main
			// only.
			main._ObjGVideoInfo = Build.Off(info);
			main.LabInfoTitle = Build.Label(info + "/Title");
			main.LabInfoContent = Build.Label(info + "/Content");
			main.InfoTexture = Build.Add<UITexture>(info + "/Pic");
		}

		// Videos: the list (Video) and the details (Video2) both start hidden; VideoMain opens one.
		static void BuildVideo()
		{
			// Worked out, page is "UI Root/Camera/Video2/Movie", trivia and appraise are its
			// Trivia and Appraise children, and local is "…/Movie/Appraise/AppraiseGridLocal".
			const string list = "UI Root/Camera/Video", v2 = "UI Root/Camera/Video2", page = v2 + "/Movie";
			const string trivia = page + "/Trivia", appraise = page + "/Appraise", local = appraise + "/AppraiseGridLocal";
			VideoMain main = Build.Add<VideoMain>("UI Root/VideoMain");
			main._camera = Build.Overlay("UI Root/Camera", out main._ObjLoading, out main._ObjMessageBox, out main.LabMessage, main.BtnMessageOk);
			main.texture = Build.Blank("share");
			// FavoriteJoin shares VideoMain's object and gets a back-link to it.
			main._FavoriteJoin = Build.Add<FavoriteJoin>("UI Root/VideoMain");
			main._FavoriteJoin._VideoMain = main;

			// The list page starts hidden, as does Video2 below.
			main._ObjVideo = Build.Off(list);
			Build.Button(list + "/BtnBack", "btn_back", main.BtnVideoBack);
			// These are parallel arrays: index i gives a kind's object name, its heading text and
			// its button sprite, and the loop reads all three together.
			string[] kinds = { "Movie", "Tv", "Smovie", "Ctv" };
			string[] titles = { "电影", "电视剧", "微电影", "动漫" };
			string[] sprites = { "KindMovie1", "KindTV2", "KindSmovie2", "KindCtv2" };
			UIButton[] kindButtons = new UIButton[4];
			// For i = 1 the button is "…/Kind/Tv" with sprite KindTV2, its On marker is
			// "…/Kind/Tv/On" and its heading is "…/Heading/Tv". Only i = 0 (Movie) starts with its
			// marker and heading active. The close links for kinds not yet built are made by
			// Build.Go as bare objects, and later passes add the sprite and label to those same
			// cached objects.
			for (int i = 0; i < 4; i++)
			{
				string kind = list + "/Kind/" + kinds[i];
				kindButtons[i] = Build.Button(kind, sprites[i], main.BtnVideoKind);
				Video_BtnKind tab = Build.Add<Video_BtnKind>(kind);
				tab.obj_OpenKind = Build.Sprite(kind + "/On", "kind_on").gameObject;
				tab.obj_OpenItem = Build.Label(list + "/Heading/" + kinds[i], titles[i]).gameObject;
				tab.obj_OpenKind.SetActive(i == 0);
				tab.obj_OpenItem.SetActive(i == 0);
				// FindAll drops only the current kind. The four names are distinct, so others
				// always has three entries; for Tv they are Movie, Smovie and Ctv.
				string[] others = System.Array.FindAll(kinds, k => k != kinds[i]);
				tab.obj_CloseKind1 = Build.Go(list + "/Kind/" + others[0] + "/On");
				tab.obj_CloseKind2 = Build.Go(list + "/Kind/" + others[1] + "/On");
				tab.obj_CloseKind3 = Build.Go(list + "/Kind/" + others[2] + "/On");
				tab.obj_CloseItem1 = Build.Go(list + "/Heading/" + others[0]);
				tab.obj_CloseItem2 = Build.Go(list + "/Heading/" + others[1]);
				tab.obj_CloseItem3 = Build.Go(list + "/Heading/" + others[2]);
			}
			// The loop's buttons are copied into main's named fields in the same order as kinds.
			main._UIBtnVideoMovie = kindButtons[0];
			main._UIBtnVideoTv = kindButtons[1];
			main._UIBtnVideoSmovie = kindButtons[2];
			main._UIBtnVideoCtv = kindButtons[3];
			main._ObjVideoScrollView = Panel(list + "/Scroll View", out main._SprPanelVideoScrollView);
			main._CreateVideoList = Build.Add<CreateVideoList>(list + "/Scroll View/Grid");
			main._CreateVideoList._VideoMain = main;
			main._CreateVideoList.ScrollView = Build.Add<UIScrollView>(list + "/Scroll View");
			Build.Add<UIWrapContent>(list + "/Scroll View/Grid");
			main._ObjVideoGrid = main._CreateVideoList.gameObject;

			// The details page and its three tab bars all start hidden. Every tab button in them
			// runs BtnVideo2Kind, and the buttons differ only by object name and sprite.
			main._ObjVideo2 = Build.Off(v2);
			Build.Button(v2 + "/BtnBack", "btn_back", main.BtnVideo2Back);
			main._ObjKindBarMovie = Build.Off(v2 + "/KindBarMovie");
			main._UIBtnVideo2Info = Build.Button(v2 + "/KindBarMovie/Info", "Video2Kind11", main.BtnVideo2Kind);
			main._UIBtnVideo2Trivia = Build.Button(v2 + "/KindBarMovie/Trivia", "Video2Kind22", main.BtnVideo2Kind);
			main._UIBtnVideo2Appraise = Build.Button(v2 + "/KindBarMovie/Appraise", "Video2Kind32", main.BtnVideo2Kind);
			main._UIBtnVideo2Artists = Build.Button(v2 + "/KindBarMovie/Artists", "Video2Kind42", main.BtnVideo2Kind);
			main._ObjKindBarTv = Build.Off(v2 + "/KindBarTv");
			main._UIBtnVideo2TVInfo = Build.Button(v2 + "/KindBarTv/1", "tv_introP", main.BtnVideo2Kind);
			main._UIBtnVideo2TVTrivia = Build.Button(v2 + "/KindBarTv/2", "tv_Sidelights", main.BtnVideo2Kind);
			main._UIBtnVideo2TVAppraise = Build.Button(v2 + "/KindBarTv/3", "tv_comm", main.BtnVideo2Kind);
			main._ObjKindBarUnit = Build.Off(v2 + "/KindBarUnit");
			main._UIBtnVideo2UnitInfo = Build.Button(v2 + "/KindBarUnit/1", "uni_introduceP", main.BtnVideo2Kind);
			main._UIBtnVideo2UnitTrivia = Build.Button(v2 + "/KindBarUnit/2", "uni_slidelights", main.BtnVideo2Kind);
			main._UIBtnVideo2UnitAppraise = Build.Button(v2 + "/KindBarUnit/3", "uni_comm", main.BtnVideo2Kind);

			// The info panel itself is not hidden, but it sits under the hidden Video2 page;
			// main.ShareTitle and info._LabTitle are one label.
			CreateVideo2Info info = main._CreateVideo2Info = Build.Add<CreateVideo2Info>(page + "/Info");
			main._ObjVideo2Info = info.gameObject;
			info._VideoMain = main;
			main.ShareTitle = info._LabTitle = Build.Label(page + "/Info/Title");
			info._PicTexture = Build.Add<UITexture>(page + "/Info/Pic");
			info._WebImage = Build.Add<WebImage>(page + "/Info/Pic");
			info._Lab1 = Build.Label(page + "/Info/Detail");
			info._Lab2 = Build.Label(page + "/Info/Intro");
			// The Play button gets no onClick handler here; info keeps it in _uibutton.
			info._uibutton = Build.Button(page + "/Info/Play", "btn_play");
			info._uibtnLove = Build.Button(page + "/Info/love", "btn_tvfav", main.BtnLove2);

			// The component is added before Off, so _ObjVideo2Trivia is the very object
			// CreateVideo2Trivia sits on, and that object starts hidden.
			CreateVideo2Trivia stills = main._CreateVideo2Trivia = Build.Add<CreateVideo2Trivia>(trivia);
			main._ObjVideo2Trivia = Build.Off(trivia);
			stills._VideoMain = main;
			stills._panelScrollViewPic = Build.Add<UIPanel>(trivia + "/Scroll View(Pic)");
			stills._UICenterOnChild = Build.Add<UICenterOnChild>(trivia + "/Scroll View(Pic)/Grid");
			Build.Add<UIGrid>(trivia + "/Scroll View(Pic)/Grid");
			// _transform is the Grid's transform, because UICenterOnChild was added on the Grid.
			stills._transform = stills._UICenterOnChild.transform;
			stills._LabContent = Build.Label(trivia + "/Caption");
			stills._panelScrollViewSmallPic = Build.Add<UIPanel>(trivia + "/Scroll View(SmallPic)");
			stills._GridSmallPic = Build.Add<UIGrid>(trivia + "/Scroll View(SmallPic)/Grid");
			UITexture[] thumbs = new UITexture[5];
			// This makes five thumbnails named 1 to 5 (i = 0 gives "…/Grid/1"), each with a
			// UITexture and a WebImage on the same object.
			for (int i = 0; i < 5; i++)
			{
				thumbs[i] = Build.Add<UITexture>(trivia + "/Scroll View(SmallPic)/Grid/" + (i + 1));
				Build.Add<WebImage>(trivia + "/Scroll View(SmallPic)/Grid/" + (i + 1));
			}
			stills._LittlePic1 = thumbs[0];
			stills._LittlePic2 = thumbs[1];
			stills._LittlePic3 = thumbs[2];
			stills._LittlePic4 = thumbs[3];
			stills._LittlePic5 = thumbs[4];
			// main and stills share one link label, and both share buttons below run ShareBtn.
			main.ShareLabel = stills.ShareLabel = Build.Label(trivia + "/Share/Link");
			Build.Button(trivia + "/Share/wechat", "btn_wechat", main.ShareBtn);
			Build.Button(trivia + "/Share/sina", "btn_sina", main.ShareBtn);
			Build.Button(trivia + "/Share/Copy", "btn_copy", main.CallCopy);

			// The appraise creator sits on the Grid child, while _ObjAppraise is the hidden
			// Appraise parent. The UIPanel is added to that parent after it is hidden, because Add
			// finds it through the cache.
			CreateVideo2Appraise reviews = main._CreateVideo2Appraise = Build.Add<CreateVideo2Appraise>(appraise + "/Grid");
			Build.Add<UIGrid>(appraise + "/Grid");
			reviews._VideoMain = main;
			reviews._ObjAppraise = main._ObjVideo2Appraise = Build.Off(appraise);
			Build.Add<UIPanel>(appraise);
			// The local grid and AppraiseMessage both start hidden too.
			reviews._ObjAppraiseLocalGrid = Build.Off(local);
			reviews._panelScrollViewPic = Build.Add<UIPanel>(local + "/Scroll View(pic)");
			reviews._panelScrollViewContent = Build.Add<UIPanel>(local + "/Scroll View(Content)");
			main._ObjVideo2AppraiseMessage = Build.Off(page + "/AppraiseMessage");
		}

		// Record: categories 1 (web page) to 6; each material button is named by its material id.
		static void BuildRecord()
		{
			// Worked out, lists is "UI Root/Camera/Material/List".
			const string menu = "UI Root/Camera/Menu", area = "UI Root/Camera/Material", lists = area + "/List";
			RecordMain main = Build.Add<RecordMain>("UI Root/RecordMain");
			Build.Add<WebViewBehavior>("UI Root/RecordMain");
			main._camera = Build.Overlay("UI Root/Camera", out main._ObjLoadingBar, out main.MessageBox, out main.MessageBoxContent, main.BtnMessageOk);
			Build.Button("UI Root/Camera/BtnBack", "btn_back", main.BtnBack);
			// Off creates the alert hidden first; Sprite then adds a UISprite to that same cached
			// object, which stays hidden.
			main.LoginAlert = Build.Off("UI Root/Camera/LoginAlert");
			Build.Sprite("UI Root/Camera/LoginAlert", "login_alert");
			main.WebViewBar = Build.Off("UI Root/Camera/WebViewBar");
			Build.Button("UI Root/Camera/WebViewBar/BtnClose", "btn_close", main.CloseWeb);

			// The menu is left active. Its six buttons 1 to 6 all run BtnGo2, with sprites
			// record_kind1 to record_kind6.
			main._Obj1 = Build.Go(menu);
			main.Scrollview1 = Build.Add<UIScrollView>(menu);
			for (int i = 1; i <= 6; i++) Build.Button(menu + "/" + i, "record_kind" + i, main.BtnGo2);

			main._Obj2 = Build.Off(area);
			main._Obj2_1 = Build.Off(area + "/Sub");
			// Only sub buttons 1, 2 and 4 are made, and each runs BtnGo2_2.
			foreach (string sub in new[] { "1", "2", "4" }) Build.Button(area + "/Sub/" + sub, "record_sub" + sub, main.BtnGo2_2);
			main._Obj2_2 = Build.Off(lists);
			Build.Add<UIPanel>(lists);
			main.Scrollview2 = Build.Add<UIScrollView>(lists);
			main._Obj2_2_1_1 = Build.Off(lists + "/1_1");
			main._Obj2_2_1_2 = Build.Off(lists + "/1_2");
			main._Obj2_2_1_4 = Build.Off(lists + "/1_4");
			main._Obj2_2_2 = Build.Off(lists + "/2");
			main._Obj2_2_3 = Build.Off(lists + "/3");
			main._Obj2_2_4 = Build.Off(lists + "/4");
			main._Obj2_2_6 = Build.Off(lists + "/6");
			// List5 sits directly under the Material area rather than under List like the others.
			main._Obj2_2_5 = Build.Off(area + "/List5");
			string[] materials =
			{
				lists + "/1_1/1100000001", lists + "/1_2/1200000001", lists + "/1_4/1400000001", lists + "/2/2000000011",
				lists + "/3/3000000001", lists + "/4/4000000008", area + "/List5/5000000011", lists + "/6/6000000001",
			};
			// Each button's object name is the last part of its path, the material id, and all of
			// them run BtnMaterial. They sit inside lists that start hidden; for example,
			// 2000000011 is under "…/List/2".
			foreach (string m in materials) Build.Button(m, "material", main.BtnMaterial);
		}
	}
}
