/*
 * A title-menu button that switches to its selected sprite while the shared collider
 * ThisGameGlobal.collid2d is on its object, and switches back otherwise. On mouse selection, item
 * types 0 and 1 start a 70-step fade. During that fade the next scene is loaded additively at
 * count 30 and the title object is destroyed at 29. Other types open the how-to-play overlay
 * instead. Input is ignored while the fade runs.
 */
using UnityEngine;

public class TitleButtonUpdate : MonoBehaviour {
	public GameObject gObj;
	public SpriteRenderer spr;
	public Transform tf;

	public int isSelected;
	public int itemType;

	public string unselectedFileName = string.Empty;
	public string selectedFileName = string.Empty;

	private int bgUpdateCount;

	/// <summary>
	/// The delay is static and shared, and each button decrements it in its own updateSelect. With
	/// several buttons it drains several times per step.
	/// </summary>
	public static int waitTime = 0;
	public bool changeToNextSelect;
	public int sceneChangeTime;

	void Start () {

		gObj = this.gameObject;

		spr = GetComponent<SpriteRenderer> ();
		tf = GetComponent<Transform> ();

		bgUpdateCount = 0;

		changeToNextSelect = false;
		sceneChangeTime = 0;
	}

	void FixedUpdate () {
		updateSelect ();
		updateBG ();

		// シーンチェンジをスケジュール
		if (changeToNextSelect) {
			move2StageSelect ();
		}

	}

	/// <summary>
	/// Updates the select.
	/// </summary>
	public void updateSelect() {
		//背景スライド中は手出し無用。
		if (bgUpdateCount > 0)
			return;		
		
		if (waitTime > 0) {
			waitTime--;
			return;
		}

		bool result = checkSelected ();

		if ( isSelected == 0 && result == true ) {
			Module_ThisGame.audioSE_Play ("b_070", "SE");
			spr.sprite = Module_ThisGame.getSpriteFromSigle ("Sprites/Stage/"+ selectedFileName);
			isSelected = 1;
		}

		if ( isSelected == 1 && result == false ) {
			Module_ThisGame.audioSE_Play ("b_070", "SE");
			spr.sprite = Module_ThisGame.getSpriteFromSigle ("Sprites/Stage/" + unselectedFileName);
			isSelected = 0;
		}

		// マウスからのコントロール
		if ( isSelected == 1 && ThisGameGlobal.isMouseSelection == true ) {
			Module_ThisGame.audioSE_Play ("b_062", "SE");
			if( itemType == 0 || itemType == 1 ) {
				// A nonzero count blocks updateSelect and checkSelected until updateBG has counted
				// it down to zero.
				bgUpdateCount = 70;
				Module_ThisGame.createFadeInOutBG("Prefabs/BlackWall");
			} else {
				Module_ThisGame.createDisplayHowToPlay("Prefabs/HowToPlay");
				spr.sprite = Module_ThisGame.getSpriteFromSigle ("Sprites/Stage/" + unselectedFileName);
			}

			isSelected = 0;
		}
			
	}
	// bgのカウント等を操作するぜ
	// メニューセレクトはさせません。
	/// <summary>
	/// Updates the BG.
	/// </summary>

	public void updateBG() {
		if (bgUpdateCount == 0)
			return;
		
		bgUpdateCount--;

		// FixedUpdate calls updateBG before it checks this flag, so the load happens in the same
		// step that the count reaches 30.
		if (bgUpdateCount == 30) {
			changeToNextSelect = true;
		}

		if( bgUpdateCount == 29 ) {
			Destroy(Module_ThisGame.getGameObjectFromName ("Scene_Title") );
		}
	}

	/// <summary>
	/// Moves to 2 stage select.
	/// </summary>
	public void move2StageSelect() {

		switch ( itemType ) {
		case 0:
			// Only types 0 and 1 load a scene. For any other type, the flag is simply cleared.
			Application.LoadLevelAdditive ("selectMap");
			break;
		case 1:
			Application.LoadLevelAdditive ("opening");
			break;
		}

		changeToNextSelect = false;
	}


	/// <summary>
	/// Checks the selected.
	/// </summary>
	/// <returns><c>true</c>, if selected was checked, <c>false</c> otherwise.</returns>
	public bool checkSelected() {
		
		//背景スライド中は手出し無用。
		if (bgUpdateCount > 0)
			return false;

		// collid2d is first tested through Unity's object truth check, then compared with this
		// button's object.
		if ( ThisGameGlobal.collid2d && ThisGameGlobal.collid2d.gameObject == gObj ) {
			return true;
		}

		return false;
	}


}
