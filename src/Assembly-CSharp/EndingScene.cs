/*
 * Shared base for the stage endings. Each physics step, subclasses call updateMessage,
 * checkClicked, their own executeNextCommand and updateBGBlack, and they use these fields as one
 * state machine. A message is queued by setting displayMessageText and updateMessageCount. It
 * opens when the count runs out and blocks progress until a click clears isMessageWaiting.
 */
using UnityEngine;

public class EndingScene : MonoBehaviour {

	//個別変数宣言
	public int updateMessageCount;		//メッセージ最初の間
	public string displayMessageText = string.Empty;//メッセージ文章
	public int clickWaitTime;			//クリックした時の待機時間
	public int eventCount;				//イベント進行度
	public bool isMessageWaiting;
	public int waitTime;

	//BGブラックフェードアウト用
	public int bgBlackUpdateCount;
	public SpriteRenderer bgBlackSpr;
	public Color bgBlackColor;

	// Use this for initialization
	void Start () {

		eventCount = 0;
		ThisGameGlobal.rumiaScene = 0;

	}
	
	// Update is called once per frame
	void FixedUpdate () {

	}



	//メッセージが表示中の場合
	public void updateMessage () {

		//参照が終わっている場合
		if(updateMessageCount == 0){ return; }

		//表示中なので、カウントを減らす
		updateMessageCount--;
		// Fires once per queued message: a count of 10 opens the window on the tenth call.
		if(updateMessageCount == 0){
			//リザルト用メッセージボックスを開く
			Module_ThisGame.startPowerMessageForOpening(displayMessageText,40,"MessageWindowLabel");
			isMessageWaiting = true;
		}

	}



	//クリックしたかどうかを判定
	public void checkClicked () {

		//まだ表示中
		if(clickWaitTime > 0){
			clickWaitTime--;
			return;
		}

		//待機時間が終わっていてクリックされた場合
		if(clickWaitTime == 0 && ThisGameGlobal.isMouseSelection){

			//クリックした時に反応する処理
			clickWaitTime = 20;
			// Reached on any click after the cooldown, and the cooldown restarts at 20 even if no
			// message is waiting. Only a waiting message is replaced and released.
			if(isMessageWaiting){
				Module_ThisGame.startPowerMessageMuteSE(" ",120,"MessageWindowLabel");
				isMessageWaiting = false;
			}

		}

	}



	//次のイベントを進行
	public void executeNextCommand () {



	}





	//フェードアウトを考える
	public void setFadeOut () {

		bgBlackSpr = Module_ThisGame.getSpriteRendererFromName("bg_black");
		bgBlackUpdateCount = 180;
		bgBlackColor = bgBlackSpr.color;

	}

	public void updateBGBlack () {

		if(bgBlackUpdateCount == 0){ return; }
		bgBlackUpdateCount--;

		// Runs for 180 steps, adding 3.6 to alpha in total.
		bgBlackColor.a += 0.02f;
		bgBlackSpr.color = bgBlackColor;

	}






	//タイトルに戻る
	public void returnToTitle () {

		//タイトルへ移行
		Application.LoadLevelAdditive("title");

		//まとめてリセット
		ControlRumia.resetAction();
		ThisGameGlobal.isFaled = 0;

		//エンディングオブジェクトを削除
		GameObject obj;
		
		// The title was loaded additively, so these ending objects stay until they are destroyed
		// here.
		obj = Module_ThisGame.getGameObjectFromName("Ending_Main Camera");
		Object.Destroy (obj);

		obj = Module_ThisGame.getGameObjectFromName("SceneEnding_Roll");
		Object.Destroy (obj);

		obj = Module_ThisGame.getGameObjectFromName("GameScene_EndingStage");
		Object.Destroy (obj);

	}



}
