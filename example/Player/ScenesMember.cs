// The host's part: the member and content scenes (home, member, square, artists, charity,
// feedback, friends).
using UnityEngine;

namespace VideoAppPlayer
{
	static partial class Scenes
	{
		/// <summary>
		/// These names are registered through Scenes.Add, so each builder starts from a cleared
		/// path table.
		/// </summary>
		static void RegisterMember()
		{
			Add("Home", BuildHome);
			Add("Member", BuildMember);
			Add("Square", BuildSquare);
			Add("Artist", BuildArtist);
			Add("Artist_2", BuildArtist2);
			Add("Charity", BuildCharity);
			Add("FeedBack", BuildFeedBack);
			Add("Friend", BuildFriend);
		}

		// News carousel with its page dots, the news page (hidden), and the member area on the sign-up panel.
		static void BuildHome()
		{
			MainControl main = Build.Add<MainControl>("UI Root/MainControl");
			// With "UI Root" as the overlay path, Loading and MessageBox sit directly under UI
			// Root, while the returned UICamera is on the separate "UI Root/Camera" object.
			main._camera = Build.Overlay("UI Root", out main._ObjLoading, out main._ObjMessageBox, out main.LabMessage, main.BtnMessageOk);

			// The Grid object holds CreateHomeNews, UIGrid and UICenterOnChild together, and
			// _objHomeNews is the UIPanel on its parent Scroll View.
			CreateHomeNews news = Build.Add<CreateHomeNews>("UI Root/NowNews/Scroll View/Grid");
			Build.Add<UIGrid>("UI Root/NowNews/Scroll View/Grid");
			news._UICenterOnChild = Build.Add<UICenterOnChild>("UI Root/NowNews/Scroll View/Grid");
			news._objHomeNews = Build.Add<UIPanel>("UI Root/NowNews/Scroll View");
			news._mainControl = main;
			// The two dot sprites are new Sprite objects with only their names set, and every dot
			// starts on whitePoint.
			news.whitePoint = new Sprite { name = "whitePoint" };
			news.redPoint = new Sprite { name = "redPoint" };
			news.PagePoints = new UI2DSprite[6];
			// This makes six dots named 1 to 6 under Points; i = 0 gives "UI
			// Root/NowNews/Points/1".
			for (int i = 0; i < 6; i++)
			{
				news.PagePoints[i] = Build.Add<UI2DSprite>("UI Root/NowNews/Points/" + (i + 1));
				news.PagePoints[i].sprite2D = news.whitePoint;
			}
			main._CreateHomeNews = news;

			// The news page gets its parts first and is hidden last. Off acts on the same cached
			// object, so main._ObjNews and page.gameObject are one object.
			CreateNews page = Build.Add<CreateNews>("UI Root/News");
			Build.Add<UITexture>("UI Root/News/Pic");
			page._webimage = Build.Add<WebImage>("UI Root/News/Pic");
			page._LabTitle = Build.Label("UI Root/News/Title");
			page._LabTime = Build.Label("UI Root/News/Time");
			page._LabLocation = Build.Label("UI Root/News/Location");
			page._LabContent = Build.Label("UI Root/News/Content");
			main._CreateNews = page;
			main._ObjNews = Build.Off("UI Root/News");

			// Sign-up is the member panel left visible; Login and Activate below start hidden.
			SignUp signUp = Build.Add<SignUp>("UI Root/Member/SignUp");
			signUp._mainControl = main;
			signUp._inputPhone = Build.Input("UI Root/Member/SignUp/Phone");
			signUp._inputPassword = Build.Input("UI Root/Member/SignUp/Password");
			signUp._inputSecondPwd = Build.Input("UI Root/Member/SignUp/SecondPwd");
			signUp._inputName = Build.Input("UI Root/Member/SignUp/Name");
			// All four inputs run CheckNoSpecial on every change.
			foreach (UIInput input in new[] { signUp._inputPhone, signUp._inputPassword, signUp._inputSecondPwd, signUp._inputName })
				EventDelegate.Add(input.onChange, signUp.CheckNoSpecial);
			Build.Button("UI Root/Member/SignUp/BtnSign", "btn_sign", signUp.Sign);
			// The sign-up panel and the activate panel both send BtnGoToLogin to main.
			Build.Button("UI Root/Member/SignUp/BtnGoLogin", "btn_gologin", main.BtnGoToLogin);
			main._ObjSignUp = signUp.gameObject;

			Login login = Build.Add<Login>("UI Root/Member/Login");
			login._mainControl = main;
			login._InputPhone = Build.Input("UI Root/Member/Login/Phone");
			login._InputPwd = Build.Input("UI Root/Member/Login/Password");
			Build.Button("UI Root/Member/Login/BtnLogin", "btn_login", login.Login_in);
			main._ObjLogin = Build.Off("UI Root/Member/Login");

			// Activate gets its notice sprite before it is hidden, in the same order as the news
			// page.
			Build.Sprite("UI Root/Member/Activate", "activate_notice");
			Build.Button("UI Root/Member/Activate/BtnGoLogin", "btn_gologin", main.BtnGoToLogin);
			main._ObjActivate = Build.Off("UI Root/Member/Activate");
		}

