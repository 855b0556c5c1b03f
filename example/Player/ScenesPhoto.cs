// The photo scenes: the photo menu, the camera, decorating with stickers, the take-picture screen
// and the analytics example.
using UnityEngine;

namespace VideoAppPlayer
{
	static partial class Scenes
	{
		/// <summary>
		/// These are ten sprite names. Index i names tab i's sprite in PhotoAddIcon, and with _1 to
		/// _3 appended, the three stickers in panel UIPanel_i.
		/// </summary>
		static readonly string[] StickerKinds = { "相框", "墨鏡", "星星", "泡泡", "仙草蜜茶", "文字", "領結", "唇印", "吉他", "愛心" };

		static void RegisterPhoto()
		{
			Add("Photo", BuildPhoto);
			Add("Camera", BuildCamera);
			Add("PhotoAddIcon", BuildPhotoAddIcon);
			Add("TakePicture", BuildTakePicture);
			// Example2 sits on a root object with no UI Root around it.
			Add("Example2", () => Build.Add<Example2>("Example2"));
		}

		static void BuildPhoto()
		{
			PhotoMain main = Build.Add<PhotoMain>("UI Root/PhotoMain");
			Build.Add<WebViewBehavior>("UI Root/PhotoMain");
			Build.Button("UI Root/TitleBar/BtnBack", "btn_back", main.BtnBack);
			Build.Button("UI Root/TitleBar/BtnTakePhoto", "btn_take_photo", main.BtnGoTakePhoto);
			// The six category buttons run BtnGo2, and the five sub buttons below run BtnGo2_2.
			for (int i = 1; i <= 6; i++) Build.Button("UI Root/Obj1/" + i, "btn_category_" + i, main.BtnGo2);
			for (int i = 1; i <= 5; i++) Build.Button("UI Root/Obj2/Obj2_1/" + i, "btn_sub_" + i, main.BtnGo2_2);
			Build.Add<UIPanel>("UI Root/Obj2/Obj2_2");
			// Each material panel, under Obj2, with a few of the material ids BtnMaterial knows.
			string[] materials =
			{
				"Obj2_2/Obj2_2_1_1 1100000001 1100000002", "Obj2_2/Obj2_2_1_2 1200000001", "Obj2_2/Obj2_2_1_4 1400000001",
				"Obj2_2/Obj2_2_2 2000000001 2000000002", "Obj2_2/Obj2_2_3 3000000001", "Obj2_2/Obj2_2_4 4000000001",
				"Obj2_2_5 5000000001", "Obj2_2/Obj2_2_6 6000000001",
			};
			// Each entry is a panel path under Obj2 followed by material ids. "Obj2_2/Obj2_2_1_1
			// 1100000001 1100000002" gives panel "UI Root/Obj2/Obj2_2/Obj2_2_1_1", with buttons
			// named by each id, and SetField gets the name "_Obj2_2_1_1". "Obj2_2_5" has no slash,
			// so LastIndexOf gives -1 and the name becomes "_Obj2_2_5".
			foreach (string line in materials)
			{
				string[] words = line.Split(' ');
				string panel = "UI Root/Obj2/" + words[0];
				for (int i = 1; i < words.Length; i++) Build.Button(panel + "/" + words[i], "material_" + words[i], main.BtnMaterial);
				Player.SetField(main, "_" + words[0].Substring(words[0].LastIndexOf('/') + 1), Build.Off(panel));
			}
			// The loop already made Obj2 and its children. These calls hide and store the cached
			// objects, leaving only Obj1 visible.
			main._Obj1 = Build.Go("UI Root/Obj1");
			main._Obj2_1 = Build.Off("UI Root/Obj2/Obj2_1");
			main._Obj2_2 = Build.Off("UI Root/Obj2/Obj2_2");
			main._Obj2 = Build.Off("UI Root/Obj2");
			Build.Button("UI Root/WebViewBar/BtnClose", "btn_close", main.CloseWeb);
			main.WebViewBar = Build.Off("UI Root/WebViewBar");
		}

