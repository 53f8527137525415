using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Example {
	/// <summary>
	/// Every stage scene (Stage1-1 ... Stage6-5, StageEX-1 ... StageEX-3) from one builder, as the editor
	/// lays it out: camera, bunny, HUD and modals, touch area, walls, speed-up areas, background, the
	/// floor generator with its block layouts, and the pools on "Manager". A screen (floor) is 160 units
	/// tall (orthographic size 80); blocks sit in five lanes, 18 apart in rows 9 apart (the bombs' grid)
	/// or 22 apart in rows 11 apart (the surround bomb's grid).
	/// </summary>
	public static class StageScene {
		// Block kinds: N normal, 2/3 limit, F fever, H/V/B horizontal/vertical/both bomb, C cross bomb,
		// S surround bomb, I invisible, L light down, R recovery, W slow down, D time minus, P time plus,
		// A barrier, O bounce, X death.
		const string Kinds = "N23FHVBCSILRWDPAOX";
		// The kinds each area brings in, area 1 to 6 (the horizontal and vertical bombs come with Stage1-2).
		static readonly string[] AreaKinds = { "2F", "B3CI", "LRW", "DP", "AOX", "S" };
		static readonly string[] Costumes = { "Normal", "Hero", "Marin", "Savanna", "Angel", "Protect", "Joker" };

		public static void Build(string name){
			bool ex = name.StartsWith("StageEX-");
			int area = ex ? 6 : name[5] - '1';
			int stage = name[name.Length - 1] - '1';
			string kinds = ex ? Kinds.Substring(1) : AreaKinds[area] + (area == 0 && stage > 0 ? "HV" : "");
			string older = "";
			for(int a = 0; a < area; a++) older += AreaKinds[a] + (a == 0 ? "HV" : "");

			Manager();
			GameObject canvas = Canvas(name);
			GameObject player = Player();
			Camera(player);
			GameObject touch = SceneKit.Obj("TouchManager");
			touch.AddComponent<Image>();
			touch.AddComponent<TouchManager>().lineRenderer = Line();
			SceneKit.Obj("TapManager").AddComponent<TapManager>();
			LineRenderer dummy = SceneKit.Obj("LineDummy").AddComponent<LineRenderer>();
			dummy.gameObject.AddComponent<LineDummy>().lineColors = SceneKit.Materials("line", 7);
			Ground();
			// One speed-up strip near the top of each floor, clear of the bombs' rows (whose blasts probe
			// one unit around each block for any box).
			for(int k = 0; k < 10; k++){
				BoxCollider2D strip = SceneKit.Obj("SpeedUpArea", null, 0, 160 * k + 48).AddComponent<BoxCollider2D>();
				strip.size = new Vector2(90, 4);
				strip.isTrigger = true;
				strip.gameObject.AddComponent<SpeedUpArea>();
			}
			Background();

			// The floor generator: the tutorial's own in Stage1-1, the random ones in two extra stages.
			GameObject floor = FloorPrefab();
			if(name == "Stage1-1"){
				TutorialStageManager t = SceneKit.Obj("TutorialStageManager").AddComponent<TutorialStageManager>();
				t.Floor = floor;
				t.Stage = Layouts(kinds, "", 10, true);
			}else if(name == "StageEX-2"){
				FloorGenerate f = SceneKit.Obj("FloorGenerate").AddComponent<FloorGenerate>();
				f.FloorTemplate = floor;
				f.ObstacleLayer = ObstacleLayer();
				f.Item = Block(EngineHost.NewPrefab("BlockIncrementTime"), 'P', 0, 0, 20, 10);
				f.BadItem = Block(EngineHost.NewPrefab("BlockDeath"), 'X', 0, 0, 20, 10);
			}else if(name == "StageEX-3"){
				StageGenerate g = SceneKit.Obj("StageGenerate").AddComponent<StageGenerate>();
				g.stage = Layouts(kinds, older, 5, false);
				g.ObstacleLayer = ObstacleLayer();
			}else{
				StageManager m = SceneKit.Obj("StageManager").AddComponent<StageManager>();
				m.Floor = floor;
				m.Stage = Layouts(kinds, older, 5, false);
			}
		}

		// "Manager": one pool for each name the scripts ask for, each prefab with the scripts it carries.
		static void Manager(){
			GameObject manager = SceneKit.Obj("Manager");
			manager.AddComponent<BoundManager>();
			List<GameObject> prefabs = new List<GameObject>();
			// Effects handed their pool by InstanceMethod: they go back after a while.
			foreach(string n in new[] { "EffectNot", "EffectTap", "FloorEffect", "GameOver", "GameOverEffect", "StageClearEffect",
				"EffectLimitNotBreak", "EffectNormal", "EffectFever", "EffectBomb", "EffectBarrier", "EffectBounce", "EffectDeath",
				"EffectDetectTime", "EffectIncrementTime", "EffectLightDown", "EffectLimit", "EffectRecovery", "EffectSlowDown" })
				prefabs.Add(Effect(n, n.StartsWith("Effect") ? 0.5f : 1f));
			prefabs.Find(p => p.name == "StageClearEffect").AddComponent<SortingLayer>();
			foreach(string c in Costumes) prefabs.Add(Effect("Start" + c, 0.5f));
			GameObject jump = Effect("EffectJump", 0.5f);
			jump.AddComponent<ParticleAnimator>();
			jump.AddComponent<ParticleRenderer>();
			jump.AddComponent<JumpDai>();
			prefabs.Add(jump);
			// The bunny's jump trail, one per costume, played and stopped by Player.
			foreach(string c in Costumes){
				GameObject p = EngineHost.NewPrefab("Jump" + c);
				p.AddComponent<ParticleSystem>();
				p.AddComponent<EffectSortOrder>().sortingLayer = "Effect";
				prefabs.Add(p);
			}
			GameObject best = EngineHost.NewPrefab("BestScoreEffect");
			best.AddComponent<PooledParticleSystem>();
			best.AddComponent<SortingLayer>();
			prefabs.Add(best);
			GameObject explode = EngineHost.NewPrefab("Explode");
			explode.AddComponent<SpriteRenderer>().sprite = SceneKit.Sprite("explode0");
			explode.AddComponent<Animator>();
			explode.AddComponent<Explode>();
			explode.AddComponent<Explosion>();
			prefabs.Add(explode);
			GameObject up = EngineHost.NewPrefab("Upfloor");
			up.AddComponent<SpriteRenderer>().sprite = SceneKit.Sprite("upfloor0");
			up.AddComponent<Upfloor>();
			prefabs.Add(up);
			// Effects that ride on the bunny (tag Effect) and go back to Manager when done; barriers last 10 s.
			foreach(string n in new[] { "Barrier", "InitialBarrier", "LightDown", "SlowDown" }){
				GameObject p = EngineHost.NewPrefab(n);
				p.tag = "Effect";
				p.AddComponent<SpriteRenderer>().sprite = SceneKit.Sprite(n.ToLower() + "0");
				p.AddComponent<EffectScript>().name = n;
				if(n.EndsWith("Barrier")){
					p.AddComponent<DestroySecondLater>().num = 10;
					SceneKit.Obj(n + "Image", p).AddComponent<SpriteRenderer>().sprite = SceneKit.Sprite(n.ToLower() + "1");
				}
				prefabs.Add(p);
			}
			foreach(GameObject p in prefabs) manager.AddComponent<GameObjectPool>().prefab = p;
		}

		static GameObject Effect(string name, float time){
			GameObject p = EngineHost.NewPrefab(name);
			p.AddComponent<ParticleSystem>();
			p.AddComponent<DestroyEffect>().time = time;
			p.AddComponent<EffectSortOrder>().sortingLayer = "Effect";
			return p;
		}

		static GameObject Canvas(string name){
			GameObject canvas = SceneKit.Obj("Canvas");
			canvas.AddComponent<Canvas>();
			CanvasManager cm = canvas.AddComponent<CanvasManager>();
			canvas.AddComponent<MyCanvas>();
			cm.floorSprites = SceneKit.Sprites("floor", 10);
			cm.starSprites = SceneKit.Sprites("star", 3);
			Image(SceneKit.Obj("Floor", canvas), "floor0");

			// Timer: ones, tens and tenths digits beside it, and the decimal point.
			Timer timer = Image(SceneKit.Obj("Timer", canvas), "timer").gameObject.AddComponent<Timer>();
			timer.numSprites = SceneKit.Sprites("num", 10);
			timer.nums = new GameObject[3];
			for(int i = 0; i < 3; i++) timer.nums[i] = Image(SceneKit.Obj("TimerNum" + i, canvas), "num9").gameObject;
			GameObject point = Image(SceneKit.Obj("Point", canvas), "point").gameObject;

			GameObject ready = Image(SceneKit.Obj("Ready", canvas), "ready").gameObject;
			ready.AddComponent<AudioSource>().clip = SceneKit.Clip("CountDown");
			ready.AddComponent<CountDownManager>();
			ready.AddComponent<CountDown>();
			Image(SceneKit.Obj("GameStart", canvas, null, false), "gamestart");
			GameObject stageName = Text(SceneKit.Obj("StageName", canvas)).gameObject;
			stageName.AddComponent<StageName>();
			Text(SceneKit.Obj("AreaName", canvas)).gameObject.AddComponent<AreaName>();
			Button<Stop>("Stop", canvas);

			GameObject pause = SceneKit.Obj("Modal", canvas, null, false);
			Image(pause, "modal");
			Button<Return>("Return", pause);
			Button<Retry>("Retry", pause);
			Button<StageSelectButton>("StageSelect", pause);
			MenuScenes.Sound(canvas, pause, true);

			GameObject over = SceneKit.Obj("GameOverModal", canvas, null, false);
			Image(over, "gameovermodal");
			Image(SceneKit.Obj("GameOver", over), "gameover").gameObject.AddComponent<GameOver>();
			Button<Retry>("Retry", over);
			Button<ContinueButton>("ContinueButton", over);
			Button<StageSelectButton>("StageSelect", over);

			GameObject cont = SceneKit.Obj("ContinueModal", canvas, null, false);
			Image(cont, "continuemodal");
			Text(SceneKit.Obj("ContinueText", cont)).gameObject.AddComponent<ContinueText>();
			Button<Continue>("Continue", cont).pa = cont;
			Button<ContinueBack>("ContinueBack", cont);

			GameObject result = SceneKit.Obj("ResultModal", canvas, null, false);
			Image(result, "resultmodal");
			cm.stars = Image(SceneKit.Obj("Stars", result), "stars").gameObject;
			cm.timeScore = Text(SceneKit.Obj("TimeScore", result)).gameObject;
			cm.bestTimeScore = Text(SceneKit.Obj("BestTimeScore", result)).gameObject;
			// Transparent until a new best time blinks it.
			Image best = Image(SceneKit.Obj("BestTime", result), "besttime");
			best.color = new Color(1f, 1f, 1f, 0f);
			cm.bestTimeImage = best.gameObject;
			GameObject costumes = SceneKit.Obj("Costumes", result);
			cm.costumeSprites = new GameObject[7];
			for(int i = 0; i < 7; i++) cm.costumeSprites[i] = Image(SceneKit.Obj("Costume" + i, costumes), "costume" + i).gameObject;
			Button<Retry>("Retry", result);
			Next next = Button<Next>("Next", result);
			Button<StageSelectButton>("StageSelect", result);
			Share share = Button<Share>("Share", result);
			share.stageName = stageName;
			share.scoreNum = cm.timeScore;

			// The unlock popup slides in over the result; its tap slides it out and shows Next again.
			GameObject open = SceneKit.Obj("StageOpen", canvas, null, false);
			Image(open, "stageopen");
			StageOpenPopUp popup = open.AddComponent<StageOpenPopUp>();
			SceneKit.Wire(open, popup, "OnClick");
			popup.button = next.gameObject;
			popup.stageTitle = Text(SceneKit.Obj("StageTitle", open, null, false)).gameObject;
			popup.stageNum = Text(SceneKit.Obj("StageNum", open, null, false)).gameObject;
			popup.areaTitle = Text(SceneKit.Obj("AreaTitle", open, null, false)).gameObject;
			popup.text = Text(SceneKit.Obj("Text", open)).gameObject;
			cm.stageOpen = open;

			if(name == "Stage1-1"){
				GameObject tutorial = SceneKit.Obj("Tutorial", canvas, null, false);
				Image(tutorial, "tutorial");
				TutorialManager tm = tutorial.AddComponent<TutorialManager>();
				tm.tutorialSprites = SceneKit.Sprites("tutorial", 4);
				tm.Ready = ready;
				tm.Timer = timer.gameObject;
				tm.TimerNum0 = timer.nums[0];
				tm.TimerNum1 = timer.nums[1];
				tm.TimerNum2 = timer.nums[2];
				tm.point = point;
				Text(SceneKit.Obj("TutorialTitle", tutorial));
				Image(SceneKit.Obj("TutorialImage", tutorial), "tutorial0");
				Image(SceneKit.Obj("TutorialAnimation", tutorial), "tutorialanimation0").gameObject
					.AddComponent<TutorialAnimation>().tutorialImages = SceneKit.Sprites("tutorialanimation", 3);
				Text(SceneKit.Obj("TutorialDescription", tutorial));
				Button<TutorialLeft>("TutorialLeft", tutorial);
				Text(SceneKit.Obj("TutorialPageNum", tutorial));
				Button<TutorialRight>("TutorialRight", tutorial);
				Image(SceneKit.Obj("TutorialEvaluation", tutorial, null, false), "evaluation");
				Button<TutorialClose>("TutorialClose", tutorial);
				cm.tutorial = tutorial;
			}
			return canvas;
		}

		static GameObject Player(){
			GameObject player = SceneKit.Obj("Player", null, "Player");
			player.AddComponent<SpriteRenderer>().sprite = Sized("bunnyStand0", 10, 10);
			player.AddComponent<Rigidbody2D>().gravityScale = 40;
			player.AddComponent<BoxCollider2D>().size = new Vector2(10, 10);
			Player p = player.AddComponent<Player>();
			p.bunnyStandSprites = SceneKit.Sprites("bunnyStand", 8);
			p.bunnyBallSprites = SceneKit.Sprites("bunnyBall", 8);
			foreach(Sprite s in p.bunnyStandSprites) s.size = new Vector2(10, 10);
			foreach(Sprite s in p.bunnyBallSprites) s.size = new Vector2(10, 10);
			SceneKit.Obj("JumpParticle", player).AddComponent<JumpParticle>();
			SceneKit.Obj("FeverParticle", player, null, false).AddComponent<ParticleSystem>();
			return player;
		}

		// After the bunny, so that its costume parameters are set when the camera reads them.
		static void Camera(GameObject player){
			GameObject cam = SceneKit.Obj("MainCamera", null, "MainCamera");
			cam.transform.position = new Vector3(0, 0, -10);
			Camera c = cam.AddComponent<Camera>();
			c.orthographicSize = 80;
			MainCamera mc = cam.AddComponent<MainCamera>();
			mc.player = player;
			GameObject line = EngineHost.NewPrefab("InitialLine");
			line.AddComponent<LineRenderer>();
			line.AddComponent<BoxCollider2D>().isTrigger = true;
			line.AddComponent<InitialLine>().lineColors = SceneKit.Materials("line", 7);
			mc.initialLine = line;
			// The walls and the cleanup area below the screen go with the camera.
			foreach(string n in new[] { "WallLeft", "WallRight" }){
				GameObject wall = SceneKit.Obj(n, cam, n == "WallLeft" ? -50 : 50, 0);
				wall.AddComponent<BoxCollider2D>().size = new Vector2(10, 200);
				wall.AddComponent<Wall>();
			}
			GameObject below = SceneKit.Obj("DestroyArea", cam, 0, -100);
			BoxCollider2D b = below.AddComponent<BoxCollider2D>();
			b.size = new Vector2(120, 20);
			b.isTrigger = true;
			below.AddComponent<DestroyArea>();
		}

		static GameObject Line(){
			GameObject line = EngineHost.NewPrefab("Line");
			line.AddComponent<LineRenderer>();
			line.AddComponent<BoxCollider2D>().isTrigger = true;
			line.AddComponent<Line>().lineColors = SceneKit.Materials("line", 7);
			return line;
		}

		// The ground under the first floor: touching it ends the run.
		static void Ground(){
			GameObject ground = SceneKit.Obj("Ground", null, 0, -75);
			ground.AddComponent<SpriteRenderer>().sprite = SceneKit.Sprite("ground");
			ground.AddComponent<BoxCollider2D>().size = new Vector2(90, 10);
			ground.AddComponent<Floor>();
		}

		static void Background(){
			GameObject bg = SceneKit.Obj("BackGround");
			bg.AddComponent<SpriteRenderer>().sprite = SceneKit.Sprite("background0");
			bg.AddComponent<Animator>();
			bg.AddComponent<BackGround>();
			GameObject anim = SceneKit.Obj("BackGroundAnimation");
			anim.AddComponent<SpriteRenderer>().sprite = SceneKit.Sprite("backgroundanimation0");
			anim.AddComponent<Animator>();
			anim.AddComponent<BackGroundAnimation>();
			GameObject liners = SceneKit.Obj("BackGroundLinerManager");
			BackGroundLinerManager m = liners.AddComponent<BackGroundLinerManager>();
			m.linerSprites = SceneKit.Sprites("liner", 7);
			m.rightVerticalLiner = Liner<BackGroundVertialLiner>("RightVerticalLiner", liners);
			m.leftVerticalLiner = Liner<BackGroundVertialLiner>("LeftVerticalLiner", liners);
			m.upperRightLiner = Liner<BackGroundRightLiner>("UpperRightLiner", liners);
			m.lowerRightLiner = Liner<BackGroundRightLiner>("LowerRightLiner", liners);
			m.upperLeftLiner = Liner<BackGroundLeftLiner>("UpperLeftLiner", liners);
			m.lowerLeftLiner = Liner<BackGroundLeftLiner>("LowerLeftLiner", liners);
			m.upperRightLiner.GetComponent<BackGroundRightLiner>().isUpper = true;
			m.upperLeftLiner.GetComponent<BackGroundLeftLiner>().isUpper = true;
		}

		static GameObject Liner<T>(string name, GameObject parent) where T : MonoBehaviour {
			GameObject go = SceneKit.Obj(name, parent);
			go.AddComponent<SpriteRenderer>();
			go.AddComponent<T>();
			return go;
		}

		static GameObject FloorPrefab(){
			GameObject floor = EngineHost.NewPrefab("Floor");
			floor.AddComponent<SpriteRenderer>().sprite = SceneKit.Sprite("floorline");
			floor.AddComponent<DestroyObject>();
			return floor;
		}

		// A row of normal blocks across the five wide lanes.
		static GameObject ObstacleLayer(){
			GameObject layer = EngineHost.NewPrefab("ObstacleLayer");
			layer.tag = "ObstacleLayer";
			layer.AddComponent<BoxCollider2D>().size = new Vector2(110, 4);
			layer.AddComponent<DestroyObject>();
			for(int j = 0; j < 5; j++) Block(SceneKit.Obj("BlockNormal", layer), 'N', -44 + 22 * j, 0, 20, 4);
			return layer;
		}

		/// <summary>
		/// count block layouts, each a prefab holding five lines (left to right) of blocks (top to bottom)
		/// below its origin: normal blocks with two of kinds (in turn) and one of older; a layout with a
		/// surround bomb uses the wide grid, where the bombs of the narrow grid are left out. One or two
		/// lines of each layout are shorter than the rest.
		/// </summary>
		static GameObject[] Layouts(string kinds, string older, int count, bool tutorial){
			GameObject[] layouts = new GameObject[count];
			for(int k = 0; k < count; k++){
				char[] cells = new string('N', 20).ToCharArray();
				if(!(tutorial && k < 2)){
					cells[5 + (2 * k + 1) % 5] = kinds[k % kinds.Length];
					cells[10 + (3 * k + 3) % 5] = kinds[(k + 1) % kinds.Length];
					if(older.Length > 0) cells[15 + k % 5] = older[k % older.Length];
				}
				string s = new string(cells);
				bool wide = s.Contains("S");
				// Lines differ in length: some keep only their top block.
				int[] length = { 4, 4, 4, 4, 4 };
				if(wide){
					// Two surround bombs side by side on the third row, between two one-block lanes.
					s = s.Replace('S', 'N');
					foreach(char b in "HVBC") s = s.Replace(b, 'N');
					cells = s.ToCharArray();
					cells[11] = cells[12] = 'S';
					s = new string(cells);
					length[0] = length[3] = 1;
				}else{
					// The first line of normal blocks alone (at most three lines hold another kind).
					int j = 0;
					while(s[5 + j] != 'N' || s[10 + j] != 'N' || s[15 + j] != 'N') j++;
					length[j] = 1;
				}
				GameObject root = EngineHost.NewPrefab("Obstacles" + k);
				root.AddComponent<DestroyObject>();
				for(int j = 0; j < 5; j++){
					float x = wide ? -44 + 22 * j : -36 + 18 * j;
					GameObject line = SceneKit.Obj("Line" + j, root, x, 0);
					for(int r = 0; r < length[j]; r++)
						Block(SceneKit.Obj("Block", line), s[5 * r + j], x, wide ? -11 * r : -9 * r, wide ? 20 : 16, wide ? 10 : 8);
				}
				layouts[k] = root;
			}
			return layouts;
		}

		/// <summary>Makes go a block of that kind at (x, y): the kind's own script and ObstacleParts.</summary>
		static GameObject Block(GameObject go, char kind, float x, float y, float w, float h){
			string[] names = { "Normal", "Limit2", "Limit3", "Fever", "HorizontalBomb", "VerticalBomb", "Bomb", "CrossBomb",
				"SurroundBomb", "Not", "LightDown", "Recovery", "SlowDown", "DeductTime", "IncrementTime", "Barrier", "Bounce", "Death" };
			int index = Kinds.IndexOf(kind);
			go.name = "Block" + names[index];
			go.transform.position = new Vector3(x, y, 0);
			bool bomb = "HVBC".IndexOf(kind) >= 0;
			go.tag = bomb || kind == 'S' ? "ObstacleBomb" : "Obstacle";
			SpriteRenderer sr = go.AddComponent<SpriteRenderer>();
			sr.sprite = Sized("block" + index, w, h);
			sr.enabled = kind != 'I';
			go.AddComponent<BoxCollider2D>().size = new Vector2(w, h);
			// The kind's script comes first: its contact handler acts before the shared landing and
			// breaking (a limit block worn to 0 breaks on that same contact); the invisible block's push
			// comes after the landing, so it keeps its full strength.
			ObstacleParts parts = kind == 'I' ? go.AddComponent<ObstacleParts>() : null;
			switch(kind){
			case '2': case '3':
				ObstacleLimit limit = go.AddComponent<ObstacleLimit>();
				limit.limit = kind - '0';
				limit.sp = SceneKit.Sprites("limit", 4);
				break;
			case 'F': go.AddComponent<ObstacleFever>(); break;
			case 'H': case 'V': case 'B': case 'C':
				ObstacleBomb b = go.AddComponent<ObstacleBomb>();
				b.isHBomb = kind == 'H';
				b.isVBomb = kind == 'V';
				b.isHVBomb = kind == 'B';
				b.isCrossBomb = kind == 'C';
				break;
			case 'S': go.AddComponent<SurroundBomb>(); break;
			case 'I': go.AddComponent<ObstacleNot>(); break;
			case 'L': go.AddComponent<ObstacleLightDown>(); break;
			case 'R': go.AddComponent<ObstacleRecovery>(); break;
			case 'W': go.AddComponent<ObstacleSlowDown>(); break;
			case 'D': go.AddComponent<ObstacleDeductTime>().detectTime = 10; break;
			case 'P': go.AddComponent<ObstacleIncrementTime>().detectTime = -10; break;
			case 'A': go.AddComponent<ObstacleBarrier>(); break;
			case 'O': go.AddComponent<ObstacleBounce>(); break;
			case 'X': go.AddComponent<ObstacleDeath>(); break;
			}
			if(parts == null) parts = go.AddComponent<ObstacleParts>();
			parts.attribute = "LWDOX".IndexOf(kind) >= 0 ? -1 : 0;
			parts.type = "23I".IndexOf(kind) >= 0 ? -1 : 0;
			parts.isBomb = bomb;
			return go;
		}

		static Sprite Sized(string name, float w, float h){
			Sprite s = SceneKit.Sprite(name);
			s.size = new Vector2(w, h);
			return s;
		}

		static Image Image(GameObject go, string sprite){
			Image image = go.AddComponent<Image>();
			image.sprite = SceneKit.Sprite(sprite);
			return image;
		}

		static Text Text(GameObject go){
			return go.AddComponent<Text>();
		}

		static T Button<T>(string name, GameObject parent) where T : MonoBehaviour {
			GameObject go = SceneKit.Obj(name, parent);
			Image(go, name.ToLower());
			T t = go.AddComponent<T>();
			SceneKit.Wire(go, t, "OnClick");
			return t;
		}
	}
}
