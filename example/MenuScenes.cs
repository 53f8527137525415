/*
 * Builds the four menu scenes in code, one public method per scene. Each creates the scene's
 * objects through SceneKit.Obj and the small helpers below, adds the scripts that run the scene,
 * and fills their fields with the objects, sprites and wiring they read at run time. The helpers
 * stack in layers: Image, Text and Rect each add one component to a new object, Button adds a
 * script and wires one of its methods to that object, and ArrowButton, SoundSlider, SaveTool and
 * Block build on Button or Text. The scene methods share only the two costume tables. StageSelect
 * reads GlobalManager.LastAreaCount to choose which area page starts active.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Example {
	/// <summary>
	/// The menu scenes as the editor lays them out: Title, StageSelect, Costume and BrickBook. Canvas
	/// coordinates are screen pixels of a 640 x 1136 portrait screen.
	/// </summary>
	public static class MenuScenes {
		/// <summary>
		/// Object names of the six costume buttons in costume order: index i is costume number i +
		/// 1 (see show.num), so Costumes[0], Red, is costume 1.
		/// </summary>
		static readonly string[] Costumes = { "Red", "Blue", "Green", "Yellow", "White", "Purple" };
		/// <summary>
		/// Costume indexes this table with the same i as Costumes, from 0 to 5, so both tables must
		/// keep the same length and order.
		/// </summary>
		static readonly string[] CostumeTitles = { "TitleHero", "TitleMarin", "TitleSavanna", "TitleAngel", "TitleProtect", "TitleJoker" };

		/// <summary>
		/// A single canvas holding StartCanvas and one StartImage button at (320, 300), whose click
		/// calls OnClick on its StartScene script.
		/// </summary>
		public static void Title(){
			GameObject canvas = Canvas();
			canvas.AddComponent<StartCanvas>();
			Button<StartScene>("StartImage", canvas, 320, 300, "OnClick");
		}

		/// <summary>
		/// Every cross reference the scene's scripts use is set here, and a field left unset stays
		/// null. The ScrollManager, for instance, gets its pages, floors, arrows and background
		/// from three separate sections below.
		/// </summary>
		public static void StageSelect(){
			GameObject background = Background();
			GameObject canvas = Canvas();
			canvas.AddComponent<MyCanvas>();
			StageSelectCanvas select = canvas.AddComponent<StageSelectCanvas>();
			// An index outside 0 to 6 leaves every area page inactive, because each page is
			// activated only when its index equals current.
			int current = GlobalManager.LastAreaCount;

			// The area pages: ScrollManager slides them and shows one at a time.
			GameObject scroll = SceneKit.Obj("ScrollView", canvas);
			ScrollManager scrollManager = scroll.AddComponent<ScrollManager>();
			// Seven areas: indices 0 to 5 are Area1 to Area6 with five stages each, and index 6 is
			// AreaEX with three. The tower floors and background sprites below also number 7.
			scrollManager.stages = new GameObject[7];
			// Loaded once and shared by every SelectStage, not loaded per button.
			Sprite[] stageStars = SceneKit.Sprites("stageStar", 3);
			for(int a = 0; a < 7; a++){
				GameObject area = Rect(a == 6 ? "AreaEX" : "Area" + (a + 1), scroll, 320, 600);
				area.SetActive(a == current);
				StageMove move = area.AddComponent<StageMove>();
				move.touch = scroll;
				// The stage loop runs to this length, so the 3 or 5 here alone sets how many stage
				// objects, names and positions an area gets.
				move.stages = new GameObject[a == 6 ? 3 : 5];
				for(int s = 0; s < move.stages.Length; s++){
					// Labels are area-stage counted from one: a = 1, s = 2 gives "2-3", and the EX
					// area gives "EX-1" to "EX-3". The label names the Stage, Select, Number, Star
					// and Lock objects and is also the Number text.
					string num = (a == 6 ? "EX" : (a + 1).ToString()) + "-" + (s + 1);
					// Stages stack downward 150 pixels apart from y = 900, so stage index 4, the
					// lowest in a normal area, sits at y = 300.
					GameObject stage = SceneKit.Obj("Stage" + num, area, 320, 900 - s * 150);
					// SelectStage gets zero-based indices, unlike the one-based label: stage "2-3"
					// has areaIndex 1 and stageIndex 2.
					SelectStage selectStage = Image("Select" + num, stage, 320, 900 - s * 150).AddComponent<SelectStage>();
					selectStage.touch = scroll;
					selectStage.stageIndex = s;
					selectStage.areaIndex = a;
					selectStage.starSprites = stageStars;
					Text("Number" + num, stage, num);
					Image("Star" + num, stage, 320, 900 - s * 150);
					// Every stage has a lock image, but it starts hidden.
					Image("Lock" + num, stage, 320, 900 - s * 150).SetActive(false);
					move.stages[s] = stage;
				}
				scrollManager.stages[a] = area;
			}
			// MoveArea is an empty rect at (1000, 1500), outside the 640 x 1136 screen.
			scrollManager.moveArea = Rect("MoveArea", canvas, 1000, 1500);
			scrollManager.backGround = background;
			// As many background sprites as there are area pages.
			scrollManager.backGrounds = SceneKit.Sprites("background", 7);

			// The tower: one lit floor per area; a floor entered under the pointer moves to its area.
			GameObject tower = SceneKit.Obj("Tower", canvas, 560, 200);
			TowerManager towerManager = tower.AddComponent<TowerManager>();
			towerManager.touch = scroll;
			towerManager.floors = new GameObject[7];
			Sprite[] lights = SceneKit.Sprites("towerLight", 2);
			for(int f = 0; f < 7; f++){
				// Each floor sits 100 pixels above the one before, from y = 200, so floor 6 is at
				// y = 800; CurrentFloor below starts over floor 0.
				GameObject floor = Image("Floor" + f, tower, 560, 200 + f * 100);
				// Every floor starts on lights[0], and its FloorLight receives the same two-sprite
				// array.
				floor.GetComponent<Image>().sprite = lights[0];
				floor.AddComponent<FloorLight>().sp = lights;
				SelectArea area = floor.AddComponent<SelectArea>();
				area.floor = f;
				area.tower = tower;
				towerManager.floors[f] = floor;
			}
			// ScrollManager and TowerManager share one array object, not copies, so an entry set
			// through one is seen by the other.
			scrollManager.floors = towerManager.floors;
			scrollManager.tower = tower;
			scrollManager.currentFloor = Image("CurrentFloor", canvas, 560, 200);

			// Arrows: the left one goes to the next area, the right one back.
			scrollManager.left = ArrowButton("ArrowLeft", canvas, 40, scroll, true);
			scrollManager.right = ArrowButton("ArrowRight", canvas, 600, scroll, false);

			// The bunny blinks and answers a tap.
			select.Bunny = Image("Bunny", canvas, 320, 150);
			// Taps on the Bunny image call TapObject on the canvas's StageSelectCanvas, since the
			// image has no script of its own.
			SceneKit.Wire(select.Bunny, select, "TapObject");
			select.bunnySprites = SceneKit.Sprites("bunny", 8);
			select.bunnySprites2 = SceneKit.Sprites("bunnyBlink", 8);
			// Starts on the first of the eight plain bunny sprites.
			select.Bunny.GetComponent<Image>().sprite = select.bunnySprites[0];

			// Stage detail: number, best score, stars, costume icons, enter and close.
			GameObject detail = SceneKit.Obj("StageDetail", canvas, null, false);
			select.stageDetail = detail;
			select.stageNum = Text("StageNum", detail);
			select.highScore = Text("HighScore", detail);
			select.star = Image("Star", detail, 320, 700);
			select.starSprites = SceneKit.Sprites("detailStar", 4);
			select.costumeSprites = new GameObject[7];
			// Seven icons in a row 60 pixels apart at y = 500: x = 140 for icon 0 up to x = 500
			// for icon 6.
			for(int i = 0; i < 7; i++) select.costumeSprites[i] = Image("CostumeIcon" + i, detail, 140 + i * 60, 500);
			GameObject enter = Image("EnterStage", detail, 320, 350);
			// Both EnterStage and DetailJudgeTrue are wired to OnClick on this one image, in this
			// order.
			SceneKit.Wire(enter, enter.AddComponent<EnterStage>(), "OnClick");
			DetailJudgeTrue judge = enter.AddComponent<DetailJudgeTrue>();
			judge.touch = scroll;
			SceneKit.Wire(enter, judge, "OnClick");
			// ClosePopup learns the panel to act on through detail; the same script serves the
			// social modal below and the BrickBook detail.
			Button<ClosePopup>("CloseDetail", detail, 560, 900, "OnClick").detail = detail;

			// The costume-unlock popup, shown once after an unlock.
			GameObject popupBack = SceneKit.Obj("CostumeOpenPopUp", canvas, null, false);
			select.costumeOpenPopUp = popupBack;
			// The popup is itself the button, and its title and text objects are its children.
			CostumeOpenPopUp popup = Button<CostumeOpenPopUp>("Popup", popupBack, 320, 600, "OnClick");
			popup.title = Text("PopupTitle", popup.gameObject);
			popup.text = Text("PopupText", popup.gameObject);

			// For the menu, the button and the modal both go on this canvas and gameScene is
			// false.
			Sound(canvas, canvas, false);

			// Games service: sign in, sign out, achievements.
			GameObject socialModal = SceneKit.Obj("SocialModal", canvas, null, false);
			SocialButton social = Button<SocialButton>("SocialButton", canvas, 440, 1080, "OnClick");
			social.socialModal = socialModal;
			social.googlePlayIcon = SceneKit.Sprite("googlePlayIcon");
			social.gameCenterIcon = SceneKit.Sprite("gameCenterIcon");
			social.googlePlayTitle = Text("GooglePlayTitle", socialModal, "Google Play Games");
			social.gameCenterTitle = Text("GameCenterTitle", socialModal, "Game Center");
			// Sign-in and sign-out sit at the same spot, (320, 700), as do the two Game Center
			// images. The SocialButton receives all four objects.
			SocialAuthButton signIn = Button<SocialAuthButton>("SignIn", socialModal, 320, 700, "OnClick");
			// The links run both ways: each auth button gets the SocialButton's object and the
			// modal, and the SocialButton gets the auth button's object back.
			signIn.socialButton = social.gameObject;
			signIn.socialModal = socialModal;
			social.googlePlayAuthButton = signIn.gameObject;
			SocialSignOut signOut = Button<SocialSignOut>("SignOut", socialModal, 320, 700, "OnClick");
			signOut.socialButton = social.gameObject;
			signOut.socialModal = socialModal;
			social.googlePlayButton = signOut.gameObject;
			social.gameCenterAuthButton = Image("GameCenterSignIn", socialModal, 320, 700);
			social.gameCenterButton = Image("GameCenterSignOut", socialModal, 320, 700);
			Button<SocialShowAchievement>("Achievements", socialModal, 320, 500, "OnClick").socialModal = socialModal;
			Button<ClosePopup>("CloseSocial", socialModal, 560, 900, "OnClick").detail = socialModal;

			// The other screens.
			Button<SceneChange>("CostumeButton", canvas, 100, 1080, "SetSceneChange").name = "Costume";
			Button<SceneChange>("BrickBookButton", canvas, 220, 1080, "SetSceneChange").name = "BrickBook";
			Button<SceneChange>("TitleButton", canvas, 40, 1080, "SetSceneChange").name = "Title";

			// Save tools: erase all, unlock all (num 0), unlock all but the EX area (num 1).
			SaveTool<RankingDelete>("RankingDelete", canvas, 40);
			SaveTool<StageOpen>("StageOpenAll", canvas, 80).num = 0;
			SaveTool<StageOpen>("StageOpen", canvas, 120).num = 1;
		}

		public static void Costume(){
			GameObject background = Background();
			GameObject canvas = Canvas();
			StyleSceneCanvas style = canvas.AddComponent<StyleSceneCanvas>();
			style.background = background;
			style.backgroundSprites = SceneKit.Sprites("background", 7);
			style.costumeSprites = SceneKit.Sprites("costume", 6);
			style.costumeLockSprites = SceneKit.Sprites("costumeLock", 6);

			// CostumeList's children are costumes 1 to 6 in order; the frame marks the one in use.
			GameObject list = SceneKit.Obj("CostumeList", canvas);
			// Waku is placed at (0, 0), and every CostumeButton receives this one object.
			GameObject waku = Image("Waku", canvas, 0, 0);
			for(int i = 0; i < 6; i++){
				// Two rows of three. i % 3 picks the column, x = 120, 320 or 520, and i / 3 picks
				// the row, y = 800 or 400; costume 5 (i = 4) sits at (320, 400).
				float x = 120 + i % 3 * 200, y = 800 - i / 3 * 400;
				ShowCostumeDetail show = Button<ShowCostumeDetail>(Costumes[i], list, x, y, "OnClick");
				show.num = i + 1;
				// Every button gets the costumeListLock sprite, looked up again for each.
				show.lockSprite = SceneKit.Sprite("costumeListLock");
				show.gameObject.AddComponent<CostumeButton>().waku = waku;
				// The picture is costumeSprites[i], so the sprite order must follow the Costumes
				// table.
				Image("CostumeImage", show.gameObject, x, y).GetComponent<Image>().sprite = style.costumeSprites[i];
				Text("CostumeTitle" + i, show.gameObject).AddComponent<CostumeTitle>().costumeTitleValue = CostumeTitles[i];
			}

			// The detail panel: picture, title, description or lock text, and the wear switch.
			GameObject detail = SceneKit.Obj("CostumeDetail", canvas, null, false);
			Text("DetailTitle", detail);
			Text("DetailDesc", detail);
			// The wear switch pairs a Toggle with CostumeDetail, which is wired to OnChange and
			// given the canvas.
			GameObject toggle = SceneKit.Obj("DetailSwitch", detail);
			toggle.AddComponent<Toggle>();
			CostumeDetail wear = toggle.AddComponent<CostumeDetail>();
			wear.canvas = canvas;
			SceneKit.Wire(toggle, wear, "OnChange");
			// Only the image and the lock text are stored on StyleSceneCanvas; the title and
			// description texts go into no field here.
			style.detailImage = Image("DetailImage", detail, 320, 700);
			style.lockDetail = Text("LockDetail", detail);
			// Closing calls CloseCostumeDetail on StyleSceneCanvas instead of using a ClosePopup
			// as the other panels do.
			SceneKit.Wire(Image("CloseDetail", detail, 560, 1000), style, "CloseCostumeDetail");

			// Both Costume and BrickBook return to StageSelect.
			Button<SceneChange>("ReturnButton", canvas, 40, 1080, "SetSceneChange").name = "StageSelect";
		}

		public static void BrickBook(){
			GameObject background = Background();
			GameObject canvas = Canvas();
			BlockBookCanvas book = canvas.AddComponent<BlockBookCanvas>();
			book.background = background;
			// Seventeen sprites, as many as the Block buttons below.
			book.blockSprites = SceneKit.Sprites("block", 17);
			book.backgroundSprites = SceneKit.Sprites("background", 7);

			// The index only sets the button's position and is not passed to the script, so each
			// block kind needs its own script class.
			Block<BlockButtonNormal>("BlockNormal", canvas, 0);
			Block<BlockButtonLimit2>("BlockLimit2", canvas, 1);
			Block<BlockButtonLimit3>("BlockLimit3", canvas, 2);
			Block<BlockButtonBounce>("BlockBounce", canvas, 3);
			Block<BlockButtonVerticalBomb>("BlockVerticalBomb", canvas, 4);
			Block<BlockButtonHorizontalBomb>("BlockHorizontalBomb", canvas, 5);
			Block<BlockButtonCrossBomb>("BlockCrossBomb", canvas, 6);
			Block<BlockButtonBomb>("BlockBomb", canvas, 7);
			Block<BlockButtonRecover>("BlockRecover", canvas, 8);
			Block<BlockButtonBarrier>("BlockBarrier", canvas, 9);
			Block<BlockButtonIncrementTime>("BlockIncrementTime", canvas, 10);
			Block<BlockButtonSlowDown>("BlockSlowDown", canvas, 11);
			Block<BlockButtonDeductTime>("BlockDeductTime", canvas, 12);
			Block<BlockButtonLightDown>("BlockLightDown", canvas, 13);
			Block<BlockButtonFever>("BlockFever", canvas, 14);
			Block<BlockButtonDeath>("BlockDeath", canvas, 15);
			Block<BlockButtonNot>("BlockNot", canvas, 16);

			GameObject detail = SceneKit.Obj("Detail", canvas, null, false);
			Image("BlockImage", detail, 320, 700);
			Text("BlockTitle", detail);
			Text("BlockDescription", detail);
			Button<ClosePopup>("CloseDetail", detail, 560, 1000, "OnClick").detail = detail;

			Button<SceneChange>("ReturnButton", canvas, 40, 1080, "SetSceneChange").name = "StageSelect";
		}

		/// <summary>
		/// Every scene gets a fresh Canvas object, and the scene methods add their own scripts to
		/// it.
		/// </summary>
		static GameObject Canvas(){
			GameObject canvas = SceneKit.Obj("Canvas");
			canvas.AddComponent<Canvas>();
			return canvas;
		}

		/// <summary>
		/// A separate SpriteRenderer object outside the canvas, handed to the scripts that hold the
		/// background sprites.
		/// </summary>
		static GameObject Background(){
			GameObject background = SceneKit.Obj("Background");
			background.AddComponent<SpriteRenderer>();
			return background;
		}

		/// <summary>
		/// Used for the area pages and MoveArea, which hold children but show nothing themselves.
		/// </summary>
		static GameObject Rect(string name, GameObject parent, float x, float y){
			GameObject go = SceneKit.Obj(name, parent, x, y);
			go.AddComponent<RectTransform>();
			return go;
		}

		static GameObject Image(string name, GameObject parent, float x, float y){
			GameObject go = SceneKit.Obj(name, parent, x, y);
			go.AddComponent<Image>();
			return go;
		}

		/// <summary>
		/// Takes no coordinates, unlike Image and Rect; the text defaults to empty.
		/// </summary>
		static GameObject Text(string name, GameObject parent, string text = ""){
			GameObject go = SceneKit.Obj(name, parent);
			go.AddComponent<Text>().text = text;
			return go;
		}

		/// <summary>An image button whose onClick calls method on its script T.</summary>
		static T Button<T>(string name, GameObject parent, float x, float y, string method) where T : MonoBehaviour {
			// The script is added before wiring because Wire needs it. It is returned so callers
			// can set its fields in the same expression.
			T script = Image(name, parent, x, y).AddComponent<T>();
			SceneKit.Wire(script.gameObject, script, method);
			return script;
		}

		static GameObject ArrowButton(string name, GameObject parent, float x, GameObject scroll, bool forward){
			// All arrows sit at y = 600, the height of the area pages.
			MoveClick move = Button<MoveClick>(name, parent, x, 600, "OnClick");
			move.touch = scroll;
			move.judge = forward;
			move.gameObject.AddComponent<Arrow>();
			return move.gameObject;
		}

		/// <summary>
		/// The sound settings: a SoundButton under parent and the SoundModal on the canvas. In a stage
		/// (gameScene) they swap with the pause Modal that holds the button.
		/// </summary>
		public static void Sound(GameObject canvas, GameObject parent, bool gameScene){
			GameObject soundModal = SceneKit.Obj("SoundModal", canvas, null, false);
			// The opening SoundButton and the SoundReturn button receive the same gameScene flag.
			Button<SoundButton>("SoundButton", parent, 560, 1080, "OnClick").gameScene = gameScene;
			SoundSlider<BGMSlider>("BGMSlider", soundModal);
			GameObject seSlider = SoundSlider<SESlider>("SESlider", soundModal).gameObject;
			// Only the SE slider gets an AudioSource and VolumeChange; the BGM and voice sliders
			// have just their Slider and script.
			seSlider.AddComponent<AudioSource>();
			seSlider.AddComponent<VolumeChange>();
			SoundSlider<VoiceSlider>("VoiceSlider", soundModal);
			Button<SoundReturn>("SoundReturn", soundModal, 320, 300, "OnClick").gameScene = gameScene;
		}

		static T SoundSlider<T>(string name, GameObject modal) where T : MonoBehaviour {
			GameObject go = SceneKit.Obj(name, modal);
			go.AddComponent<Slider>();
			T script = go.AddComponent<T>();
			// Each volume slider calls OnChangeVolume on its own script.
			SceneKit.Wire(go, script, "OnChangeVolume");
			return script;
		}

		/// <summary>A text button of the save tools (it asks once, then acts).</summary>
		static T SaveTool<T>(string name, GameObject canvas, float y) where T : MonoBehaviour {
			GameObject go = Text(name, canvas, name);
			// Text takes no coordinates, so the position is set afterwards on the transform.
			go.transform.position = new Vector3(600, y, 0);
			T script = go.AddComponent<T>();
			SceneKit.Wire(go, script, "OnClick");
			return script;
		}

		static void Block<T>(string name, GameObject canvas, int index) where T : MonoBehaviour {
			// Four buttons per row, 160 pixels apart. index % 4 gives x = 80, 240, 400 or 560, and
			// index / 4 gives the row from y = 1000 downward. Index 16, BlockNot, sits alone in
			// the fifth row at (80, 360).
			Button<T>(name, canvas, 80 + index % 4 * 160, 1000 - index / 4 * 160, "OnClick");
		}
	}
}