		// The inputs stand for the nickname field and the sex picker, which fill the labels SetMemberInfo reads.
		static void BuildMember()
		{
			// Reusing Home's MainControl path is fine: each scene load clears the path table, so
			// this is a different object.
			MainControl_2 main = Build.Add<MainControl_2>("UI Root/MainControl");
			main._camera = Build.Overlay("UI Root", out main._ObjLoading, out main._ObjMessageBox, out main.LabMessage, main.BtnMessageOk);

			SetMemberInfo info = Build.Add<SetMemberInfo>("UI Root/Info");
			info._MainControl_2 = main;
			// Building the label at "…/Name/Label" first creates "…/Name" as its parent, and the
			// Input call below then adds the UIInput to that parent.
			UILabel name = info._uilabName = Build.Label("UI Root/Info/Name/Label");
			UILabel sex = info._uilabSex = Build.Label("UI Root/Info/Sex/Label");
			// UIInput.current is the input whose onChange is firing. Each lambda copies that
			// input's value into the captured label, so typing "abc" into Name sets
			// info._uilabName.text to "abc".
			EventDelegate.Add(Build.Input("UI Root/Info/Name").onChange, () => name.text = UIInput.current.value);
			EventDelegate.Add(Build.Input("UI Root/Info/Sex").onChange, () => sex.text = UIInput.current.value);
			Build.Button("UI Root/Info/BtnSave", "btn_save", info.SaveInfo);
		}

		// Ranking tabs 1, 2, 3 over the two-column grids.
		static void BuildSquare()
		{
			// Square builds its camera, loading cover and message box one by one rather than
			// through Overlay. As a result BtnOk gets no button and LabMessage is not linked,
			// though the box still gets its Label child and starts hidden.
			MainControl_1 main = Build.Add<MainControl_1>("UI Root/MainControl");
			main._camera = Build.Camera("UI Root/Camera");
			main._ObjLoading = Build.Sprite("UI Root/Loading", "loading").gameObject;
			main._ObjMessageBox = Build.MessageBox("UI Root/MessageBox");

			Create1_List list = Build.Add<Create1_List>("UI Root/Info");
			list._MainControl_1 = main;
			Build.Add<UIScrollView>("UI Root/Info/Scroll View");
			// The left grid becomes _ObjGridSingle and the right grid _ObjGridDouble; both carry
			// UIWrapContent inside the one scroll view.
			list._ObjGridSingle = Build.Add<UIWrapContent>("UI Root/Info/Scroll View/LeftGrid").gameObject;
			list._ObjGridDouble = Build.Add<UIWrapContent>("UI Root/Info/Scroll View/RightGrid").gameObject;
			main._Create1_List = list;
			// Tabs 1, 2 and 3 all run BtnKind; for example, "UI Root/Tabs/2" gets sprite
			// square_tab2.
			foreach (string kind in new[] { "1", "2", "3" }) Build.Button("UI Root/Tabs/" + kind, "square_tab" + kind, main.BtnKind);
		}

		// Region and category filters over the artist list; China and Man are selected at the start.
		static void BuildArtist()
		{
			ArtistMain main = Build.Add<ArtistMain>("UI Root/ArtistMain");
			main._camera = Build.Overlay("UI Root", out main._ObjLoading, out main._ObjMessageBox, out main.LabMessage, main.BtnMessageOk);
			Build.Button("UI Root/BtnBack", "btn_back", main.BtnBack);

			// Region buttons run BtnKind1 and category buttons run BtnKind2. Starting sprites are
			// set per button: China is the only region ending in 1, and Man is the only category
			// ending in 2.
			main._UibtnChina = Build.Button("UI Root/Region/China", "kind_china1", main.BtnKind1);
			main._UibtnTw = Build.Button("UI Root/Region/Tw", "kind_tw2", main.BtnKind1);
			main._UibtnKorea = Build.Button("UI Root/Region/Korea", "kind_korea2", main.BtnKind1);
			main._UibtnUsa = Build.Button("UI Root/Region/usa", "kind_usa2", main.BtnKind1);
			main._UibtnMan = Build.Button("UI Root/Kind/Man", "kind_man2", main.BtnKind2);
			main._UibtnWoman = Build.Button("UI Root/Kind/Woman", "kind_woman1", main.BtnKind2);
			main._UibtnChild = Build.Button("UI Root/Kind/Child", "kind_child1", main.BtnKind2);

			// This builds the same UIPanel and SpringPanel pair that Panel makes, inline.
			// UIScrollView joins the same Scroll View object below.
			Build.Add<UIPanel>("UI Root/Artist/Scroll View");
			main._SprPanelArtistScrollView = Build.Add<SpringPanel>("UI Root/Artist/Scroll View");
			main._ObjArtistScrollView = Build.Go("UI Root/Artist/Scroll View");
			CreateArtist list = Build.Add<CreateArtist>("UI Root/Artist/Scroll View/Grid");
			Build.Add<UIWrapContent>("UI Root/Artist/Scroll View/Grid");
			list.ScrollView = Build.Add<UIScrollView>("UI Root/Artist/Scroll View");
			list._ArtistMain = main;
			main._CreateArtist = list;
		}

