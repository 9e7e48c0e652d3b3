/*
 * Animates and shows the wait icon for messages and speech bubbles. The Module_ThisGame starters
 * and the typewriter components set state in ThisGameGlobal, and this class reads it. Each fixed
 * step does nothing until a message is waiting and has finished typing. It then animates the icon
 * and counts down messageWaitTime, and handles selection keys only once that count reaches zero.
 * The typewriters call displayMessageWait when typing ends. It is static and uses tf and spr,
 * which Start fills by name, so Start must run first.
 */
using UnityEngine;

/*
 * メッセージ表示制御
 *  
 */
public class MessageWindowControl : MonoBehaviour
{
	public static Transform tf;
	public static Transform tf_speech;
	
    public static SpriteRenderer spr;
	public static SpriteRenderer spr_speech;
	
	public int animationWaitIcon = 0;
	
    void Start()
    {
        tf = Module_ThisGame.getTransformFromName("MessageWait");
        spr = Module_ThisGame.getSpriteRendererFromName("MessageWait");
    }

    /// <summary>
    /// The icon animation also runs during the countdown, but keys are read only after it ends. For
    /// example, after startMessage with waiting on, keys are read 20 fixed steps after typing
    /// finishes.
    /// </summary>
    void FixedUpdate()
    {
		// メッセージ表示中ではない
		if (!ThisGameGlobal.isMessageWaiting) {
			return;
		}
		
		
		// メッセージ送り中
		if (ThisGameGlobal.isMessageSending) {
			return;
		}
		
		// ★アイコン表示
		updateWaitingIcon();

		
		// 機能ウェイト
        if (ThisGameGlobal.messageWaitTime > 0){
            ThisGameGlobal.messageWaitTime--;
			return;
		}
		
		
		// メッセージ表示中の処理
		// 選択肢
        updateSelectionKey();

		
		// 決定キー入力
		updateDecisionKey();
    }
	
	
	public void updateSelectionKey(){
        if (ThisGameGlobal.isMessageSelection == false) {
			return;
        }


		if(ThisGameGlobal.isKeyUp){
			ThisGameGlobal.isKeyUp = false;
		}
		
		if(ThisGameGlobal.isKeyDown){
			ThisGameGlobal.isKeyDown = false;
		}
    }

	public void updateDecisionKey(){
		
	}
	
	// 待機アイコン表示
	public void updateWaitingIcon()
	{
		// 選択肢表示時は処理を抜ける
        if (ThisGameGlobal.isMessageSelection) {
			return;
		}
		
		// 待機アイコンをパタパタさせる
		animationWaitIcon++;
		// The counter runs from 1 to 41. At 15 the icon steps left, and at 41 it steps back by the
		// same amount and the counter resets, so each cycle ends where it started.
		if(animationWaitIcon == 15){
			if(!ThisGameGlobal.isSpeechWaiting) {
				Vector2 pos = tf.position;
				pos.x -= 0.05f;
				tf.position = pos;
			} else {
				Vector2 pos = tf_speech.position;
				pos.x -= 0.02f;
				tf_speech.position = pos;
			}
		}
		else if(animationWaitIcon > 40){
			if(!ThisGameGlobal.isSpeechWaiting) {
				Vector2 pos = tf.position;
				pos.x += 0.05f;
				tf.position = pos;
			} else {
				Vector2 pos = tf_speech.position;
				pos.x += 0.02f;
				tf_speech.position = pos;
			}
			
			animationWaitIcon = 0;
		}

	}
	
    public static void displayMessageWait(bool _enable)
	{
		// 選択肢表示中は処理を抜ける
        if (ThisGameGlobal.isMessageSelection) {
            _enable = false;
        }
		
		if (_enable == false) {
			if(!ThisGameGlobal.isSpeechWaiting) {
                spr.color = new Color(1, 1, 1, 0);
			} else {
                spr_speech.color = new Color(1, 1, 1, 0);
			}
		}
		else if (_enable == true) {
			if(!ThisGameGlobal.isSpeechWaiting) {
				spr.color = new Color(1, 1, 1, 1);
				
				// メッセージサイズ補正
				Vector2 pos = tf.position;
				// The icon moves right as the message grows. For example, messageSize 15 gives
				// -2.25 + 10 * 0.12 = -1.05.
				pos.x = -2.25f + (ThisGameGlobal.messageSize - 5) * 0.12f;
				tf.position = pos;
			} else {
				spr_speech.color = new Color(1, 1, 1, 1);
			}
		}
	}
}
