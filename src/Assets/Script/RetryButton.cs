/*
 * Retry button shown during play. After a waitTime countdown (StartButton sets 30 steps), a push
 * is accepted only while isFaled is 0. It reloads the current stage scene, resets the player,
 * items and timer, and swaps itself back for the start button. retryUpdateCount then runs a short
 * countdown in updateRetry that puts the reloaded stage back at the origin.
 */
using UnityEngine;

public class RetryButton : ButtonCommon {
	
	private int retryUpdateCount;	// リトライ後の更新カウント
	
	// Use this for initialization
	void Start () {
		this.gObj = this.gameObject;    
		this.spr = GetComponent<SpriteRenderer> ();
		this.tf = GetComponent<Transform> ();
		this.isSelected = false;	// リトライは選択されない
		this.isPushed = false;		// リトライは、すでに押された状態ではない
		this.isVisible = false;
		
	}
	
	void FixedUpdate () {
		
		// 何かのまちがいでリトライボタンがおされないように待つ
		if (waitTime > 0) {
			waitTime--;
			return;
		}
		

		updateCursor ();
		this.isPushing = checkPushed ();
		
		if (this.isPushing && !this.isPushed && ThisGameGlobal.isFaled == 0) {
			doRetry ();			
			this.isPushed = true;	
		}
		
		// リトライ後のそれらしきリセット処理
		updateRetry ();
	}
	
	
	/// <summary>
	/// Called every step, and 0 means idle. doRetry sets 10 and the same step counts it to 9. The
	/// next step brings it to 8 and moves the stage back to (0, 0). The counter then keeps running
	/// down to 0 with no further effect.
	/// </summary>
	public void updateRetry(){
		
		if (retryUpdateCount == 0) {
			return;
		}
		
		retryUpdateCount--;
		if (retryUpdateCount == 8) { // stageの位置を元に戻す
			
			Module_ThisGame.setTransformFromName (StageControl.getStageName (ThisGameGlobal.rumiaStageNum), new Vector2 (0, 0));
			
		}
	}
	
	public void doRetry(){
		
		ControlRumia.resetAction ();
		
		ControlRumia.setStartPosition (ThisGameGlobal.rumiaStageNum);
		
		GameItems.initItemPosition ();
		Timer_update.stopTimer (120);
		

		GameObject tGameObject = Module_ThisGame.getGameObjectFromName (StageControl.getStageName (ThisGameGlobal.rumiaStageNum));
		GameObject.Destroy (tGameObject);
		
		Application.LoadLevelAdditive (StageControl.getStageSceneName (ThisGameGlobal.rumiaStageNum));
		
		retryUpdateCount = 10;
		
		Module_ThisGame.audioSE_Play ("b_062", "SE");				
		changeEnable2StartButton ();
		
		ThisGameGlobal.isFaled = 0;
		
		// Unlike the title paths, this checks the per-stage flag, so only a treasure taken during
		// the current stage attempt is marked not collected.
		if (ThisGameGlobal.isGetTresureItemOnThisStage == true) {
			ThisGameGlobal.isGetTresureItems [ThisGameGlobal.isGetTresureItemNum] = false;
		}
		ThisGameGlobal.isGetTresureItemOnThisStage = false;
		TresureItems_update.displayTresureItemList ();
		
		ThisGameGlobal.rumiaScene = 1; // リトライで、スタートボタンを表示する関係
		
	}
	
	
	public void changeEnable2StartButton() {
		ThisGameGlobal.rumiaScene = 1; // スタートボタンを表示する関係
		isSelected = false;
		isPushing = false;
		isPushed = false;
		isVisible = false;
		
		setVisible (0);	// リトライボタンを隠す
		// Parks the retry button at x = -10. Below, the start button goes to (3.663, -1.357), the
		// spot where StartButton places the retry button, so the two buttons swap places.
		tf.position = new Vector2(-10, 0.2f);

		GameItems.setColliderOnReset ();	// 壊れる柵を元に戻し、当たり判定を有効にする
		GameItems.setVisibleAll (true); 	// アイテムなどを再表示する
		
		// スタートボタンの再表示
		Module_ThisGame.setSpriteVisibleFromName ("Stage_startButton", true);
		
		ButtonCommon tStartButtonControl;
		tStartButtonControl = Module_ThisGame.getGameObjectFromName ("Stage_startButton").GetComponent<ButtonCommon> (); // まるいボタン
		
		tStartButtonControl.isSelected = false;	// まちがってstartされないようにする
		tStartButtonControl.isPushed   = false;				
		tStartButtonControl.isPushing  = false;
		tStartButtonControl.isVisible  = true;
		
		tStartButtonControl.waitTime = 30;	// 何かのまちがいでrumiaSceneが1以外にならないようにWaitする
		
		Transform		tStartButtonTransform;
		tStartButtonTransform = Module_ThisGame.getGameObjectFromName ("Stage_startButton").GetComponent<Transform> (); // まるいボタン
		tStartButtonTransform.position = new Vector2(3.663f, -1.357f);
		
	}
	
}