		// Introduction tab (with the 360° figure) and the news tab, which starts hidden.
		static void BuildArtist2()
		{
			ArtistMain2 main = Build.Add<ArtistMain2>("UI Root/ArtistMain2");
			main._camera = Build.Overlay("UI Root", out main._ObjLoading, out main._ObjMessageBox, out main.LabMessage, main.BtnMessageOk);
			// Both tabs run BtnKind. The love button is one object, shared with info._uibtnLove
			// below, so both scripts hold the same UIButton.
			main._uibtnIntroduce = Build.Button("UI Root/Tabs/BtnIntroduce", "kind_introduce1", main.BtnKind);
			main._uibtnNews = Build.Button("UI Root/Tabs/BtnNews", "kind_news2", main.BtnKind);
			main._uibtnLove = Build.Button("UI Root/love", "btn_tvfav", main.JoinLove);
			// The title label sits outside ArtistInfo and is handed to info.
			UILabel title = Build.Label("UI Root/Title");

			ArtistSetInfo info = Build.Add<ArtistSetInfo>("UI Root/ArtistInfo");
			info._ArtistMain2 = main;
			info._uibtnLove = main._uibtnLove;
			info._uilabTitle = title;
			Build.Add<UITexture>("UI Root/ArtistInfo/Pic");
			info._webimage = Build.Add<WebImage>("UI Root/ArtistInfo/Pic");
			info._uilabName = Build.Label("UI Root/ArtistInfo/Name");
			info._uilabAstage = Build.Label("UI Root/ArtistInfo/Astage");
			info._uilabInfo = Build.Label("UI Root/ArtistInfo/Info");
			info._uilabInfo2 = Build.Label("UI Root/ArtistInfo/Info2");
			main._ArtistSetInfo = info;
			main._ObjInfo = info.gameObject;

			// The figure's object carries both Artist_People360 and the sprite held in
			// uisp_People. Btn360 gets no onClick handler, and its Artist_BtnCan360 is pointed at
			// the figure.
			Artist_People360 people = Build.Add<Artist_People360>("UI Root/ArtistInfo/People360");
			people.uisp_People = Build.Sprite("UI Root/ArtistInfo/People360", "modole1_1");
			Build.Button("UI Root/ArtistInfo/Btn360", "btn_360");
			Build.Add<Artist_BtnCan360>("UI Root/ArtistInfo/Btn360").spr_Artist_People360 = people;

			CreateArtistNews news = Build.Add<CreateArtistNews>("UI Root/ArtistNews/Scroll View/Grid");
			Build.Add<UIWrapContent>("UI Root/ArtistNews/Scroll View/Grid");
			news._ArtistMain2 = main;
			main._CreateArtistNews = news;
			// The info page stays visible, and the news page starts hidden.
			main._ObjNews = Build.Off("UI Root/ArtistNews");
		}

