/*
 * Button on the failure screen that sends the game back to the title. It destroys TimeUpControl,
 * plays a sound, resets player and scene state, calls return2Title and clears any treasure taken
 * on the current map. It does nothing while rumiaScene is 4.
 */
using UnityEngine;

public class FailedReturnToTitle : ButtonCommon {
	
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
		
		if (ThisGameGlobal.rumiaScene == 4) {	// クリア後
			return;
		}
		
		updateCursor ();
		this.isPushing = checkPushed ();
		if (this.isPushing && !this.isPushed) {
			GameObject timeControl = Module_ThisGame.getGameObjectFromName ("TimeUpControl");
			Destroy (timeControl);
			
			Module_ThisGame.audioSE_Play ("climb2", "SE2");
			
			Debug.Log ("タイトルへもどる");
			ThisGameGlobal.rumiaScene = 0;
			ThisGameGlobal.rumiaStageNum = 0;
			ControlRumia.resetAction ();
			
			Module_ThisGame.return2Title ();
			
			// rumiaScene is written 5 and then 1 in a row, so 1 is the value left when this step
			// ends.
			ThisGameGlobal.rumiaScene = 5;
			ThisGameGlobal.isFaled = 0;
			ThisGameGlobal.rumiaScene = 1;
			if (ThisGameGlobal.isGetTresureItemOnThisMap == true) {	// ステージが変わったので消えた
				ThisGameGlobal.isGetTresureItems [ThisGameGlobal.isGetTresureItemNum] = false;
			}
			ThisGameGlobal.isGetTresureItemOnThisStage = false;
			ThisGameGlobal.isGetTresureItemOnThisMap = false;
			
			TresureItems_update.displayTresureItemList ();
		}
	}
	
}
