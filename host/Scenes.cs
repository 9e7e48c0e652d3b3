// Stand-ins for the game's Unity scenes and prefabs, which are not in the repository: each builder
// creates just the objects that the scripts look up by name or need as components, with the game's
// scripts attached as the scene would have them, and blank art. The layer table is here too.
using System;
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// Layer indices used when building objects. Game scripts find layers by name through
	/// LayerMask.NameToLayer, so each index must match the name Register gives it.
	/// </summary>
	public const int LayerUI = 5, LayerEnemy = 8, LayerEventCharacter = 9, LayerCantMoveObject = 10, LayerEventCharacter_CantMove = 11, LayerFrozen = 12, LayerBunapi = 13, LayerGround = 14, LayerPlayer = 15;
	/// <summary>
	/// floorTop is the top edge of the floor collider: Stage_Floor is centred at floorTop - 0.3 and
	/// is 0.6 high, so its top is at -1.2. walkY is the height where characters stand, and matches
	/// the y of ControlRumia's start position.
	/// </summary>
	const float floorTop = -1.2f, walkY = -0.9f;

	public static void Register () {
		string[] layers = LayerMask.layerNames;
		// Index 0 and every constant above get their names here. Indices not set here are left as
		// they are.
		layers[0] = "Default"; layers[LayerUI] = "UI"; layers[LayerEnemy] = "Enemy"; layers[LayerEventCharacter] = "EventCharacter";
		layers[LayerCantMoveObject] = "CantMoveObject"; layers[LayerEventCharacter_CantMove] = "EventCharacter_CantMove";
		layers[LayerFrozen] = "Frozen"; layers[LayerBunapi] = "Bunapi"; layers[LayerGround] = "Ground"; layers[LayerPlayer] = "Player";

		EngineLoop.RegisterScene("title", Title);
		EngineLoop.RegisterScene("opening", Opening);
		EngineLoop.RegisterScene("selectMap", SelectMap);
		EngineLoop.RegisterScene("u", GameScene);
		// Five maps of three stages each, numbered (map - 1) * 10 + s. Map 3 gives stages 20, 21
		// and 22.
		for (int map = 1; map <= 5; map++) {
			for (int s = 0; s < 3; s++) {
				int num = (map - 1) * 10 + s;
				// num is declared inside the loop body, so each lambda captures its own stage
				// number.
				EngineLoop.RegisterScene(StageControl.getStageSceneName(num), () => Stage(num));
			}
			// The for variable map is shared by every iteration. Copying it into m gives each
			// ending lambda its own value instead of the final 6.
			int m = map;
			// The ending scene name is looked up by the map's first stage number, for example 20
			// for map 3.
			EngineLoop.RegisterScene(Ending_modules.getEndingSceneFromStageNum((map - 1) * 10), () => Ending(m));
		}

		EngineLoop.RegisterPrefab("Prefabs/AudioGroup", () => {
			GameObject root = Obj("AudioGroup", null, 0, 0);
			// One child with an AudioSource for each channel name.
			foreach (string name in new[] { "BGM", "SE", "SE2", "SE3", "SE_cursor" }) Obj(name, root, 0, 0).AddComponent<AudioSource>();
		});
		EngineLoop.RegisterPrefab("Prefabs/BlackWall", () => Spr("BlackWall", null, 0, 0).GetComponent<SpriteRenderer>().color = new Color(0, 0, 0, 1));
		EngineLoop.RegisterPrefab("Prefabs/HowToPlay", () => Box(Spr("HowToPlay", null, 0, 0), 9.6f, 5.4f).AddComponent<HowToPlay_update>());
		EngineLoop.RegisterPrefab("Prefabs/Return2TitleS", () => {
			GameObject root = Spr("Return2TitleS", null, 0, 0);
			// The left button gets selectNoYesType 0 (no) and the right button gets 1 (yes).
			Button(Spr("Return2Title_no", root, -0.8f, -0.4f, -3)).AddComponent<RetryNoYes>().selectNoYesType = 0;
			Button(Spr("Return2Title_yes", root, 0.8f, -0.4f, -3)).AddComponent<RetryNoYes>().selectNoYesType = 1;
		});
		EngineLoop.RegisterPrefab("Prefabs/TimeUpControl", () => {
			GameObject root = Spr("TimeUpControl", null, 0, 0);
			Button(Spr("TimeUp_retry", root, -0.8f, -0.4f, -3)).AddComponent<FailedReturnToStage>();
			Button(Spr("TimeUp_title", root, 0.8f, -0.4f, -3)).AddComponent<FailedReturnToTitle>();
		});
		EngineLoop.RegisterPrefab("Prefabs/magic", () => Spr("magic", null, 0, 0).AddComponent<Skill_update>().magicType = 0);
		EngineLoop.RegisterPrefab("Prefabs/magic_ice", () => Spr("magic_ice", null, 0, 0).AddComponent<Skill_update>().magicType = 1);
		EngineLoop.RegisterPrefab("Prefabs/effect_hit", () => Spr("effect_hit", null, 0, 0));
		EngineLoop.RegisterPrefab("Prefabs/DashTimer", () => Spr("DashTimer", null, 0, 0).AddComponent<DashTimer_update>());
	}

	#region helpers

	/// <summary>
	/// The parent is set before localPosition, so the coordinates are relative to the parent. With
	/// a null parent they are world coordinates.
	/// </summary>
	static GameObject Obj (string _name, GameObject _parent, float _x, float _y, float _z = 0, int _layer = 0) {
		GameObject go = new GameObject(_name);
		go.layer = _layer;
		if (_parent != null) go.transform.parent = _parent.transform;
		go.transform.localPosition = new Vector3(_x, _y, _z);
		return go;
	}

	static GameObject Spr (string _name, GameObject _parent, float _x, float _y, float _z = 0, int _layer = 0) {
		GameObject go = Obj(_name, _parent, _x, _y, _z, _layer);
		go.AddComponent<SpriteRenderer>();
		return go;
	}

	/// <summary>
	/// Colliders are triggers by default. Solid objects such as the floor and Stage_Box003A pass
	/// false.
	/// </summary>
	static GameObject Box (GameObject _go, float _w, float _h, bool _trigger = true) {
		BoxCollider2D col = _go.AddComponent<BoxCollider2D>();
		col.size = new Vector2(_w, _h);
		col.isTrigger = _trigger;
		return _go;
	}

	/// <summary>
	/// A 0.8 by 0.4 trigger box, so the buttons can be hit by clicks.
	/// </summary>
	static GameObject Button (GameObject _go) { return Box(_go, 0.8f, 0.4f); }

	static GameObject Inactive (GameObject _go) { _go.SetActive(false); return _go; }

	static GameObject Camera (string _name, GameObject _parent) {
		GameObject go = Obj(_name, _parent, 0, 0, -10);
		// The camera sits at z -10, facing the objects near z 0. An orthographic size of 2.7 is
		// half the view height, so the view is 5.4 units tall, the height of the HowToPlay box.
		go.AddComponent<UnityEngine.Camera>().orthographicSize = 2.7f;
		return go;
	}

	static UILabel Label (GameObject _parent, float _x, float _y, int _lineWidth, int _maxLineCount) {
		// Every label gets the name MessageWindowLabel, which is the name Game.report, Game.Look
		// and ControlRumia's gem message look up.
		UILabel label = Obj("MessageWindowLabel", _parent, _x, _y, -2).AddComponent<UILabel>();
		label.lineWidth = _lineWidth;
		label.maxLineCount = _maxLineCount;
		return label;
	}

	static void Music (GameObject _root, string _file) { _root.AddComponent<MainUpdate>().musicsFile = _file; }

	/// <summary>
	/// The player goes on the Player layer and starts with gravity off. Child points sit at head
	/// +0.28, centre, foot -0.28 and floor -0.32, and ControlRumia's line casts run between them.
	/// The duplicate stays inactive until a dash turns it on. ControlRumia is added after the
	/// children exist, because its Start collects them by name.
	/// </summary>
	static GameObject Rumia (GameObject _parent, float _x, float _y) {
		GameObject rumia = Box(Spr("CharacterRumia", _parent, _x, _y, 0, LayerPlayer), 0.3f, 0.6f);
		rumia.AddComponent<Animator>();
		rumia.AddComponent<Rigidbody2D>().gravityScale = 0;
		Obj("Rumia_head", rumia, 0, 0.28f);
		Obj("Rumia_center", rumia, 0, 0);
		Obj("Rumia_foot", rumia, 0, -0.28f);
		Obj("Rumia_floor", rumia, 0, -0.32f);
		GameObject dup = Inactive(Spr("CharacterRumia_Duplicate", rumia, 0, 0));
		dup.AddComponent<Animator>();
		dup.AddComponent<ControlRumiaDuplicate>();
		rumia.AddComponent<ControlRumia>();
		return rumia;
	}

	#endregion

	#region scenes

	static void Title () {
		GameObject root = Obj("Scene_Title", null, 0, 0);
		Music(root, "masyumaro");
		Camera("Title Camera", root);
		Spr("title_bg", root, 0, 0, 5);
		string[] names = { "Title_start", "Title_opening", "Title_howToPlay" };
		for (int i = 0; i < names.Length; i++) {
			// Buttons stack downward 0.6 apart, at y -0.5, -1.1 and -1.7. itemType is the button's
			// index.
			TitleButtonUpdate button = Box(Spr(names[i], root, 0, -0.5f - 0.6f * i, -1), 1.6f, 0.4f).AddComponent<TitleButtonUpdate>();
			button.itemType = i;
			button.unselectedFileName = "title_button" + i;
			button.selectedFileName = "title_button" + i + "_on";
		}
	}

	static void Opening () {
		// Opening_Update が最後に消すのは "Scene_Title"
		GameObject root = Obj("Scene_Title", null, 0, 0);
		Music(root, "masyumaro");
		Camera("Opening Camera", root);
		// Only op_1 starts visible. op_2 to op_4 and the black overlay start with alpha 0.
		for (int i = 1; i <= 4; i++) Spr("op_" + i, root, 0, 0.4f, 3).GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, i == 1 ? 1 : 0);
		Spr("bg_black2", root, 0, 0, -6).GetComponent<SpriteRenderer>().color = new Color(0, 0, 0, 0);
		Label(root, -4.2f, -1.4f, 30, 0);
		root.AddComponent<Opening_Update>();
	}

	static void SelectMap () {
		GameObject root = Obj("Scene_SelectMap", null, 0, 0);
		Music(root, "07_sanpo");
		Camera("SelectMap Camera", root).AddComponent<CameraUpdate>();
		for (int i = 0; i < 5; i++) {
			// Five maps spaced 1.8 apart, from x -3.6 to 3.6. Each has an explanation sprite and
			// five time sprites 0.25 apart beneath it.
			GameObject map = Box(Spr("Map" + (i + 1), root, -3.6f + 1.8f * i, 0.6f, -1), 1.4f, 1.2f);
			Spr("Explain_Map1", map, 0, -1.0f);
			string[] digits = { "Explain_Map2_label", "Explain_Map2_min", "Explain_Map2_colon", "Explain_Map2_sec10", "Explain_Map2_sec1" };
			for (int d = 0; d < digits.Length; d++) Spr(digits[d], map, -0.5f + 0.25f * d, -1.5f);
			map.AddComponent<SelectMap_update>().mapType = i;
		}
	}

	static void GameScene () {
		// The player is built at (-4.2, walkY), the same point ControlRumia.setStartPosition uses.
		Rumia(null, -4.2f, walkY);
		Camera("Main Camera", null);
		GameObject root = Obj("GameScene_U", null, 0, 0);
		Spr("Stage_BackGround", root, 0, 0, 5);
		Spr("Stage_stageName", root, -3.6f, 2.35f, -1);
		GameObject timer = Obj("Stage_TimerList", root, 3.2f, 2.35f, -1);
		Spr("Stage_num_min", timer, 0, 0);
		Spr("Stage_num_sec10", timer, 0.35f, 0);
		Spr("Stage_num_sec1", timer, 0.6f, 0);
		timer.AddComponent<Timer_update>();

		Spr("MessageWindow", root, 0, 1.7f, -1);
		Label(root, -4.0f, 1.9f, 28, 3);
		Spr("MessageWait", root, 4.0f, 1.4f, -2);
		root.AddComponent<MessageWindowControl>();

		// Ten item slots 0.65 apart, starting at x -4.2. Each icon is on the UI layer at half
		// scale, with its box trigger on and its polygon collider off. itemType -1 marks an empty
		// icon, which ControlRumia.checkItem ignores.
		string[] letters = { "AAA", "BBB", "CCC", "DDD", "EEE", "FFF", "GGG", "HHH", "III", "JJJ" };
		for (int i = 0; i < letters.Length; i++) {
			GameObject slot = Spr("Stage_itemSlot" + letters[i], root, -4.2f + 0.65f * i, -2.3f, -5);
			GameObject icon = Spr("Stage_item_icon" + letters[i], slot, 0, 0, 0, LayerUI);
			icon.transform.localScale = new Vector3(0.5f, 0.5f, 1);
			icon.AddComponent<BoxCollider2D>().isTrigger = true;
			PolygonCollider2D poly = icon.AddComponent<PolygonCollider2D>();
			poly.isTrigger = true;
			poly.enabled = false;
			icon.AddComponent<GameItems>().itemType = -1;
		}

		for (int i = 0; i < 5; i++) {
			// Gems TresureItemsA to TresureItemsE get itemType 1 to 5.
			GameObject gem = Spr("TresureItems" + (char)('A' + i), root, 1.2f + 0.3f * i, 2.35f, -1);
			gem.AddComponent<TresureItems_update>().itemType = i + 1;
		}

		Button(Spr("Stage_startButton", root, 3.663f, -1.357f, -2, LayerUI)).AddComponent<StartButton>();
		// The retry button starts far off screen at x -10 and fully transparent.
		GameObject retry = Button(Spr("retryButton", root, -10, 0.2f, -2, LayerUI));
		retry.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
		retry.AddComponent<RetryButton>();
		Button(Spr("returnButton", root, 4.3f, 1.2f, -2, LayerUI)).AddComponent<ReturnToTitleButton>();

		Music(root, "04_mori");
		root.AddComponent<StageMain>();
	}

	// 床、右の出口、グリッド、そしてコードがそのステージで名前を呼ぶもの
	static void Stage (int _num) {
		// The floor is solid, on the Ground layer, and 9.5 wide, the same as
		// ControlRumia.stageWidth. Eight grid cells sit 0.8 apart, from x -2.4 to 3.2.
		GameObject root = Obj(StageControl.getStageName(_num), null, 0, 0);
		Box(Spr("Stage_Floor", root, 0, floorTop - 0.3f, 1, LayerGround), 9.5f, 0.6f, false);
		Spr("Stage_Exit", root, 4.5f, walkY, 1);
		for (int i = 0; i < 8; i++) Box(Spr("Stage_Grid_" + (i + 1), root, -2.4f + 0.8f * i, walkY, -1, LayerUI), 0.5f, 0.5f).AddComponent<GameItemGrid>();

		// Stage 21 gives map 3.
		int map = _num / 10 + 1;
		// Stage numbers without a case get only the floor, the exit and the grid.
		switch (_num) {
		case 0:
			Box(Spr("Stage_Rock001A", root, 0.0f, floorTop + 0.2f, 0, LayerCantMoveObject), 0.3f, 0.4f);
			break;
		case 1:
			Circle(root, "MagicCircle001_B", -1.0f, 0.8f, 2.8f);
			break;
		case 12:
			Circle(root, "MagicCircle002C_C", -1.0f, 1.4f, 3.2f);
			Enemy(root, "Stage_Slime002C", 0.2f);
			break;
		case 20:
			Box(Spr("Stage_Box003A", root, 0.4f, walkY, 0, LayerEventCharacter_CantMove), 0.4f, 0.6f, false).AddComponent<EventObject_update>().objectType = 5;
			break;
		case 21:
			Maki(root, "Stage_Maki_Stage3_B001", 0.0f);
			Bunapi(root, "Stage_Bunapi003B1", 0.9f);
			Circle(root, "MagicCircle003_B1", 0.3f, 1.8f, 3.6f);
			break;
		case 22:
			Circle(root, "MagicCircle003_C", -1.0f, 0.8f, 2.8f);
			break;
		case 30:
			Enemy(root, "Stage_Slime004A", 0.6f);
			break;
		case 40:
			Circle(root, "MagicCircle005_A", -1.0f, 0.8f, 2.8f);
			break;
		case 41:
			Circle(root, "MagicCircle005_B", -1.0f, 0.8f, 2.8f);
			break;
		case 42:
			Circle(root, "MagicCircle005_C", -2.0f, -1.2f, 0.2f);
			Maki(root, "Stage_Maki_Stage5_C001", 1.2f);
			Bunapi(root, "Stage_Bunapi005C1", 2.4f);
			Circle(root, "MagicCircle005_C3", 1.8f, 3.0f, 3.9f);
			break;
		}

		// 各マップのステージBに、そのマップの宝石
		if (_num % 10 == 1) {
			GameObject gem = Box(Spr("Stage_Tresure00" + map, root, -1.8f, walkY, 0), 0.3f, 0.3f);
			TresureItems_update tresure = gem.AddComponent<TresureItems_update>();
			tresure.itemType = map;
			tresure.isDroped = true;
			Inactive(Spr("Stage_Tresure00" + map + "_Effect", root, -1.8f, walkY, -0.5f));
		}
	}

	// スイッチ（"Stage_EventSwitch_" + 魔方陣の名前）、魔方陣とそのエフェクト、出口
	static void Circle (GameObject _root, string _name, float _switchX, float _circleX, float _exitX) {
		// The switch is named from the circle, so its name carries the circle's name. objectType 0
		// with contact enabled makes checkEventObject call GameEvents.doButtons with that name
		// when the player stands on it.
		EventObject_update sw = Box(Spr("Stage_EventSwitch_" + _name, _root, _switchX, floorTop + 0.2f, 0, LayerEventCharacter), 0.3f, 0.4f).AddComponent<EventObject_update>();
		sw.objectType = 0;
		sw.isContactEnable = 1;
		Box(Spr(_name, _root, _circleX, floorTop + 0.2f, 0, LayerEventCharacter), 0.4f, 0.4f).AddComponent<EventObject_update>().objectType = 1;
		Inactive(Spr(_name + "_Effect", _root, _circleX, walkY));
		// The _After object gets no collider, so the player's line casts cannot hit it.
		Spr(_name + "_After", _root, _exitX, floorTop + 0.05f).AddComponent<EventObject_update>().objectType = 1;
		Inactive(Spr(_name + "_AfterEffect", _root, _exitX, walkY));
	}

	static void Maki (GameObject _root, string _name, float _x) {
		// On the EventCharacter_CantMove layer, with objectType 2 and an inactive _Child sprite
		// 0.2 above it.
		GameObject maki = Box(Spr(_name, _root, _x, walkY, 0, LayerEventCharacter_CantMove), 0.4f, 0.4f);
		maki.AddComponent<Animator>();
		maki.AddComponent<EventObject_update>().objectType = 2;
		Inactive(Spr(_name + "_Child", _root, _x, walkY + 0.2f));
	}

	// 左向き（localScale.x 1）、子は前（左）を見るポイント
	static void Bunapi (GameObject _root, string _name, float _x) {
		// Gravity starts off. The _front point sits 0.3 to the left, the side it faces.
		GameObject bunapi = Box(Spr(_name, _root, _x, walkY, 0, LayerBunapi), 0.4f, 0.6f);
		Obj(_name + "_front", bunapi, -0.3f, 0);
		bunapi.AddComponent<Animator>();
		bunapi.AddComponent<Rigidbody2D>().gravityScale = 0;
		EventObjectForBunapi_update up = bunapi.AddComponent<EventObjectForBunapi_update>();
		up.startAnimation = string.Empty;
	}

	static void Enemy (GameObject _root, string _name, float _x) {
		// On the Enemy layer, which ControlRumia.checkFailed casts against.
		GameObject enemy = Box(Spr(_name, _root, _x, floorTop + 0.2f, 0, LayerEnemy), 0.4f, 0.4f);
		enemy.AddComponent<Animator>();
		enemy.AddComponent<EnemyUpdate>();
	}

	static void Ending (int _map) {
		Camera("Ending_Main Camera", null);
		GameObject roll = Obj("SceneEnding_Roll", null, 0, 0);
		Spr("roll", roll, 0, 0, 2);
		Spr("BG_ending1", roll, 0, 0, 4);
		// The two ending backgrounds sit 11.4 apart along x.
		Spr("BG_ending2", roll, 11.4f, 0, 4);
		roll.AddComponent<EndingRollUpdate>();
		roll.AddComponent<EndingScrollUpdate>();

		GameObject root = Obj("GameScene_EndingStage", null, 0, 0);
		Spr("end_bg1", root, 0, 0, 3);
		Rumia(root, -1.0f, walkY);
		Spr("Box", root, 0.5f, walkY).AddComponent<Animator>();
		Inactive(Spr("Box_Effect", root, 0.5f, walkY + 0.3f));
		switch (_map) {
		case 1: Inactive(Spr("end1_1", root, 0, 0.8f)); Inactive(Spr("end1_2", root, 0, 0.8f)); break;
		case 2: Inactive(Spr("end2_1", root, 0, 0.8f)); Inactive(Spr("end2_2", root, 0, 0.8f)); break;
		// Map 3 gets an active Box1 sprite. The other maps get inactive end sprites.
		case 3: Spr("Box1", root, 0.5f, walkY); break;
		case 4: Inactive(Spr("end4_0", root, 0, 0.8f)); break;
		case 5: Inactive(Spr("end5_0", root, 0, 0.8f)); break;
		}
		Label(root, -4.0f, 1.9f, 30, 0);
		Spr("bg_black", root, 0, 0, -6).GetComponent<SpriteRenderer>().color = new Color(0, 0, 0, 0);
		Music(root, "masyumaro");
		switch (_map) {
		case 1: root.AddComponent<EndingScenes_Stage001>(); break;
		case 2: root.AddComponent<EndingScenes_Stage002>(); break;
		case 3: root.AddComponent<EndingScenes_Stage003>(); break;
		case 4: root.AddComponent<EndingScenes_Stage004>(); break;
		case 5: root.AddComponent<EndingScenes_Stage005>(); break;
		}
	}

	#endregion
}
