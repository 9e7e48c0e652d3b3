/*
 * Shows a stage countdown as a minute digit, a tens-of-seconds digit and a seconds digit, all as
 * sprites. The static latestTime counts down only after startTimer has been called. At zero the
 * timer sets the failure flag, and under ten seconds it alternates the Clock1 and Clock2 sounds.
 */
using UnityEngine;

public class Timer_update : MonoBehaviour {
	SpriteRenderer spr_min;
	SpriteRenderer spr_sec10;
	SpriteRenderer spr_sec1;

	static bool startFlag = false;
	float nowTime;
	float prevTIme = -100;

	int warningCount;
	int warningType;

	public static float latestTime = 0;

	void Start () {

		// Each load resets the timer to 120 seconds and leaves it stopped until startTimer is
		// called.
		latestTime = nowTime = 120f;
		startFlag = false;

		spr_min = Module_ThisGame.getSpriteRendererFromName ("Stage_num_min");
		spr_sec10 = Module_ThisGame.getSpriteRendererFromName ("Stage_num_sec10");
		spr_sec1 = Module_ThisGame.getSpriteRendererFromName ("Stage_num_sec1");

		// Starting at 2 makes the first warning play Clock1, after which the sounds alternate
		// every 30 steps.
		warningType = 2;
		displayTime ();
	}

	void FixedUpdate () {
		if (!startFlag)
			return;

		// 大域的に共有
		latestTime -= 1 * Time.deltaTime;

		if (latestTime < 0) {
			latestTime = 0;
		}

		// 時間の表示計算
		nowTime = Mathf.Floor (latestTime);

		//　数字の減った時だけ動く。
		if (nowTime != prevTIme) {
			displayTime ();

			prevTIme = nowTime;
		}

		checkTimeOut ();
		updateTimeUpWarning ();
	}

	public void updateTimeUpWarning() {

		if (nowTime >= 10)
			return;
		// No warning plays at zero, and none plays at ten seconds or more.
		if (nowTime <= 0)
			return;

		warningCount++;
		if (warningCount < 30)
			return;

		warningCount = 0;

		warningType++;
		if (warningType > 2)
			warningType = 1;

		Module_ThisGame.audioSE_Play ("Clock" + warningType, "SE");
	}

	public void checkTimeOut() {
		// The flag is only raised from 0, so a value set elsewhere is not overwritten.
		if ( nowTime <= 0 && ThisGameGlobal.isFaled == 0 ) {
			ThisGameGlobal.isFaled = 1;
		}
	}

	public void displayTime() {

		int n1 = 0;
		int n2 = 0;
		int n3 = 0;

		// For example, 95 seconds gives 1, then 35/10 = 3, then 5, which displays 1:35.
		n1 = Mathf.FloorToInt( Mathf.Floor (nowTime / 60));
		n2 = Mathf.FloorToInt(Mathf.Floor(nowTime%60/10 ));
		n3 = Mathf.FloorToInt(nowTime % 10);

		spr_min.sprite = Module_ThisGame.getSpriteFromMultiple ("Sprites/Timer/num", "num_" + n1);
		spr_sec10.sprite = Module_ThisGame.getSpriteFromMultiple ("Sprites/Timer/num", "num_" + n2);
		spr_sec1.sprite = Module_ThisGame.getSpriteFromMultiple ("Sprites/Timer/num", "num_" + n3);
	}
		
	public static void startTimer( float _time = 120 ) {
		latestTime = _time;
		startFlag = true;
	}

	public static void stopTimer( float _time = 120) {
		startFlag = false;
	}

	public static void resetTimer( float _time = 10 ) {

		Timer_update temp = Module_ThisGame.getGameObjectFromName ("Stage_TimerList").GetComponent<Timer_update>();
		// Writes both the shared time and the displayed value, then redraws. It leaves startFlag
		// as it was.
		latestTime = temp.nowTime = _time;

		temp.displayTime ();
	}

}
