/*
 * Button that restarts the current block of stages after a failure. On its first push it reloads
 * the block's opening stage scene and reloads scene "u" in place of the destroyed player, game
 * scene and camera objects. It then resets treasure, timer, player and item state. Nothing in this
 * file clears isPushed, so clicked runs once per instance.
 */
using UnityEngine;

public class FailedReturnToStage : ButtonCommon {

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
		
		Debug.Log ("ステージの最初にもどります。");
		
		GameObject tGameObject = StageControl.getStageGameObject (ThisGameGlobal.rumiaStageNum);
		GameObject.Destroy (tGameObject);
		
		// Integer division rounds down to a multiple of ten, e.g. stage 23 gives 20 and stage 20
		// stays 20.
		int tInitStageNum = ThisGameGlobal.rumiaStageNum / 10 * 10 ;
		Debug.Log ("initStageNum:" + tInitStageNum);
		
		Application.LoadLevelAdditive (StageControl.getStageSceneName (tInitStageNum));
		ThisGameGlobal.rumiaStageNum = tInitStageNum;
		
		tGameObject = Module_ThisGame.getGameObjectFromName ("CharacterRumia");
		GameObject.Destroy (tGameObject);
		tGameObject = Module_ThisGame.getGameObjectFromName ("GameScene_U");
		GameObject.Destroy (tGameObject);
		tGameObject = Module_ThisGame.getGameObjectFromName ("Main Camera");
		GameObject.Destroy (tGameObject);
		Application.LoadLevelAdditive ("u");
		
		// A treasure picked up on this map is marked as not collected again.
		if (ThisGameGlobal.isGetTresureItemOnThisMap == true) {
			ThisGameGlobal.isGetTresureItems [ThisGameGlobal.isGetTresureItemNum] = false;
		}
		ThisGameGlobal.isGetTresureItemOnThisStage = false;
		ThisGameGlobal.isGetTresureItemOnThisMap = false;
		
		
		TresureItems_update.displayTresureItemList ();
		
		Timer_update.resetTimer (10); // 10 sec
		
		ControlRumia.resetAction ();
		ControlRumia.setStartPosition (ThisGameGlobal.rumiaStageNum);
		
		GameItems.initItemPosition ();
		
		Timer_update.stopTimer (120);
		
		
		ThisGameGlobal.isFaled = 0;
		
		// Also destroys the TimeUpControl object.
		GameObject timeControl = Module_ThisGame.getGameObjectFromName ("TimeUpControl");
		Destroy (timeControl);
		
	}
	
}
