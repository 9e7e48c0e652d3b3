/*
 * Button that opens the return-to-title confirmation from the Return2TitleS prefab. It pauses the
 * timer and records the current scene in rumiaScenePrev for RetryNoYes to restore.
 */
using UnityEngine;

public class ReturnToTitleButton : ButtonCommon {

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
		
		if (ThisGameGlobal.rumiaScene == 5) {	// 既にタイトルへン戻るボタンを表示中
			return;
		}
		if (ThisGameGlobal.rumiaScene == 6) {	// セレクトメニューを表示中
			return;
		}
		if (ThisGameGlobal.isFaled != 0) {	// fail後
			return;
		}
		
		updateCursor ();
		this.isPushing = checkPushed ();
		if (this.isPushing && !this.isPushed) {
			ThisGameGlobal.rumiaScenePrev = ThisGameGlobal.rumiaScene;
			ThisGameGlobal.rumiaScene = 5;
			
			Module_ThisGame.audioSE_Play ("b_073", "SE");
			Module_ThisGame.createSelectReturnToTitle ("Prefabs/Return2TitleS");
			Timer_update.stopTimer (120);
			
			// Clearing isPushed, unlike the other buttons, lets it be pushed again after the
			// dialog is dismissed with No. The scene 5 check above blocks repeats while the dialog
			// is open.
			isPushing	= false;
			isPushed 	= false;
		}
	}
	
}
