/*
 * Scripts the fourth stage ending through the shared gated step machine. The background sprite is
 * swapped, a box opens with a sound and an effect, a map is revealed and read, and the scene fades
 * back to the title. Step 70 jumps straight to 150.
 */
using UnityEngine;

public class EndingScenes_Stage004 : EndingScene {

	//オブジェクト変数
	GameObject EventObj1;
	Transform EventTrf1;
	SpriteRenderer EventSpr1;
	Vector2 EventPos1;
	Animator EventAni1;
	
	// Use this for initialization
	void Start () {

		updateMessageCount = 0;
		displayMessageText = string.Empty;
		clickWaitTime = 0;
		eventCount = 0;
		ThisGameGlobal.rumiaScene = 0;
		// Set to zero, so case 0 swaps the background on the very first physics step.
		waitTime = 0;

	}
	
	// Update is called once per frame
	void FixedUpdate () {

		//メッセージの判定
		updateMessage();
		//押したかどうかの判定
		checkClicked();
		//次のコマンド実行
		executeNextCommand();
		//BGブラックの明度を下げる
		updateBGBlack();
	
	}



	//次のコマンドを実行させる
	public void executeNextCommand () {

		// The click cooldown, queued message, open message and pause must each be clear before a
		// step runs.
		if(clickWaitTime > 0){ return; }
		if(updateMessageCount > 0){ return; }
		if(isMessageWaiting){ return; }
		if(waitTime > 0){ waitTime--; return; }

		Debug.Log("ending :" + eventCount);
		switch(eventCount){

		//メッセージ基礎枠
		case 0:

			EventSpr1 = Module_ThisGame.getSpriteRendererFromName("end_bg1");
			EventSpr1.sprite = Module_ThisGame.getSpriteFromSigle("Sprites/Ending/end_bg2");
			
			eventCount = 1;
		break;

		case 1:
			displayMessageText = "結構暗くなっちゃったなあ……。";
			updateMessageCount = 10;
			eventCount = 10;
		break;

		case 10:

			waitTime = 10;
			eventCount = 20;

		break;

		//宝箱が開く
		case 20:
		Module_ThisGame.audioSE_Play("open","SE");
			EventObj1 = Module_ThisGame.getGameObjectFromName("Box");
			EventAni1 = EventObj1.GetComponent<Animator>();
			EventAni1.SetBool("isOpen",true);

			EventObj1 = Module_ThisGame.getGameObjectFromName("Box_Effect");
			EventObj1.SetActive(true);

			// A 70-step pause for the opening effect, shorter than the 80 used in the first,
			// second and fifth endings.
			waitTime = 70;
			eventCount = 30;
		break;

		//演出除去、背景変更
		case 30:
			EventObj1 = Module_ThisGame.getGameObjectFromName("Box_Effect");
			EventObj1.SetActive(false);

			EventObj1 = Module_ThisGame.getGameObjectFromName("end4_0");
			EventObj1.SetActive(true);

			waitTime = 70;
			eventCount = 40;
		break;

		//メッセージ
		case 40:
			displayMessageText = "なにこれ。　……地図？";
			updateMessageCount = 10;
			ThisGameGlobal.rumia_ani.SetBool("isRead",true);
			eventCount = 50;
		break;

		//メッセージ
		case 50:
			displayMessageText = "「七つの海を渡って集めた財宝をここに示す。\n勇気ある者は探すといい。　　　　キャプテン　コック」だって。　";
			updateMessageCount = 10;
			eventCount = 60;			
		break;

		//メッセージ
		case 60:
			displayMessageText = "ええー！　また宝の地図！？　しかも凄い遠い所みたい……。\n";
			updateMessageCount = 10;
			eventCount = 70;
			// A message and a pause together: the 70 steps count only after the click and
			// cooldown.
			waitTime = 70;
		break;

		//メッセージ
		case 70:
			displayMessageText = "……うん。　また大人になったら探しに行こうかな。\n";
			updateMessageCount = 10;
			// Jumps straight to 150, the closing step.
			eventCount = 150;
			waitTime = 80;
		break;

		//メッセージ
		case 150:

			displayMessageText = "　　　　　　　　　　　　おしまい";
			updateMessageCount = 10;
			eventCount = 1000;
			
		break;

		case 1000:

			setFadeOut();

			eventCount = 1010;
			// 120 fade steps before returnToTitle.
			waitTime = 120;

		break;
		
		case 1010:

			returnToTitle();

		break;
		}

	}

}