		static void BuildCamera()
		{
			const string root = "UI Root/";
			Build.Add<UIRoot>("UI Root");
			TakePicMain main = Build.Add<TakePicMain>(root + "TakePicMain");
			Build.Add<AudioSource>(root + "TakePicMain");
			main.BG = Build.Sprite(root + "BG", "bg_camera");
			main._renderer = Build.Add<MeshRenderer>(root + "WebCam");
			main.BigTexture = Build.Add<UITexture>(root + "BigTexture");
			main.texture = Build.Add<UITexture>(root + "Shot");
			main.BigSprites = new GameObject[5];
			// This makes five big pose sprites, pose_big_0 to pose_big_4, each hidden once made.
			for (int i = 0; i < main.BigSprites.Length; i++)
			{
				Build.Sprite(root + "BigSprites/" + i, "pose_big_" + i);
				main.BigSprites[i] = Build.Off(root + "BigSprites/" + i);
			}
			main.TitleBar = Build.Go(root + "TitleBar");
			Build.Button(root + "TitleBar/BtnBack", "btn_back", main.BackBtn);
			Build.Button(root + "TitleBar/BtnTrans", "btn_switch_camera", main.TransCam);
			main.FooterBar = Build.Go(root + "FooterBar");
			Build.Button(root + "FooterBar/BtnPose", "btn_pose", main.PoseBtn);
			Build.Button(root + "FooterBar/BtnShoot", "btn_shoot", main.ShootBtn);
			Build.Add<UI2DSprite>(root + "PoseBar").sprite2D = new Sprite { name = "pose_bar" };
			main.PoseBartr = Build.Go(root + "PoseBar").transform;
			// The pose bar starts 190 units below its parent's origin.
			main.PoseBartr.localPosition = new Vector3(0, -190, 0);
			// Pose buttons start at 1, so four are made (pose_1 to pose_4) and BigSprites[0] has
			// no button; all of them run ItemClick.
			for (int i = 1; i < main.BigSprites.Length; i++) Build.Button(root + "PoseBar/" + i, "pose_" + i, main.ItemClick);
			Build.Button(root + "SubmitBtns/BtnSave", "btn_save", main.SavePic);
			Build.Button(root + "SubmitBtns/BtnReShoot", "btn_reshoot", main.ReShoot);
			// The save and re-shoot buttons are wired before their parent is hidden.
			main.SubmitBtns = Build.Off(root + "SubmitBtns");
			// D8 pads to eight digits, so the names run CH00000001 to CH00000017 and then
			// TW00000001 to TW00000008: 25 blanks added in that order.
			for (int i = 1; i <= 17; i++) main.TexturesList.Add(Build.Blank("CH" + i.ToString("D8")));
			for (int i = 1; i <= 8; i++) main.TexturesList.Add(Build.Blank("TW" + i.ToString("D8")));
		}

		static void BuildPhotoAddIcon()
		{
			const string root = "UI Root (2D)/";
			Build.Add<UIRoot>("UI Root (2D)");
			// Start follows this order: PhotoShareBtn stores the capture path that PhotoAddIconSubmit reads.
			foreach (string part in new[] { "Anchor_Center", "MainPanel", "ShareBtns", "AddIconBtns", "Share" }) Build.Go(root + part);
			Build.Sprite(root + "Anchor_Center/Background", "bg_photo");
			Build.Add<PhotoOnClick>(root + "Anchor_Center/Background");
			// These objects are handed to every share button and to the submit script below.
			GameObject icons = Build.Go(root + "Anchor_Center/Panel");
			UITexture shot = Build.Add<UITexture>(root + "Anchor_Center/Guitexture");
			GameObject main = Build.Sprite(root + "MainPanel", "bg_title").gameObject;
			GameObject tabs = Build.Go(root + "AddIconBtns");
			GameObject box = Build.MessageBox(root + "MessageBox_SavePhoto");
			string[] shareSprites = { "btn_retake", "btn_share", "btn_save" };
			// All three colliders exist before the share loop. Add returns an existing collider,
			// so btn1 and btn2 are the very colliders of the other two buttons.
			for (int i = 1; i <= 3; i++) Build.Add<BoxCollider>(root + "ShareBtns/" + i);
			for (int i = 1; i <= 3; i++)
			{
				string path = root + "ShareBtns/" + i;
				// The share buttons get sprites but no onClick handlers.
				Build.Button(path, shareSprites[i - 1]);
				PhotoShareBtn share = Build.Add<PhotoShareBtn>(path);
				// i % 3 + 1 and (i + 1) % 3 + 1 pick the other two buttons: i = 1 gives 2 and 3, i
				// = 2 gives 3 and 1, and i = 3 gives 1 and 2.
				share.btn1 = Build.Add<BoxCollider>(root + "ShareBtns/" + (i % 3 + 1));
				share.btn2 = Build.Add<BoxCollider>(root + "ShareBtns/" + ((i + 1) % 3 + 1));
				share.MessageBox_SavePhoto = box;
				share.MainPanel = main;
				share.AddIconBtns = tabs;
				share.CenterIcons = icons;
				share.Guitexture = shot;
			}
			for (int i = 0; i < 10; i++) Build.Sprite(root + "AddIconBtns/" + i + "/Sprite", StickerKinds[i]);
			// Each panel UIPanel_i under Bar gets three stickers, each with a SelectIcon; i = 0, k
			// = 2 gives sprite StickerKinds[0] + "_2". Every panel is hidden, and so is Bar just
			// after.
			for (int i = 0; i < 10; i++)
			{
				string panel = root + "AddIconBtns/Bar/UIPanel_" + i;
				for (int k = 1; k <= 3; k++)
				{
					Build.Sprite(panel + "/Grid/" + k, StickerKinds[i] + "_" + k);
					Build.Add<SelectIcon>(panel + "/Grid/" + k);
				}
				Build.Off(panel);
			}
			GameObject bar = Build.Off(root + "AddIconBtns/Bar");
			// Bar starts hidden at (0, -60, -3).
			bar.transform.localPosition = new Vector3(0, -60, -3);
			for (int i = 0; i < 10; i++)
			{
				PhotoAddIconBtns tab = Build.Add<PhotoAddIconBtns>(root + "AddIconBtns/" + i);
				tab.Bar = bar;
				// Every tab gets all ten pairs: field Sprite(k+1) takes tab k's sprite, and
				// Panel(k+1) takes UIPanel_k. So Sprite3 and Panel3 point at tab 2's sprite and
				// UIPanel_2.
				for (int k = 0; k < 10; k++)
				{
					Player.SetField(tab, "Sprite" + (k + 1), Build.Go(root + "AddIconBtns/" + k + "/Sprite"));
					Player.SetField(tab, "Panel" + (k + 1), Build.Go(root + "AddIconBtns/Bar/UIPanel_" + k));
				}
			}
			Build.Button(root + "AddIconBtns/BtnSubmit", "btn_submit");
			// The submit script shares BtnSubmit's object, and that button has no onClick handler.
			// SavePhoto runs from the Share page's BtnSave, and Share starts hidden.
			PhotoAddIconSubmit submit = Build.Add<PhotoAddIconSubmit>(root + "AddIconBtns/BtnSubmit");
			submit.Guitexture = shot;
			submit.Addicons = tabs;
			submit.CenterIcons = icons;
			submit.MessageBox_SavePhoto = box;
			Build.Button(root + "Share/BtnSave", "btn_save_photo", submit.SavePhoto);
			submit.Share = Build.Off(root + "Share");
		}

