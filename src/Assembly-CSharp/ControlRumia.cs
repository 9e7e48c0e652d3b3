/*
 * Moves the player character every physics step using static state: a walk counter set by
 * controlPlayer_Walk, one item action at a time started by startAction, and flags for failure and
 * stage clear. FixedUpdate branches on ThisGameGlobal.rumiaScene: 5 freezes everything, 4 runs the
 * stage change, a nonzero isFaled shows the failure menu once, and otherwise the action and walk
 * advance. Only in scene 2 are items, switches, gems, failure and the goal then checked, in that
 * order. Start stores this object's components and child points in ThisGameGlobal, and the static
 * methods read them from there, so Start must run before those methods are called. Past x 4.75 the
 * next stage slides in over 60 frames, or after a map's last stage the best time is saved and the
 * ending loads.
 */
using UnityEngine;

//ルーミアの操作（CharacterRumiaに付ける）
public class ControlRumia : MonoBehaviour {

	//歩く
	static int walkCount;			//残りの歩くフレーム数
	/// <summary>
	/// Counted down only while walkCount is above 0.
	/// </summary>
	static int walkWaitTime;		//歩き出すまでの待ち
	static string walkAnimation = "isWalk";
	/// <summary>
	/// Units moved per frame. At 50 steps a second that is 1.5 units a second.
	/// </summary>
	static float walkSpeed = 0.03f;

	//アイテムの効果
	static int actionType = -1;		//-1:なし
	/// <summary>
	/// Frames since the current action started. startAction sets it to 0.
	/// </summary>
	static int actionCount;

	//失敗、クリア
	static bool isFailedMenu;
	/// <summary>
	/// Frames left in the stage change, from 60 down to 0.
	/// </summary>
	static int stageClearCount;
	static int nextStageNum;

	//ルーミアが使うアニメーション
	static string[] animationList = new string[]{ "isWalk", "isJump", "isFly", "isSpell" };

	static Vector2 startPosition = new Vector2(-4.2f, -0.9f);
	/// <summary>
	/// Also sets the goal: checkGoal fires once x reaches 4.75.
	/// </summary>
	static float stageWidth = 9.5f;		//StageControl.setNextStagePosition と同じ幅
	static float fallLine = -3.0f;		//画面の下

	void Start () {

		ThisGameGlobal.rumia_object = this.gameObject;
		ThisGameGlobal.rumia_tf = GetComponent<Transform>();
		ThisGameGlobal.rumia_spr = GetComponent<SpriteRenderer>();
		ThisGameGlobal.rumia_rigid2D = GetComponent<Rigidbody2D>();
		ThisGameGlobal.rumia_ani = GetComponent<Animator>();

		//子のポイント
		foreach(Transform t in GetComponentsInChildren<Transform>()) {
			switch(t.name) {
			case "Rumia_foot":
				ThisGameGlobal.rumia_foot = t;
				break;
			case "Rumia_head":
				ThisGameGlobal.rumia_head = t;
				break;
			case "Rumia_center":
				ThisGameGlobal.rumia_center = t;
				break;
			case "Rumia_floor":
				ThisGameGlobal.rumia_floor = t;
				break;
			}
		}
	}

	void FixedUpdate () {

		//タイトルへ戻るか確認中は止まる
		if(ThisGameGlobal.rumiaScene == 5) return;

		//クリア後、次のステージへ
		if(ThisGameGlobal.rumiaScene == 4) {
			updateStageClear();
			return;
		}

		if(ThisGameGlobal.isFaled != 0) {
			updateFailed();
			return;
		}

		// The action is updated before the walk, so a pause or spell that ends this frame lets
		// walking resume in the same frame.
		updateAction();
		updateWalk();

		//ルーミアコントロール中だけ
		if(ThisGameGlobal.rumiaScene != 2) return;

		checkItem();
		checkEventObject();
		checkTresureItem();
		checkFailed();
		checkGoal();
	}

	#region 歩く

	public static void controlPlayer_Walk(int _distance, int _waitTime, string _animation, int _direction) {

		// The cast truncates, so _distance 1 gives 1 / 0.03 ≈ 33.3, which becomes 33 frames. A
		// _direction of 0 keeps the current facing; otherwise it is written to localScale.x.
		walkCount = (int)(_distance / walkSpeed);
		walkWaitTime = _waitTime;
		walkAnimation = _animation;

		if(_direction != 0) {
			Vector3 scale = ThisGameGlobal.rumia_tf.localScale;
			scale.x = _direction;
			ThisGameGlobal.rumia_tf.localScale = scale;
		}
		ThisGameGlobal.rumia_ani.SetBool(walkAnimation, true);
	}