		// Opens on the intro tab; the notice list loads from the BtnAct tab.
		static void BuildCharity()
		{
			Charity main = Build.Add<Charity>("UI Root/Charity");
			// Charity builds no message box, only a camera and a loading cover that stays active.
			main._camera = Build.Camera("UI Root/Camera");
			main._ObjLoading = Build.Sprite("UI Root/Loading", "loading").gameObject;
			main._UibtnAct = Build.Button("UI Root/Tabs/BtnAct", "don_btn_Act", main.BtnKind);
			main._UibtnIntro = Build.Button("UI Root/Tabs/BtnIntro", "don_btn_IntroP", main.BtnKind);

			// main.ScrollView belongs to the intro page, while the list gets the donation page's
			// own UIScrollView.
			main.ScrollView = Build.Add<UIScrollView>("UI Root/Charity_Info/Scroll View");
			Build.Sprite("UI Root/Charity_Info/Scroll View/Intro", "don_intro");
			main._ObjInfo = Build.Go("UI Root/Charity_Info");

			// Build.Go makes the donation Scroll View object before its components. The
			// SpringPanel and UIScrollView below land on that cached object, and the list parts on
			// its Grid child.
			main._ObjDonationScrollView = Build.Go("UI Root/Charity_Donation/Scroll View");
			main._SprPanelDonationScrollView = Build.Add<SpringPanel>("UI Root/Charity_Donation/Scroll View");
			CreateCharityList list = Build.Add<CreateCharityList>("UI Root/Charity_Donation/Scroll View/Grid");
			Build.Add<UIWrapContent>("UI Root/Charity_Donation/Scroll View/Grid");
			list.ScrollView = Build.Add<UIScrollView>("UI Root/Charity_Donation/Scroll View");
			list._Charity = main;
			main._CreateCharityList = list;
			// The donation list and the donation detail both start hidden, which leaves the intro
			// page shown.
			main._ObjDonation = Build.Off("UI Root/Charity_Donation");

			main.LabInfoTitle = Build.Label("UI Root/Charity_DonationInfo/Title");
			main.LabInfoContent = Build.Label("UI Root/Charity_DonationInfo/Content");
			main.InfoTexture = Build.Add<UITexture>("UI Root/Charity_DonationInfo/Pic");
			main._ObjDonationInfo = Build.Off("UI Root/Charity_DonationInfo");
		}

		static void BuildFeedBack()
		{
			// FeedBack builds no camera. Its inputs and its post, clear and back buttons are wired
			// straight to FeedBackMain, with the clear button running BtnRetyoe.
			FeedBackMain main = Build.Add<FeedBackMain>("UI Root/FeedBack");
			main.LabPostTitle = Build.Input("UI Root/FeedBack/Title");
			main.LabPostContent = Build.Input("UI Root/FeedBack/Content");
			Build.Button("UI Root/FeedBack/BtnPost", "btn_post", main.FeedBackPost);
			Build.Button("UI Root/FeedBack/BtnClear", "btn_clear", main.BtnRetyoe);
			Build.Button("UI Root/BtnBack", "btn_back", main.BackBtn);
			main.LoadingBar = Build.Sprite("UI Root/Loading", "loading").gameObject;
			// Unlike the other scenes' covers, this loading cover is hidden right after it is
			// made.
			Build.Off("UI Root/Loading");
			main.MessageBox = Build.MessageBox("UI Root/MessageBox");
			// MessageBox already added the UILabel, so this call returns that label with its text
			// set to empty.
			main.MessageBoxContent = Build.Label("UI Root/MessageBox/Label");
			Build.Button("UI Root/MessageBox/BtnOk", "btn_ok", main.CloseMessageBox);
		}

		// Tabs 1, 2, 3 switch the friend lists; BtnMain opens the main page, whose BtnBack returns.
		static void BuildFriend()
		{
			FriendMain main = Build.Add<FriendMain>("UI Root/FriendMain");
			Build.Button("UI Root/BtnBack", "btn_back", main.BtnBack);
			// All three tabs run BtnKind2; HotVideo stays visible while Attention and Fans are
			// hidden.
			main._uibtn1 = Build.Button("UI Root/Friend/1", "btn_hVideoP", main.BtnKind2);
			main._uibtn2 = Build.Button("UI Root/Friend/2", "btn_attent", main.BtnKind2);
			main._uibtn3 = Build.Button("UI Root/Friend/3", "btn_fans", main.BtnKind2);
			main._Obj1 = Build.Sprite("UI Root/Friend/HotVideo", "friend_hVideo").gameObject;
			main._Obj2 = Build.Sprite("UI Root/Friend/Attention", "friend_attent").gameObject;
			main._Obj3 = Build.Sprite("UI Root/Friend/Fans", "friend_fans").gameObject;
			Build.Off("UI Root/Friend/Attention");
			Build.Off("UI Root/Friend/Fans");
			// BtnMain lives inside the Friend page, and the Main page is built with its own back
			// button and then hidden.
			Build.Button("UI Root/Friend/BtnMain", "btn_main", main.BtnGoMain);
			main._ObjFriend = Build.Go("UI Root/Friend");
			Build.Sprite("UI Root/Main", "friend_main");
			Build.Button("UI Root/Main/BtnBackFriend", "btn_back", main.BtnBackFriend);
			main._ObjMain = Build.Off("UI Root/Main");
		}
	}
}
