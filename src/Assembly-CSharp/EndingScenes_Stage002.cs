/*
 * Scripts the second stage ending using the same gated step machine. A box opens, a letter is
 * read, and the character's animator bools are switched by hand, each one cleared before the next
 * is set. After step 110 it jumps to 1000 for the fade and then to 1010 to return to the title.
 */
using UnityEngine;

public class EndingScenes_Stage002 : EndingScene {

	//オブジェクト変数
	GameObject EventObj1;
	Transform EventTrf1;
	Vector2 EventPos1;
	Animator EventAni1;
	
	// Use this for initialization
	void Start () {

		updateMessageCount = 0;
		displayMessageText = string.Empty;
		clickWaitTime = 0;
		eventCount = 0;
		ThisGameGlobal.rumiaScene = 0;
		// Delays the first step by 100 physics steps.
		waitTime = 100;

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

		if(clickWaitTime > 0){ return; }
		if(updateMessageCount > 0){ return; }
		if(isMessageWaiting){ return; }
		// A pause set by a step is used up one count per call here, but only once every other gate
		// is clear.
		if(waitTime > 0){ waitTime--; return; }

		Debug.Log("ending :" + eventCount);
		switch(eventCount){

		//メッセージ基礎枠
		case 0:
			displayMessageText = "宝箱の中には何が入っているのかな？";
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

			waitTime = 80;
			eventCount = 30;
		break;

		//演出除去、背景変更
		case 30:
			EventObj1 = Module_ThisGame.getGameObjectFromName("Box_Effect");
			EventObj1.SetActive(false);

			EventObj1 = Module_ThisGame.getGameObjectFromName("end2_1");
			EventObj1.SetActive(true);

			waitTime = 60;
			eventCount = 40;
		break;

		//メッセージ
		case 40:
			displayMessageText = "これは……手紙？";
			updateMessageCount = 10;
			ThisGameGlobal.rumia_ani.SetBool("isRead",true);
			eventCount = 50;
		break;

		//メッセージ
		case 50:
			displayMessageText = "「ルーミアへ。\n栗ごはんにするから拾ってきてね」……だって。";
			updateMessageCount = 10;
			eventCount = 60;			
		break;

		//メッセージ
		case 60:
			// This step has no message, so case 70 runs on the very next step.
			EventObj1 = Module_ThisGame.getGameObjectFromName("end2_2");
			EventObj1.SetActive(true);
			// Clears the reading pose set in case 40 before starting the hit pose.
			ThisGameGlobal.rumia_ani.SetBool("isRead",false);
			ThisGameGlobal.rumia_ani.SetBool("isKuriHit",true);

			eventCount = 70;			
		break;
		
		//メッセージ
		case 70:
			displayMessageText = "…いたっ！　いたたた……！！";
			updateMessageCount = 10;
			eventCount = 80;
			// This pause counts only after the message is clicked away, which keeps the hit
			// animation on screen for 100 more steps before case 80 replaces it.
			waitTime = 100;			
		break;
		
		case 80:
			ThisGameGlobal.rumia_ani.SetBool("isKuriHit",false);
			ThisGameGlobal.rumia_ani.SetBool("isPick",true);
			eventCount = 90;
		break;
		
		//メッセージ
		case 90:
			displayMessageText = "これって……栗だ！";
			updateMessageCount = 10;
			eventCount = 100;
		break;

		//メッセージ
		case 100:
			displayMessageText = "……なんだかおつかいになっちゃったなー。\nでも、栗ご飯たのしみ！";
			updateMessageCount = 10;
			eventCount = 110;			
		break;

		case 110:

			displayMessageText = "　　　　　　　　　　　　おしまい";
			updateMessageCount = 10;
			eventCount =1000;

		break;

		case 1000:

			// The fade gets 120 steps before the title is loaded.
			setFadeOut();

			eventCount = 1010;
			waitTime = 120;

		break;
		
		case 1010:

			returnToTitle();

		break;
		}

	}

}
