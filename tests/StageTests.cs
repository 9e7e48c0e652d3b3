/*
 * Checks the stage phase of play: how a stage is set up, placing and returning icons, Start,
 * retry, the change from stage A to B, and picking up a gem. Tests enter maps through
 * Play.EnterMap or Play.ClearStage001A and read positions through the pos helper. Sprite names,
 * alpha values and ThisGameGlobal fields show the state after a number of frames.
 */
using UnityEngine;
using Xunit;

// ジョブ 4〜7、11、13：ステージの準備、アイテムを置く、スタート、リトライ、次のステージ、宝石
public class StageTests
{
	static Vector3 pos (string _name) { return Play.Find(_name).transform.position; }

	[Fact]
	public void StageIsSetUpWithItsBackgroundTitlePaletteAndIntro () {
		Play.EnterMap(4);
		// Map 4's first stage is stage number 30, which also picks the bg2 background and its
		// title sprite.
		Assert.Equal(30, ThisGameGlobal.rumiaStageNum);
		Assert.Equal("bg2", Play.Find("Stage_BackGround").GetComponent<SpriteRenderer>().sprite.name);
		Assert.Equal("ステージタイトル220x50_15", Play.Find("Stage_stageName").GetComponent<SpriteRenderer>().sprite.name);
		Assert.Equal(4, Play.Find("Stage_item_iconFFF").GetComponent<GameItems>().itemType);
		Assert.Equal("icon_4", Play.Find("Stage_item_iconFFF").GetComponent<SpriteRenderer>().sprite.name);
		// Slot GGG on this palette has no item, so its icon has no sprite at all.
		Assert.Null(Play.Find("Stage_item_iconGGG").GetComponent<SpriteRenderer>().sprite);
		Assert.Equal(1, ThisGameGlobal.rumia_spr.color.a);
		// Rumia must have walked more than 0.9 in from her starting x of -4.2 during the intro.
		Assert.True(ThisGameGlobal.rumia_tf.position.x > -4.2f + 0.9f, "walked in");
		Assert.StartsWith("アイテムを使ってルーミアをゴールまで", Play.Find("MessageWindowLabel").GetComponent<UILabel>().text);

		// After 80 frames of hovering over the ice icon, its description replaces the intro
		// message.
		Input.mousePosition = Camera.main.WorldToScreenPoint(pos("Stage_item_iconFFF"));
		Game.Frames(80);
		Assert.StartsWith("「氷の魔法」", Play.Find("MessageWindowLabel").GetComponent<UILabel>().text);
		Play.NoErrors();
	}

	[Fact]
	public void DroppedIconSnapsToTheGridCellOrGoesBackToThePalette () {
		Play.EnterMap(1);
		Play.Run("drag Stage_item_iconAAA Stage_Grid_3");
		Vector3 cell = pos("Stage_Grid_3");
		Assert.Equal(cell.x, pos("Stage_item_iconAAA").x, 3);
		Assert.Equal(cell.y, pos("Stage_item_iconAAA").y, 3);

		// An icon dropped on something other than a grid cell returns to its slot's x and keeps
		// its collider enabled, so it can be dragged again.
		Play.Run("drag Stage_item_iconBBB Stage_BackGround");
		Assert.Equal(pos("Stage_itemSlotBBB").x, pos("Stage_item_iconBBB").x, 3);
		Assert.True(Play.Find("Stage_item_iconBBB").GetComponent<BoxCollider2D>().enabled);
		Play.NoErrors();
	}