		static void BuildTakePicture()
		{
			const string main = "UI Root/Main/", leave = "UI Root/Leave/";
			Build.Add<MeshRenderer>(main + "WebCam");
			// The MeshRenderer is added first, and WebCam shares its object. That one WebCam is
			// given to both the take button and the leave button.
			WebCam cam = Build.Add<WebCam>(main + "WebCam");
			Build.Button(main + "BtnTake", "btn_take");
			TakePicture_BtnTake take = Build.Add<TakePicture_BtnTake>(main + "BtnTake");
			take._webcam = cam;
			// OBJ_TakeButton is the take button's own object, which stays visible.
			take.OBJ_TakeButton = take.gameObject;
			Build.Sprite(main + "Center/Frame", "pose_1");
			// There is one hidden frame, shared by all six people buttons.
			GameObject frame = Build.Off(main + "Center/Frame");
			take.OBJ_Center = Build.Off(main + "Center");
			for (int i = 1; i <= 6; i++)
			{
				Build.Button(main + "Bottom/People/" + i, "btn_people_" + i);
				Build.Add<TakePicture_BtnPeople>(main + "Bottom/People/" + i).Frame = frame;
			}
			Build.Button(main + "Bottom/BtnBack", "btn_back");
			Build.Add<Picture_BtnBack>(main + "Bottom/BtnBack");
			Build.Button(main + "Bottom/BtnBackPhoto", "btn_back_photo");
			Build.Add<BtnBackPhoto>(main + "Bottom/BtnBackPhoto");
			take.OBJ_Bottom = Build.Off(main + "Bottom");
			Build.Button(main + "BtnLeave", "btn_leave");
			TakePicture_BtnLeave leaving = Build.Add<TakePicture_BtnLeave>(main + "BtnLeave");
			leaving._webcam = cam;
			// _ObjOpen is the whole Main page, and _ObjClose, set at the end, is the hidden Leave
			// page.
			leaving._ObjOpen = Build.Go("UI Root/Main");
			Build.Label(leave + "Remind", "remind_text");
			Build.Button(leave + "Remind/BtnCancel", "btn_cancel");
			// The cancel button's obj_Text is the object of its parent Remind label.
			Build.Add<Remind_BtnCancelSubscription>(leave + "Remind/BtnCancel").obj_Text = Build.Go(leave + "Remind");
			for (int i = 1; i <= 3; i++)
			{
				Build.Button(leave + "Kinds/" + i, "btn_kind_" + i);
				Build.Sprite(leave + "Kinds/" + i + "/On", "kind_on_" + i);
				Build.Label(leave + "Items/" + i, "items_" + i);
			}
			for (int i = 1; i <= 3; i++)
			{
				Video_BtnKind kind = Build.Add<Video_BtnKind>(leave + "Kinds/" + i);
				kind.obj_OpenKind = Build.Go(leave + "Kinds/" + i + "/On");
				kind.obj_OpenItem = Build.Go(leave + "Items/" + i);
				// For k = 1 to 3, the names obj_CloseKind1..3 and obj_CloseItem1..3 map to kind
				// k's On sprite and to item k, including the current kind.
				for (int k = 1; k <= 3; k++)
				{
					Player.SetField(kind, "obj_CloseKind" + k, Build.Go(leave + "Kinds/" + k + "/On"));
					Player.SetField(kind, "obj_CloseItem" + k, Build.Go(leave + "Items/" + k));
				}
			}
			// Kinds 2 and 3 have their On sprite and item hidden, so kind 1 shows as selected.
			for (int i = 2; i <= 3; i++)
			{
				Build.Off(leave + "Kinds/" + i + "/On");
				Build.Off(leave + "Items/" + i);
			}
			leaving._ObjClose = Build.Off("UI Root/Leave");
		}
	}
}