	void updateWalk() {

		if(walkCount <= 0) return;

		if(walkWaitTime > 0) {
			walkWaitTime--;
			return;
		}

		//魔法、一時停止の間は立ち止まる
		if(actionType == 2 || actionType == 3 || actionType == 4) return;

		// localScale.x is ±1, so each frame moves ±0.03, or ±0.06 while dashing or jumping.
		float direction = ThisGameGlobal.rumia_tf.localScale.x;
		float speed = walkSpeed;
		if(ThisGameGlobal.isDash || actionType == 0) {
			speed *= 2;		//ダッシュ、ジャンプは速い
		}

		//障害物で止まる
		if(ThisGameGlobal.rumiaScene == 2) {
			Vector2 center = ThisGameGlobal.rumia_center.position;
			Vector2 front = new Vector2(center.x + 0.2f * direction, center.y);
			// Something on CantMoveObject within 0.2 ahead of the centre ends the walk entirely,
			// not just for this frame. This check runs only in scene 2.
			if(Physics2D.Linecast(center, front, 1 << LayerMask.NameToLayer("CantMoveObject"))) {
				walkCount = 0;
				ThisGameGlobal.rumia_ani.SetBool(walkAnimation, false);
				return;
			}
		}

		Vector2 pos = ThisGameGlobal.rumia_tf.position;
		pos.x += speed * direction;
		ThisGameGlobal.rumia_tf.position = pos;

		walkCount--;
		if(walkCount == 0) {
			ThisGameGlobal.rumia_ani.SetBool(walkAnimation, false);
		}
	}

	#endregion

	#region アイテムの効果

	//置いたアイコンに着いたら一度だけ効果を使う
	void checkItem() {

		//ダッシュ中はアイテムに反応しない
		if(ThisGameGlobal.cantGetItem) return;

		// Disabling the icon's collider makes each placed item fire only once.
		Collider2D col = Physics2D.OverlapPoint(ThisGameGlobal.rumia_center.position);
		if(!col) return;

		GameItems item = col.GetComponent<GameItems>();
		if(item == null || item.itemType == -1) return;

		col.enabled = false;
		startAction(item.itemType);
	}

	public static void startAction(int _itemType) {

		// The previous action is ended first, so its animation and gravity are restored before the
		// new one starts.
		endAction();

		// A copy of the scale, used for the facing offset of spells and for items that turn the
		// character.
		Vector3 scale = ThisGameGlobal.rumia_tf.localScale;
		actionCount = 0;

		switch(_itemType) {
		case 0:		//ジャンプ
			actionType = 0;
			ThisGameGlobal.rumia_ani.SetBool("isJump", true);
			ThisGameGlobal.rumia_rigid2D.velocity = new Vector2(0, 3.5f);
			break;
		case 6:		//ほうき(右)
		case 7:		//ほうき(左)
			scale.x = (_itemType == 6) ? 1 : -1;
			ThisGameGlobal.rumia_tf.localScale = scale;
			actionType = 1;
			setGravity(false);
			ThisGameGlobal.rumia_ani.SetBool("isFly", true);
			break;
		case 1:		//ほうき
			actionType = 1;
			setGravity(false);
			ThisGameGlobal.rumia_ani.SetBool("isFly", true);
			break;
		case 2:		//火の魔法
		case 4:		//氷の魔法
			actionType = _itemType;
			ThisGameGlobal.rumia_ani.SetBool("isSpell", true);
			ThisGameGlobal.rumia_ani.SetBool(walkAnimation, false);
			Vector3 magicPos = ThisGameGlobal.rumia_center.position;
			// The spell appears 0.3 in front of the centre, on the side the character faces.
			magicPos.x += 0.3f * scale.x;
			if(_itemType == 2) {
				Module_ThisGame.createMagic(magicPos, ThisGameGlobal.isMagicFruit, "Prefabs/magic");
			} else {
				Module_ThisGame.createMagic(magicPos, ThisGameGlobal.isMagicFruit, "Prefabs/magic_ice");
			}
			break;
		case 3:		//一時停止
			actionType = 3;
			ThisGameGlobal.rumia_ani.SetBool(walkAnimation, false);
			break;
		case 5:		//方向転換
			// Turning around does not change actionType, so an action already running carries on.
			scale.x = -scale.x;
			ThisGameGlobal.rumia_tf.localScale = scale;
			break;
		case 8:		//ダッシュ、３秒間
			// Dash changes only global flags, never actionType. cantGetItem makes checkItem ignore
			// icons while it is set.
			ThisGameGlobal.isDash = true;
			ThisGameGlobal.cantGetItem = true;
			ThisGameGlobal.dashTimeCount = 3;
			Module_ThisGame.createDashTimer("Prefabs/DashTimer");
			Module_ThisGame.getGameObjectFromName("CharacterRumia_Duplicate").SetActive(true);
			break;
		case 9:		//まほうの実、次の魔法がパワーアップ
			ThisGameGlobal.isMagicFruit = true;
			Module_ThisGame.audioSE_Play("b_062", "SE");
			break;
		}
	}

