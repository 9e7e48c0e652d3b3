/*
 * Yes/No buttons of the return-to-title confirmation opened by ReturnToTitleButton;
 * selectNoYesType picks the branch, and any other value does nothing. No restores rumiaScenePrev,
 * removes the Return2TitleS dialog and resumes the timer. Yes clears treasure for the map, calls
 * return2Title and resets the player, ending with rumiaScene at 1.
 */
using UnityEngine;

public class RetryNoYes : ButtonCommon {

    public int selectNoYesType;	// no:0 yes:1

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
		updateCursor ();
		this.isPushing = checkPushed ();
		if (this.isPushing && !this.isPushed) {
			clicked();
			this.isPushed = true;
		}

	}
	
	public void clicked(){
		
		switch (selectNoYesType) {
		
		case 0: // noをクリック
			
			Module_ThisGame.audioSE_Play ("climb2", "SE2");
			ThisGameGlobal.rumiaScene = ThisGameGlobal.rumiaScenePrev;			
			GameObject tGameObject = Module_ThisGame.getGameObjectFromName ("Return2TitleS");
			DestroyImmediate (tGameObject);
		
			// ReturnToTitleButton stopped the timer when the dialog opened. It is restarted from
			// latestTime only for previous scenes 2 and 4.
			if (ThisGameGlobal.rumiaScenePrev == 2 || ThisGameGlobal.rumiaScenePrev == 4) {
				Timer_update.startTimer (Timer_update.latestTime);
			}
			break;
			
		case 1: // yesをクリック
			
				Module_ThisGame.audioSE_Play ("climb2", "SE2");
			
				Debug.Log ("タイトルへもどる");
				ThisGameGlobal.rumiaScene = 0;
			if (ThisGameGlobal.isGetTresureItemOnThisMap == true) {	// ステージが変わったので消えた
				ThisGameGlobal.isGetTresureItems [ThisGameGlobal.isGetTresureItemNum] = false;
			}
			ThisGameGlobal.isGetTresureItemOnThisStage = false;
			ThisGameGlobal.isGetTresureItemOnThisMap = false;
			TresureItems_update.displayTresureItemList ();
			
				Module_ThisGame.return2Title ();
				ControlRumia.resetAction ();
				ThisGameGlobal.isFaled = 0;
				ThisGameGlobal.rumiaScene = 1;
			
			break;
			
		}
		
	}
	
}
