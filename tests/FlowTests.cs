/*
 * Plays the game flow past a stage: map clear and ending, the two ways to fail, the
 * return-to-title dialog, typed messages, saved records and music. Tests share Play's helpers and
 * the static ThisGameGlobal state, which Play.Restart resets at every map entry. clearMap001
 * brings map 1 to its ending and is reused by the tests that need saved data from a cleared map.
 */
using UnityEngine;
using Xunit;

// ジョブ 12、14〜18：マップクリアとエンディング、失敗、タイトルへ戻る、メッセージ、記録、音楽
public class FlowTests
{
	/// <summary>
	/// After stage A is cleared, stages B and C are passed by clicking Start with no icons. The
	/// lambda reads stage within the same iteration, so the shared loop variable still holds the
	/// current value.
	/// </summary>
	static void clearMap001 () {
		Play.ClearStage001A();
		for (int stage = 2; stage <= 3; stage++) {
			Play.Run("click Stage_startButton");
			// Stage C has no stage number 3 to wait for, so the load of the ending level also ends
			// the wait.
			Play.WaitUntil(() => ThisGameGlobal.rumiaStageNum == stage || Play.Saw("level ending_stage001"));
			Play.Run("wait 100");
		}
	}

	[Fact]
	public void ClearingStageCSavesTheBestTimeAndGemsThenTheEndingReturnsToTheTitle () {
		clearMap001();
		Assert.True(Play.Saw("level ending_stage001"));
		Assert.Null(Play.Find("GameScene_U"));
		Assert.Null(Play.Find("Stage001_C"));
		// The best time is stored as whole seconds used: if latestTime is 101.6, then 120 - 101.6
		// = 18.4 and the floor gives 18, which also falls within 5 to 30.
		int best = PlayerPrefs.GetInt("isBestTime_001");
		Assert.Equal(Mathf.FloorToInt(120 - Timer_update.latestTime), best);
		Assert.InRange(best, 5, 30);
		Assert.Equal(1, PlayerPrefs.GetInt("isTresureItem001"));

		Play.Run("wait 100");
		Assert.Equal("宝箱の中には何が入っているのかな？", Play.Find("MessageWindowLabel").GetComponent<UILabel>().text);
		// The ending slides are clicked through, at most 12 times with 200 frames between clicks.
		// The loop stops as soon as the ending scene object is gone.
		for (int i = 0; i < 12 && Play.Find("GameScene_EndingStage"); i++) Play.Run("click end_bg1", "wait 200");
		Assert.True(Play.Saw("log ending :90"));
		Assert.Null(Play.Find("GameScene_EndingStage"));
		Assert.NotNull(Play.Find("Scene_Title"));
		Assert.True(ThisGameGlobal.isGetTresureItems[0]);
		Play.NoErrors();
	}

	[Fact]
	public void BestTimeIsKeptOnlyWhenTheNewOneIsFaster () {
		// An old best of 0 counts as no record, so the new time is kept; otherwise the smaller of
		// the two times wins.
		Assert.Equal(40, ControlRumia.getBestTime(0, 40));
		Assert.Equal(30, ControlRumia.getBestTime(40, 30));
		Assert.Equal(30, ControlRumia.getBestTime(30, 40));
	}

	[Fact]
	public void TimeUpStopsRumiaAndTheMenuRetriesTheMapFromStageA () {
		Play.ClearStage001A();
		Play.Run("click Stage_startButton", "wait 20");
		// The timer is forced to half a second so that time-up comes within the next 40 frames.
		Timer_update.latestTime = 0.5f;
		Play.Run("wait 40");
		Assert.Equal(1, ThisGameGlobal.isFaled);
		Assert.False(ThisGameGlobal.rumia_ani.GetBool("isWalk"));
		float x = ThisGameGlobal.rumia_tf.position.x;
		Play.Run("wait 20");
		Assert.Equal(x, ThisGameGlobal.rumia_tf.position.x);
		// Resources.FindObjectsOfTypeAll also finds inactive objects, so exactly one retry menu
		// may exist.
		Assert.Single(Resources.FindObjectsOfTypeAll<FailedReturnToStage>());

		Play.Run("click TimeUp_retry", "wait 10");
		Assert.Equal(0, ThisGameGlobal.isFaled);
		Assert.Equal(0, ThisGameGlobal.rumiaStageNum);
		Assert.NotNull(Play.Find("Stage001_A"));
		Assert.Null(Play.Find("Stage001_B"));
		Assert.Null(Play.Find("TimeUpControl"));
		// After the retry, the map restarts at stage A with the minutes digit back at num_2.
		Assert.Equal("num_2", Play.Find("Stage_num_min").GetComponent<SpriteRenderer>().sprite.name);
		Play.NoErrors();
	}

