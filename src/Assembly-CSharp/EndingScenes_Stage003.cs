/*
 * Scripts the third stage ending through the shared gated step machine. The character sits, a
 * moving box is swapped in, a dialogue with the box's occupant runs, and the box opens. Animator
 * bools on the global character are set and cleared in pairs, so one pose is on at a time.
 */
using UnityEngine;

public class EndingScenes_Stage003 : EndingScene {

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
		if(waitTime > 0){ waitTime--; return; }

		Debug.Log("ending :" + eventCount);
		switch(eventCount){

		// Only moves on. With the 100-step waitTime from Start, the character sits about 101 steps
		// in.
		case 0:
			eventCount = 10;
		break;

		case 10:
			ThisGameGlobal.rumia_ani.SetBool("isSit",true);
			waitTime = 10;
			eventCount = 20;
		break;

		//メッセージ基礎枠
		case 20:
			displayMessageText = "なんだろ、これ。\n宝箱がうごいてる？";
			updateMessageCount = 10;
			eventCount = 30;
		break;

		//メッセージ
		case 30:
			// Hides Box1 and shows Box in its place, starting Box's isOpenWait animation.
			EventObj1 = Module_ThisGame.getGameObjectFromName("Box1");
			EventObj1.SetActive(false);
			EventObj1 = Module_ThisGame.getGameObjectFromName("Box");
			EventObj1.SetActive(true);
			EventAni1 = EventObj1.GetComponent<Animator>();
			EventAni1.SetBool("isOpenWait",true);
			
			ThisGameGlobal.rumia_ani.SetBool("isSit",false);
			ThisGameGlobal.rumia_ani.SetBool("isSuprise",true);

			// Adds a 60-step pause in the surprise pose before the bark.
			waitTime = 60;
			eventCount = 40;
		break;
		
		//メッセージ
		case 40:
			displayMessageText = "ワンワン！！";
			updateMessageCount = 10;
			eventCount = 50;
		break;

		case 50:
			displayMessageText = "わーびっくりした！";
			updateMessageCount = 10;
			eventCount = 60;
		break;

		//メッセージ
		case 60:

			ThisGameGlobal.rumia_ani.SetBool("isSuprise",false);
			ThisGameGlobal.rumia_ani.SetBool("isSit",true);

			eventCount = 70;
			waitTime = 60;
		break;
		
		//メッセージ
		case 70:

			displayMessageText = "ねえ、あなたはどうして宝箱の中に入っていたの？";
			updateMessageCount = 10;
			eventCount = 80;
			// Set together with the message, this 120-step pause begins only after the click and
			// cooldown, which holds the scene before the reply.
			waitTime = 120;
		break;
		
		//メッセージ
		case 80:
			displayMessageText = "ワンワン！！";
			updateMessageCount = 10;
			eventCount = 90;
		break;

		//メッセージ
		case 90:
			displayMessageText = "……そう、居心地が良いからあなたのお家にしてたんだね。";
			updateMessageCount = 10;
			eventCount = 100;
			waitTime = 120;
		break;
		
		//メッセージ
		case 100:

			ThisGameGlobal.rumia_ani.SetBool("isSit",false);
			ThisGameGlobal.rumia_ani.SetBool("isBattleWait",true);

			displayMessageText = "よしっ、一緒に帰る？";
			updateMessageCount = 10;
			eventCount = 110;
		break;
		
		//メッセージ
		case 110:
			displayMessageText = "ワンワン！！";
			updateMessageCount = 10;
			eventCount = 120;
		break;
		
		//メッセージ
		case 120:

			// There is no message here, so case 130 follows on the next step as the box starts
			// opening.
			EventObj1 = Module_ThisGame.getGameObjectFromName("Box");
			EventAni1 = EventObj1.GetComponent<Animator>();
			EventAni1.SetBool("isOpen",true);

			eventCount = 130;
		break;
		
		//メッセージ
		case 130:
			displayMessageText = "よしっ、それじゃあ、一緒にかえろっ";
			updateMessageCount = 10;
			eventCount = 140;
		break;
		
		//メッセージ
		case 140:
			displayMessageText = "あなたのお名前かんがえないとね。\n帰りながらかんがえようね。";
			updateMessageCount = 10;
			eventCount = 150;
		break;
		
		//メッセージ
		case 150:
			displayMessageText = "　　　　　　　　　　　　おしまい";
			updateMessageCount = 10;
			eventCount = 1000;
		break;

		case 1000:

			// Gives the fade 120 steps before returning to the title.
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
