/*
 * Counts down the shared dash time held in ThisGameGlobal.dashTimeCount by elapsed seconds each
 * fixed step, and stops counting while rumiaScene is 5. It shows the time's last whole-second
 * digit as a sprite kept just above the character, pulses that digit, and plays a clock sound
 * every 60 steps. When the time reaches zero it hides the duplicate character, clears the dash and
 * item flags, and destroys its own object.
 */
using UnityEngine;

public class DashTimer_update : MonoBehaviour {

	GameObject gObj;

	SpriteRenderer spr_sec;
	Color col;
	Transform tf;
	Vector3 scale;

	float nowTime;
	/// <summary>
	/// Starts far below any real time, so the first fixed step always redraws the digit.
	/// </summary>
	float prevTIme = -100;
	int warningCount;
	int numberAnimation;
	int directionUpdateCount;

	static bool startFlag = true;

	void Start () {

		gObj = this.gameObject;

		spr_sec = GetComponent<SpriteRenderer> ();
		col = spr_sec.color;
		tf = GetComponent<Transform> ();
		scale = tf.localScale;

		nowTime = ThisGameGlobal.dashTimeCount;

		displayTime ();
	}

	void FixedUpdate () {

		//カウント進行中の時だけのルート
		// リザルトを見てる時は止まるようにします。
		if (ThisGameGlobal.rumiaScene == 5)
			return;

		// The shared value is clamped at zero, so disposeTimer sees exactly 0 once time runs out.
		ThisGameGlobal.dashTimeCount -= 1 * Time.deltaTime;

		if (ThisGameGlobal.dashTimeCount < 0 ) {
			ThisGameGlobal.dashTimeCount = 0;
		}

		// 時間の表示計算
		nowTime = Mathf.Floor (ThisGameGlobal.dashTimeCount );

		//　数字が減った１秒の瞬間だけ動く
		if (nowTime != prevTIme) {
			displayTime ();

			prevTIme = nowTime;
			// Restarting the pulse counter here makes the scale animation replay each time the
			// whole second changes.
			numberAnimation = 0;
		}

		// リズミカルに拡縮する。
		// dashを１文字に対して
		updatePosition();
		updateNumberAnimation ();
		updateTimeUpWarning();
		disposeTimer();
	}

	public void updateTimeUpWarning() {
		warningCount++;
		if (warningCount < 60)
			return;

		warningCount = 0;

		Module_ThisGame.audioSE_Play ("Clock1", "SE");
	}

	public void displayTime() {

		// Uses only the last digit plus one; for example, 7.0 gives slice timer_dash_8 and 0 gives
		// timer_dash_1.
		int n1 = ( Mathf.FloorToInt(nowTime%10) + 1);
		spr_sec.sprite = Module_ThisGame.getSpriteFromMultiple ("Sprites/Num/timer_dash", "timer_dash_" + n1);
	}

	/// <summary>
	/// 自分始末するよ。
	/// </summary>
	public void disposeTimer() {

		//タイマが残っているなら、リターンするITEM取れない。
		if (ThisGameGlobal.dashTimeCount > 0)
			return;
		
		//ルーミア被ります。
		Module_ThisGame.getGameObjectFromName ("CharacterRumia_Duplicate").SetActive (false);
		ThisGameGlobal.isDash = false;
		ThisGameGlobal.cantGetItem = false;

		// Runs only after the flags are cleared, so the dash state ends even though this object is
		// gone.
		Destroy (gObj);
	}
		
	/// <summary>
	/// とあるアニメ。
	/// </summary>
	public void updateNumberAnimation() {
		numberAnimation++;
		// Pulse per second: step 1 sets scale 1, step 5 jumps to 2, steps 11 to 19 shrink by 0.1
		// each (2 down to 1.1), and step 20 restores 1. Later steps change nothing until the
		// counter is reset.
		switch(numberAnimation ) {
		case 1:
			scale.x = scale.y = 1;
			tf.localScale = scale;
			break;
		case 5:
			scale.x = scale.y = 2;
			tf.localScale = scale;
			break;
		case 11:
		case 12:
		case 13:
		case 14:
		case 15:
		case 16:
		case 17:
		case 18:
		case 19:
			scale.x = scale.y = scale.x - 0.1f;
			tf.localScale = scale;
			break;
		case 20:
			scale.x = scale.y = 1 ;
			tf.localScale = scale;
			break;
		case 50:
			scale.x = scale.y = 1;
			tf.localScale = scale;
			break;
		}
	}

	/// <summary>
	/// ポジションを更新して行く。
	/// </summary>
	public void updatePosition() {
		directionUpdateCount++;
		// Moves only on every second call, to 0.5 units above the character's position.
		if (directionUpdateCount < 2)
			return;
		
		directionUpdateCount = 0;
		tf.position = new Vector2( ThisGameGlobal.rumia_tf.position.x , ThisGameGlobal.rumia_tf.position.y + 0.5f );
	}
		
	//　ここから静的メソッド
	public static void startTimer() {
		startFlag = true;
	}

	public static void stopTimer() {
		startFlag = false;
	}


}