	[Fact]
	public void TouchingALiveEnemyFailsAndTheMenuReturnsToTheTitle () {
		Play.EnterMap(4);
		Play.Run("click Stage_startButton");
		Play.WaitUntil(() => ThisGameGlobal.isFaled == 1, 400);
		// Failure by touching the map 4 slime must happen while Rumia's x is between 0.3 and 0.5.
		Assert.InRange(ThisGameGlobal.rumia_tf.position.x, 0.3f, 0.5f);
		Play.Run("wait 5", "click TimeUp_title", "wait 5");
		Assert.True(Play.Saw("level title"));
		Assert.Null(Play.Find("GameScene_U"));
		Assert.Equal(0, ThisGameGlobal.rumiaStageNum);
		Play.NoErrors();
	}

	[Fact]
	public void FallingOffTheBottomFails () {
		Play.EnterMap(2);
		Play.Run("click Stage_startButton", "wait 5");
		// Rumia is placed at y -2.9, below the stage, instead of walking her there.
		ThisGameGlobal.rumia_tf.position = new Vector3(0, -2.9f, 0);
		Play.Run("wait 20");
		Assert.Equal(1, ThisGameGlobal.isFaled);
		Assert.NotNull(Play.Find("TimeUpControl"));
	}

	[Fact]
	public void ReturnButtonAsksFirstNoResumesAndYesGoesToTheTitle () {
		Play.EnterMap(1);
		Play.Run("click Stage_startButton", "wait 20", "click returnButton");
		// Scene 5 holds while the dialog is open: over 50 frames neither the timer nor Rumia's x
		// may change.
		Assert.Equal(5, ThisGameGlobal.rumiaScene);
		float left = Timer_update.latestTime;
		float x = ThisGameGlobal.rumia_tf.position.x;
		Play.Run("wait 50");
		Assert.Equal(left, Timer_update.latestTime);
		Assert.Equal(x, ThisGameGlobal.rumia_tf.position.x);

		Play.Run("click Return2Title_no", "wait 20");
		// "No" returns to scene 2, closes the dialog and lets the timer run again.
		Assert.Equal(2, ThisGameGlobal.rumiaScene);
		Assert.Null(Play.Find("Return2TitleS"));
		Assert.True(Timer_update.latestTime < left);

		Play.Run("click returnButton", "click Return2Title_yes", "wait 5");
		Assert.True(Play.Saw("level title"));
		Assert.Null(Play.Find("CharacterRumia"));
		Play.NoErrors();
	}

	[Fact]
	public void MessagesTypeOutWrappedWithTheirSoundAndANewOneReplacesTheOld () {
		Play.EnterMap(1);
		UILabel label = Play.Find("MessageWindowLabel").GetComponent<UILabel>();
		// Step sounds from messages shown earlier are counted first, so only this message's sounds
		// are compared.
		int before = EngineLoop.events.FindAll(e => e == "play SE_cursor messageStepSE").Count;
		Module_ThisGame.startPowerMessage("あいうえおかきくけこさしすせそたちつてとなにぬねのはひふへほまみむ", 50);
		Game.Frames(10);
		// Ten frames show ten characters. The full 33-character text wraps after its 28th
		// character, and 17 step sounds are expected.
		Assert.Equal("あいうえおかきくけこ", label.text);
		Game.Frames(40);
		Assert.Equal("あいうえおかきくけこさしすせそたちつてとなにぬねのはひふ\nへほまみむ", label.text);
		Assert.Equal(17, EngineLoop.events.FindAll(e => e == "play SE_cursor messageStepSE").Count - before);

		// A message started while another is still typing replaces it outright, even when the new
		// one is the muted variant.
		Module_ThisGame.startPowerMessage("ながいメッセージのとちゅう", 10);
		Game.Frames(10);
		Module_ThisGame.startPowerMessageMuteSE("つぎ", 50);
		Game.Frames(10);
		Assert.Equal("つぎ", label.text);
	}

	[Fact]
	public void BestTimeAndGemsSurviveARestart () {
		clearMap001();
		// A restart that keeps save data still resets statics. The best time reads 0 until the map
		// select loads it again from PlayerPrefs.
		Play.Restart(true);
		Assert.Equal(0, ThisGameGlobal.isBestTime_001);
		Play.Run("click Title_start", "wait 60");
		Assert.NotEqual(0, ThisGameGlobal.isBestTime_001);
		Assert.True(ThisGameGlobal.isGetTresureItems[0]);
		Assert.Equal(1, Play.Find("Map1").GetComponentsInChildren<SpriteRenderer>()[3].color.a);
	}

	[Fact]
	public void EachSceneStartsItsMusicAndMapsFourAndFivePlayKoubou () {
		Play.EnterMap(1);
		Assert.True(Play.Saw("play BGM masyumaro"));
		Assert.True(Play.Saw("play BGM 07_sanpo"));
		Assert.True(Play.Saw("play BGM 04_mori"));
		Assert.False(Play.Saw("play BGM 08_koubou"));
		Play.EnterMap(5);
		// FindLast picks the most recent BGM event, so the earlier tracks from map entry do not
		// count.
		Assert.Equal("play BGM 08_koubou", EngineLoop.events.FindLast(e => e.StartsWith("play BGM")));
	}
}