	void updateAction() {

		if(actionType == -1) return;

		// A jump ends only from the third frame on, once vertical speed is exactly 0. Flying rises
		// 0.02 a frame for 30 frames (0.6 units) and ends at frame 100. Spells last 40 frames and
		// the pause lasts 150.
		actionCount++;
		switch(actionType) {
		case 0:		//着地まで
			if(actionCount > 2 && ThisGameGlobal.rumia_rigid2D.velocity.y == 0) {
				endAction();
			}
			break;
		case 1:		//すこし上がってから飛ぶ
			if(actionCount <= 30) {
				Vector2 pos = ThisGameGlobal.rumia_tf.position;
				pos.y += 0.02f;
				ThisGameGlobal.rumia_tf.position = pos;
			}
			if(actionCount >= 100) {
				endAction();
			}
			break;
		case 2:
		case 4:
			if(actionCount >= 40) {
				endAction();
			}
			break;
		case 3:		//数秒間立ち止まる
			if(actionCount >= 150) {
				endAction();
			}
			break;
		}
	}

	static void endAction() {

		switch(actionType) {
		case 0:
			ThisGameGlobal.rumia_ani.SetBool("isJump", false);
			break;
		case 1:
			ThisGameGlobal.rumia_ani.SetBool("isFly", false);
			setGravity(true);
			break;
		case 2:
		case 4:
			//まほうの実は一回だけ
			ThisGameGlobal.isMagicFruit = false;
			ThisGameGlobal.rumia_ani.SetBool("isSpell", false);
			break;
		}

		// Spells and the pause turn off the walk animation, so it comes back here if walk frames
		// remain.
		if(actionType != -1 && walkCount > 0) {
			ThisGameGlobal.rumia_ani.SetBool(walkAnimation, true);
		}
		actionType = -1;
	}

	#endregion

	#region スイッチ、魔方陣、宝石

	void checkEventObject() {

		// Casts from centre to foot on EventCharacter. Setting isContactEnable to 0 makes each
		// switch or circle fire once.
		RaycastHit2D rh2D = Physics2D.Linecast(ThisGameGlobal.rumia_center.position, ThisGameGlobal.rumia_foot.position, 1 << LayerMask.NameToLayer("EventCharacter"));
		if(!rh2D) return;

		EventObject_update sw = rh2D.transform.GetComponent<EventObject_update>();
		if(sw == null || sw.isContactEnable != 1) return;

		switch(sw.objectType) {
		case 0:		//スイッチを押す
			sw.isContactEnable = 0;
			Module_ThisGame.audioSE_Play("b_066", "SE");
			GameEvents.doButtons(rh2D.transform.name);
			break;
		case 1:		//魔方陣でワープ
			sw.isContactEnable = 0;
			Module_ThisGame.audioSE_Play("b_066", "SE");
			GameEvents.doCircles(rh2D.transform.name, ThisGameGlobal.rumia_tf);
			break;
		}
	}

	void checkTresureItem() {

		// Casts from head to foot on layer 0. A gem's itemType of 1 to 5 indexes isGetTresureItems
		// at itemType - 1, and a gem already collected there is ignored.
		RaycastHit2D rh2D = Physics2D.Linecast(ThisGameGlobal.rumia_head.position, ThisGameGlobal.rumia_foot.position, 1 << LayerMask.NameToLayer("Default"));
		if(!rh2D) return;

		TresureItems_update tresure = rh2D.transform.GetComponent<TresureItems_update>();
		if(tresure == null || !tresure.isDroped || tresure.isImvisibleItem) return;
		if(ThisGameGlobal.isGetTresureItems[tresure.itemType - 1]) return;

		tresure.setTresureItemFlag();
		ThisGameGlobal.isGetTresureItemOnThisStage = true;
		ThisGameGlobal.isGetTresureItemOnThisMap = true;
		ThisGameGlobal.isGetTresureItemNum = tresure.itemType - 1;

		//ぴかーんとさせてから消える
		tresure.enableEffect();
		tresure.setDisplayTresureItem();
		TresureItems_update.displayTresureItemList();

		Module_ThisGame.audioSE_Play("b_066", "SE");
		Module_ThisGame.startPowerMessage(TresureItems_update.getTresureNameFromItemType(tresure.itemType) + "を手に入れました！", 60, "MessageWindowLabel");
	}

