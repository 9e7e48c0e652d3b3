/*
 * Scripts the fifth stage ending through the shared gated step machine. The background sprite is
 * swapped and a box opens. Then the character is moved, the background is replaced with a star
 * scene, and a series of wishes is shown. Unlike the other endings, it logs nothing per step.
 * Several messages come with a 10-step pause, which adds a short beat after each click before the
 * next line.
 */
using UnityEngine;

public class EndingScenes_Stage005 : EndingScene {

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
		// Set to zero, so case 0 runs on the first physics step.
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

		if(clickWaitTime > 0){ return; }
		if(updateMessageCount > 0){ return; }
		if(isMessageWaiting){ return; }
		if(waitTime > 0){ waitTime--; return; }

		switch(eventCount){

		//メッセージ基礎枠
		case 0:

			EventSpr1 = Module_ThisGame.getSpriteRendererFromName("end_bg1");
			EventSpr1.sprite = Module_ThisGame.getSpriteFromSigle("Sprites/Ending/end_bg2");

			
			eventCount = 1;
		break;

		case 1:
			displayMessageText = "だいぶ暗くなっちゃったなー。　三日月山ってこんなに広かったんだね。";
			updateMessageCount = 10;
			eventCount = 2;
		break;

		case 2:
			displayMessageText = "……これだけ苦労したんだから、\nきっといい物が入ってるはずだよね！";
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

			// An 80-step pause for the opening effect before case 30 hides it.
			waitTime = 80;
			eventCount = 30;
		break;

		//星
		case 30:
			EventObj1 = Module_ThisGame.getGameObjectFromName("Box_Effect");
			EventObj1.SetActive(false);

			EventObj1 = Module_ThisGame.getGameObjectFromName("end5_0");
			EventObj1.SetActive(true);
			
			ThisGameGlobal.rumia_ani.SetBool("isSuprise",true);

			waitTime = 40;
			eventCount = 40;
		break;
		
		//メッセージ
		case 40:
			displayMessageText = "わー何かでてきた！";
			updateMessageCount = 10;
			eventCount = 50;
		break;
		
		//解放
		case 50:

			// Moves the CharacterRumia object to a position taken from the global character's
			// transform, using the arguments -1 and 0.
			Module_ThisGame.setTransformFromName("CharacterRumia",
				Module_ThisGame.getSpeechPositionFromTransform(ThisGameGlobal.rumia_tf,-1f,0f)
			);

			EventSpr1 = Module_ThisGame.getSpriteRendererFromName("end_bg1");
			EventSpr1.sprite = Module_ThisGame.getSpriteFromSigle("Sprites/Ending/end5_bg");
		
			// Clears the surprise pose set in case 30. Case 60 sets the next pose.
			ThisGameGlobal.rumia_ani.SetBool("isSuprise",false);

			eventCount = 60;
		break;

		// メッセージ
		case 60:

			ThisGameGlobal.rumia_ani.SetBool("isLookupSky",true);
			
			displayMessageText = "わーきれい！　宝箱の中に流れ星の魔法が入っていたのね。";
			updateMessageCount = 10;
			eventCount = 70;
			waitTime = 50;
		break;

		// Adds 10 steps to the 50 that case 60 set after its message closed, so 60 steps pass
		// between closing that message and the next line.
		case 70:

			eventCount = 80;
			waitTime = 10;

		break;

		//メッセージ
		case 80:
			displayMessageText = "……そうだ、お願い事しなきゃ！";
			updateMessageCount = 10;
			eventCount = 90;
			waitTime = 10;
		break;

		// メッセージ
		case 90:
			
			// Swaps the sky-gazing pose for praying before the wishes start.
			ThisGameGlobal.rumia_ani.SetBool("isLookupSky",false);
			ThisGameGlobal.rumia_ani.SetBool("isPray",true);

			displayMessageText = "えっと……おいしいキャロットケーキがたべたい！";
			updateMessageCount = 10;
			eventCount = 100;
			waitTime = 10;
		break;
		
		// メッセージ
		case 100:
			displayMessageText = "魔法が上手になれますように！\nすてきな王子様と出逢えますように！";
			updateMessageCount = 10;
			eventCount = 110;
			waitTime = 10;
		break;

		case 110:
			
			displayMessageText ="えっとそれから……。　　　帰りが遅くなっても怒られませんように！";
			updateMessageCount = 10;
			eventCount = 150;
			waitTime = 10;

		break;


		//メッセージ
		case 150:
			displayMessageText = "　　　　　　　　　　　　おしまい";
			updateMessageCount = 10;
			eventCount = 1000;
		break;

		case 1000:

			// 120 fade steps, then case 1010 returns to the title.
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
