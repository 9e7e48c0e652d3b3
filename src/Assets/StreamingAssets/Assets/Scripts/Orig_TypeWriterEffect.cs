/*
 * Reveals ThisGameGlobal.mOrigTypeWriterEffectMsg on the attached UILabel, one character per step.
 * On its first fixed step it copies the message and speed from ThisGameGlobal, stores the raw
 * length in messageSize, sets isMessageSending and wraps the text to the label's limits. When
 * every character is shown, it clears isMessageSending and the mute, shows the wait icon if a wait
 * was requested, and destroys itself.
 */
using UnityEngine;

[AddComponentMenu("NGUI/Examples/Typewriter Effect")]
[RequireComponent(typeof(UILabel))]
public class Orig_TypeWriterEffect : MonoBehaviour
{
	UILabel mLabel;
	string mText;
	int mOffset = 0;
    float mNextChar = 0f;
    int seCount = 0;

	// 文字をカリカリする速度
    public int charsPerSecond = 60;

	
    void FixedUpdate ()
    {
		// スタート時
        if (mLabel == null)
        {
            // メッセージ表示中
			ThisGameGlobal.isMessageSending = true;
			
			// メッセージサイズ保持
            ThisGameGlobal.messageSize = ThisGameGlobal.mOrigTypeWriterEffectMsg.Length;
			
			// 文字送り速度
			charsPerSecond = ThisGameGlobal.charsPerSecond;
			
			// 文字カリカリ
            mLabel = GetComponent<UILabel>();
            mLabel.supportEncoding = false;
            mLabel.symbolStyle = UIFont.SymbolStyle.None;
            Vector2 size = mLabel.cachedTransform.localScale;
            mLabel.font.WrapText(ThisGameGlobal.mOrigTypeWriterEffectMsg, out mText, mLabel.lineWidth / size.x,
                mLabel.lineHeight / size.y, mLabel.maxLineCount, false, UIFont.SymbolStyle.None);
        }
        
        
		// 文字送り中
        if (mOffset < mText.Length)
        {
			// テキストカリ速度更新
			if (mNextChar <= Time.time)
			{
				charsPerSecond = Mathf.Max (1, charsPerSecond);
				// At 60 characters per second the delay is about 0.0167 s, four times that after a
				// period, newline, '!' or '?'. No more than one character appears per fixed step.
				float delay = 1f / charsPerSecond;
				
				char c = mText[mOffset];
	
				// 句読点などで溜める
				if (c == '.' || c == '\n' || c == '!' || c == '?'){
					delay *= 4f;
				}
				
				mNextChar = Time.time + delay;
				
				// テキスト表示
				mLabel.text = mText.Substring(0, ++mOffset);
				
				// SE処理
				seCount++;
				
				// 一文字毎にSEを再生するとマズイので、南無のカウントで再生する
				if(seCount > 1){
					// SE再生
					if(!ThisGameGlobal.muteMessageSE){
						Module_ThisGame.audioSE_PlayForMessageSE("messageStepSE");
					}
					
					seCount = 0;
				}
			}
        }

		// メッセージ送り終了
 		else
		{
			ThisGameGlobal.isMessageSending = false;
			
			// 待ち状態ならアイコン表示
			if (ThisGameGlobal.isMessageWaiting) {
				MessageWindowControl.displayMessageWait(true);
			}
			
			// SEフラグを戻す
			ThisGameGlobal.muteMessageSE = false;

			// コンポーネント解放
			Destroy(this);
        }
    }
}