	#endregion

	#region 失敗

	void checkFailed() {

		//画面の下へ落ちた
		if(ThisGameGlobal.rumia_tf.position.y < fallLine) {
			ThisGameGlobal.isFaled = 1;
			return;
		}

		//敵に触れた（凍った敵、消えていく敵は平気）
		RaycastHit2D rh2D = Physics2D.Linecast(ThisGameGlobal.rumia_head.position, ThisGameGlobal.rumia_foot.position, 1 << LayerMask.NameToLayer("Enemy"));
		if(!rh2D) return;

		EnemyUpdate enemyUp = rh2D.transform.GetComponent<EnemyUpdate>();
		// A hit without EnemyUpdate is ignored, as are frozen enemies and enemies whose
		// disposeCount is not 0.
		if(enemyUp != null && !enemyUp.isFreeze && enemyUp.disposeCount == 0) {
			ThisGameGlobal.isFaled = 1;
		}
	}

	//失敗したら止まって、メニューを一度だけ出す
	void updateFailed() {

		if(isFailedMenu) return;

		// resetAction sets isFailedMenu to false, so it must run before the flag is set to true.
		resetAction();
		isFailedMenu = true;

		Timer_update.stopTimer(120);
		Module_ThisGame.audioSE_Play("climb2", "SE");
		Module_ThisGame.createFailedToSelectRetry("Prefabs/TimeUpControl");
	}

	#endregion

	#region クリア

	void checkGoal() {

		//ステージの右へ出た
		if(ThisGameGlobal.rumia_tf.position.x < stageWidth / 2) return;

		// Scene 4 sends later frames to updateStageClear. An empty scene name from
		// getStageSceneName marks the map's last stage.
		ThisGameGlobal.rumiaScene = 4;
		Timer_update.stopTimer(120);
		resetAction();
		Module_ThisGame.audioSE_Play("b_062", "SE");

		nextStageNum = StageControl.getNextStageNum(ThisGameGlobal.rumiaStageNum);
		string nextScene = StageControl.getStageSceneName(nextStageNum);

		//マップの最後のステージ
		if(nextScene == string.Empty) {
			clearMap();
			return;
		}

		Application.LoadLevelAdditive(nextScene);
		stageClearCount = 60;
	}

	//次のステージを右から持ってくる
	void updateStageClear() {

		if(stageClearCount <= 0) return;

		stageClearCount--;

		// The first frame (count 59) places the next stage. Counts 58 down to 9 move both stages,
		// 50 frames of 9.5 / 50 = 0.19 each, which is one stage width in total. Counts 8 to 1 do
		// nothing.
		if(stageClearCount == 59) {
			StageControl.setNextStagePosition(nextStageNum);
			return;
		}

		if(stageClearCount >= 9) {
			moveStage(ThisGameGlobal.rumiaStageNum);
			moveStage(nextStageNum);
		}

		if(stageClearCount == 0) {
			// At 0 the old stage is removed and the new one is snapped to the origin, which also
			// clears any drift from the per-frame moves. The player, items and start button are
			// then reset for the new stage.
			Destroy(StageControl.getStageGameObject(ThisGameGlobal.rumiaStageNum));
			ThisGameGlobal.rumiaStageNum = nextStageNum;
			Module_ThisGame.setTransformFromName(StageControl.getStageName(nextStageNum), new Vector2(0, 0));

			ThisGameGlobal.isGetTresureItemOnThisStage = false;
			setStartPosition(ThisGameGlobal.rumiaStageNum);
			GameItems.setGameItems(ThisGameGlobal.rumiaStageNum);
			GameItems.initItemPosition();
			StageNameControl.setStageNameControl(ThisGameGlobal.rumiaStageNum);
			Module_ThisGame.changeEnable2StartButton();
		}
	}

	static void moveStage(int _stageNum) {
		Transform tf = StageControl.getStageGameObject(_stageNum).GetComponent<Transform>();
		Vector2 pos = tf.position;
		pos.x -= stageWidth / 50;
		tf.position = pos;
	}

