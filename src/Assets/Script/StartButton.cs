/*
 * Start button that begins a stage. After its waitTime countdown (changeEnable2StartButton sets 30
 * steps), a push sets rumiaScene to 2, starts the timer, restores gravity and walks the player in
 * automatically. It then hides itself and the items and brings the retry button into its place.
 * isPushed stays set until changeEnable2StartButton clears it.
 */
using UnityEngine;

public class StartButton : ButtonCommon {
	
	// Use this for initialization
	void Start () {
		this.gObj = this.gameObject;    
		this.spr = GetComponent<SpriteRenderer> ();
		this.tf = GetComponent<Transform> ();
		this.isSelected = false;
		this.isPushed = false;
		this.isVisible = true;
		
	}
	
	void FixedUpdate () {
		
		// 何かのまちがいでスタートボタンがおされないように待つ
		if (waitTime > 0) {
			waitTime--;
			return;
		}
		
		updateCursor ();
		this.isPushing = checkPushed ();
		
		if (this.isPushing && !this.isPushed) {
			
			ThisGameGlobal.rumiaScene = 2; // スタートしたのでゲームシーン1
			Timer_update.startTimer (Timer_update.latestTime);
			Module_ThisGame.audioSE_Play ("b_062", "SE");
			ControlRumia.setGravity (true);	// プレイヤーの重力を正常化
			ControlRumia.controlPlayer_Walk (22, 0, "isWalk", 1); // 自動でスタートまで歩く
			this.isPushed = true;	
			
			// Start -> Retry
			tf.position = new Vector2(-10, 0);
			// スタートボタンを隠す
			
			GameItems.setColliderOnStart ();	// 壊れる柵を見えなくする（当たり判定を無効にする）
			GameItems.setVisibleAll (false); 	// アイテムを隠す
			
			
			// リトライスプライトの表示
			Module_ThisGame.setSpriteVisibleFromName ("retryButton", true);	
			ButtonCommon tRetryButtonControl = Module_ThisGame.getGameObjectFromName ("retryButton").GetComponent<ButtonCommon> (); // まるいボタン
			
			tRetryButtonControl.isSelected = false;	// まちがってretryされないようにする
			tRetryButtonControl.isPushed   = false;				
			tRetryButtonControl.isPushing  = false;
			tRetryButtonControl.isVisible  = true;
			
			tRetryButtonControl.waitTime = 30;	// 何かのまちがいでrumiaSceneが2以外にならないようにWaitする
			
			Transform tRetryButtonTransform;
			tRetryButtonTransform = Module_ThisGame.getGameObjectFromName ("retryButton").GetComponent<Transform> (); // リトライ
			// The retry button takes the start button's screen spot; the start button itself was
			// moved to x = -10 above.
			tRetryButtonTransform.position = new Vector2(3.663f, -1.357f);
			
			Module_ThisGame.startPowerMessageMuteSE(" ", 120, "MessageWindowLabel");	// メッセージをクリア
			
			setVisible(2);	// ゴールボタンを隠す
		}

	}

}