	[Fact]
	public void StartRunsTheTimerWalksRumiaDimsTheIconsAndShowsRetry () {
		Play.EnterMap(1);
		Play.Run("click Stage_startButton", "wait 100");
		Assert.Equal(2, ThisGameGlobal.rumiaScene);
		Assert.True(ThisGameGlobal.rumia_ani.GetBool("isWalk"));
		Assert.True(ThisGameGlobal.rumia_tf.position.x > -3.0f);
		Assert.Equal("num_5", Play.Find("Stage_num_sec10").GetComponent<SpriteRenderer>().sprite.name);
		// Once Start is clicked, the palette icons are dimmed to half alpha, and the retry button
		// has moved to x 3.663, where the start button sits.
		Assert.Equal(0.5f, Play.Find("Stage_item_iconAAA").GetComponent<SpriteRenderer>().color.a);
		Assert.Equal(3.663f, pos("retryButton").x, 3);
		Assert.True(Play.Find("retryButton").GetComponent<RetryButton>().isVisible);

		// ランダムなヒント
		Play.Run("wait 100");
		string hint = Play.Find("MessageWindowLabel").GetComponent<UILabel>().text;
		// The hint must not be the blank single-space text or the Start prompt.
		Assert.NotEqual(" ", hint);
		Assert.DoesNotContain("スタート", hint);

		// 残り10秒を切ると時計の音
		Timer_update.latestTime = 10.2f;
		Play.Run("wait 60");
		Assert.True(Play.Saw("play SE Clock1") || Play.Saw("play SE2 Clock1"));
		Play.NoErrors();
	}

	[Fact]
	public void RetryPutsRumiaBackReloadsTheStageAndLosesTheGemOfThisStage () {
		Play.ClearStage001A();
		Play.Run("click Stage_startButton");
		Play.WaitUntil(() => ThisGameGlobal.isGetTresureItems[0]);
		Play.Run("wait 60");
		// Newlines are removed first because the label wraps long messages.
		Assert.Equal("赤色の宝石を手に入れました！", Play.Find("MessageWindowLabel").GetComponent<UILabel>().text.Replace("\n", ""));
		Assert.Equal("TresureItems_0", Play.Find("TresureItemsA").GetComponent<SpriteRenderer>().sprite.name);
		Assert.True(ThisGameGlobal.isGetTresureItemOnThisMap);
		GameObject stage = Play.Find("Stage001_B");

		Play.Run("click retryButton", "wait 20");
		Assert.Equal(1, ThisGameGlobal.rumiaScene);
		Assert.Equal(-4.2f, ThisGameGlobal.rumia_tf.position.x, 3);
		// The old stage B object is destroyed, which makes it compare false, and a new one is
		// loaded. The stage's gem is lost again and its icon reverts to TresureItems_5.
		Assert.False(stage);
		Assert.NotNull(Play.Find("Stage001_B"));
		Assert.Equal(3.663f, pos("Stage_startButton").x, 3);
		Assert.Equal(pos("Stage_itemSlotAAA").x, pos("Stage_item_iconAAA").x, 3);
		Assert.False(ThisGameGlobal.isGetTresureItems[0]);
		Assert.Equal("TresureItems_5", Play.Find("TresureItemsA").GetComponent<SpriteRenderer>().sprite.name);
		Play.NoErrors();
	}

	[Fact]
	public void LeavingStageABringsInStageBReadyForANewStart () {
		Play.ClearStage001A();
		Assert.Null(Play.Find("Stage001_A"));
		// Stage B has slid to x 0 and Rumia is back at -4.2 with the start button shown. The timer
		// stays frozen until Start is clicked again.
		Assert.Equal(0, pos("Stage001_B").x, 3);
		Assert.Equal(-4.2f, ThisGameGlobal.rumia_tf.position.x, 3);
		Assert.Equal("ステージタイトル220x50_1", Play.Find("Stage_stageName").GetComponent<SpriteRenderer>().sprite.name);
		Assert.Equal(3.663f, pos("Stage_startButton").x, 3);
		float left = Timer_update.latestTime;
		Play.Run("wait 100");
		Assert.Equal(left, Timer_update.latestTime);

		Play.Run("click Stage_startButton", "wait 10");
		Assert.True(Timer_update.latestTime < left);
		Play.NoErrors();
	}
}