	//タイムを記録して、エンディングへ
	void clearMap() {

		// latestTime 87.4 gives 120 - 87.4 = 32.6, saved as 32 seconds. The map index is the stage
		// number divided by 10.
		int time = Mathf.FloorToInt(120 - Timer_update.latestTime);

		switch(ThisGameGlobal.rumiaStageNum / 10) {
		case 0:
			ThisGameGlobal.isBestTime_001 = getBestTime(ThisGameGlobal.isBestTime_001, time);
			break;
		case 1:
			ThisGameGlobal.isBestTime_002 = getBestTime(ThisGameGlobal.isBestTime_002, time);
			break;
		case 2:
			ThisGameGlobal.isBestTime_003 = getBestTime(ThisGameGlobal.isBestTime_003, time);
			break;
		case 3:
			ThisGameGlobal.isBestTime_004 = getBestTime(ThisGameGlobal.isBestTime_004, time);
			break;
		case 4:
			ThisGameGlobal.isBestTime_005 = getBestTime(ThisGameGlobal.isBestTime_005, time);
			break;
		}
		Module_ThisGame.saveData();

		//宝石はもう消えない
		ThisGameGlobal.isGetTresureItemOnThisStage = false;
		ThisGameGlobal.isGetTresureItemOnThisMap = false;

		// The stage, game UI, camera and player are removed before the ending scene loads. Names
		// that are not found are skipped.
		string[] destroyList = { StageControl.getStageName(ThisGameGlobal.rumiaStageNum), "GameScene_U", "Main Camera", "CharacterRumia" };
		for(int i = 0; i < destroyList.Length; i++) {
			GameObject go = Module_ThisGame.getGameObjectFromName(destroyList[i]);
			if(go) {
				Destroy(go);
			}
		}

		Application.LoadLevelAdditive(Ending_modules.getEndingSceneFromStageNum(ThisGameGlobal.rumiaStageNum));
	}

	//記録がない、または速いときだけ更新
	public static int getBestTime(int _bestTime, int _time) {
		// A best time of 0 means no record yet, so any time replaces it.
		if(_bestTime == 0 || _time < _bestTime) {
			return _time;
		}
		return _bestTime;
	}

	#endregion

	#region 外から呼ばれる

	public static void setStartPosition(int _stageNum) {

		// _stageNum is not used: every stage starts at the same point, facing right, with velocity
		// zeroed.
		ThisGameGlobal.rumia_tf.position = startPosition;
		Vector3 scale = ThisGameGlobal.rumia_tf.localScale;
		scale.x = 1;	//右向き
		ThisGameGlobal.rumia_tf.localScale = scale;
		ThisGameGlobal.rumia_rigid2D.velocity = new Vector2(0, 0);
	}

	public static void setGravity(bool _enable) {

		Rigidbody2D rigid2D = ThisGameGlobal.rumia_rigid2D;
		// Off sets mass, drag and gravity to zero and stops movement. On restores mass 1, angular
		// drag 0.05 and gravity 1, and leaves velocity as it is.
		if(_enable == false) {
			rigid2D.mass = 0.0f;
			rigid2D.drag = 0.0f;
			rigid2D.angularDrag = 0.0f;
			rigid2D.gravityScale = 0.0f;
			rigid2D.velocity = new Vector2(0, 0);

		} else if(_enable == true) {
			rigid2D.mass = 1;
			rigid2D.drag = 0.0f;
			rigid2D.angularDrag = 0.05f;
			rigid2D.gravityScale = 1.0f;
		}
	}

	//動作をすべて止める
	public static void resetAction() {

		walkCount = 0;
		walkWaitTime = 0;
		actionType = -1;
		actionCount = 0;
		// Clearing stageClearCount here also stops a stage change that is in progress.
		stageClearCount = 0;
		isFailedMenu = false;

		//ダッシュ、残像
		ThisGameGlobal.isDash = false;
		ThisGameGlobal.cantGetItem = false;
		ThisGameGlobal.dashTimeCount = 0;
		GameObject go = Module_ThisGame.getGameObjectFromName("DashTimerUpdate");
		if(go) {
			Destroy(go);
		}
		go = Module_ThisGame.getGameObjectFromName("CharacterRumia_Duplicate");
		if(go) {
			go.SetActive(false);
		}

		ThisGameGlobal.isMagicFruit = false;

		// These null checks let resetAction run before Start has stored the references.
		if(ThisGameGlobal.rumia_rigid2D) {
			setGravity(false);
		}
		if(ThisGameGlobal.rumia_ani) {
			for(int i = 0; i < animationList.Length; i++) {
				ThisGameGlobal.rumia_ani.SetBool(animationList[i], false);
			}
		}
	}

	#endregion
}
