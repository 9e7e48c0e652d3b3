/*
 * Plays the title screen, the opening slides and the map select, starting from a fresh
 * Play.Restart each time. Hover is driven by setting Input.mousePosition to a button's screen
 * point, and clicks go through Play.Run. Scene changes are checked through "level" events and the
 * presence or absence of scene root objects.
 */
using UnityEngine;
using Xunit;

// ジョブ 1〜3：タイトル、オープニング、マップ選択
public class MenuTests
{
	[Fact]
	public void TitleStartFadesAndLoadsTheMapSelect () {
		Play.Restart();
		SpriteRenderer button = Play.Find("Title_start").GetComponent<SpriteRenderer>();
		Game.Run("wait 1");
		// The button's world position is projected to screen space so the hover code sees the
		// pointer on it. Two frames let the hover sprite and sound take effect.
		Input.mousePosition = Camera.main.WorldToScreenPoint(Play.Find("Title_start").transform.position);
		Game.Frames(2);
		Assert.Equal("title_button0_on", button.sprite.name);
		Assert.True(Play.Saw("play SE b_070"));

		Play.Run("click Title_start", "wait 60");
		Assert.True(Play.Saw("level selectMap"));
		Assert.NotNull(Play.Find("FadeInOutBG"));
		Assert.Null(Play.Find("Scene_Title"));
		Assert.NotNull(Play.Find("Scene_SelectMap"));
		Play.NoErrors();
	}

	[Fact]
	public void HowToPlayClosesOnAClickAfterThirtyFramesAndTheButtonsWait () {
		Play.Restart();
		Play.Run("click Title_howToPlay");
		Assert.NotNull(Play.Find("HowToPlay"));

		// 表示してすぐのクリックでは閉じない
		Play.Run("click HowToPlay");
		Assert.NotNull(Play.Find("HowToPlay"));

		Play.Run("wait 30", "click HowToPlay");
		Assert.Null(Play.Find("HowToPlay"));
		// After the help closes, TitleButtonUpdate.waitTime is between 1 and 20. No map select is
		// loaded, so the closing click did not also press the title start.
		Assert.InRange(TitleButtonUpdate.waitTime, 1, 20);
		Assert.False(Play.Saw("level selectMap"));
	}

	[Fact]
	public void OpeningSlidesTypeTheirTextsThenTheMapSelectLoads () {
		Play.Restart();
		Play.Run("click Title_opening", "wait 200");
		Assert.True(Play.Saw("level opening"));
		UILabel label = Play.Find("MessageWindowLabel").GetComponent<UILabel>();
		Assert.StartsWith("三日月山の森の中に", label.text);

		Play.Run("click op_1", "wait 250");
		// With precision 1, slide op_2 must be fully faded in after 250 frames.
		Assert.Equal(1, Play.Find("op_2").GetComponent<SpriteRenderer>().color.a, 1);
		Assert.StartsWith("見習い魔法使いのルーミアは", label.text);

		Play.Run("click op_1", "wait 100", "click op_1", "wait 100", "click op_1", "wait 100");
		Assert.True(Play.Saw("level selectMap"));
		Assert.Null(Play.Find("Scene_Title"));
	}

	[Fact]
	public void OpeningTellsAnotherStoryWhenAllFiveGemsAreHeld () {
		Play.Restart();
		// All five gem flags are set directly, without clearing maps, to select the other opening
		// text.
		for (int i = 0; i < 5; i++) ThisGameGlobal.isGetTresureItems[i] = true;
		Play.Run("click Title_opening", "wait 100", "click op_1", "wait 250");
		Assert.StartsWith("今日もルーミアはお部屋の掃除を", Play.Find("MessageWindowLabel").GetComponent<UILabel>().text);
	}

	[Fact]
	public void MapSelectShowsSavedBestTimesAndZoomsIntoTheChosenMap () {
		Play.Restart();
		// The saved best of 75 appears as the digits 1, 1 and 5 at children 3, 5 and 6 of Map1.
		// Map2, which has no record, keeps child 3 fully transparent.
		PlayerPrefs.SetInt("isBestTime_001", 75);
		Play.Run("click Title_start", "wait 60");

		SpriteRenderer[] map1 = Play.Find("Map1").GetComponentsInChildren<SpriteRenderer>();
		Assert.Equal("Explain_Map1_0", map1[1].sprite.name);
		Assert.Equal("Explain_Map2_num_1", map1[3].sprite.name);
		Assert.Equal("Explain_Map2_num_1", map1[5].sprite.name);
		Assert.Equal("Explain_Map2_num_5", map1[6].sprite.name);
		Assert.Equal(0, Play.Find("Map2").GetComponentsInChildren<SpriteRenderer>()[3].color.a);

		Play.Run("click Map1", "wait 60");
		Assert.True(Play.Saw("level Rumia_Stage001A"));
		// The camera zooms in on the chosen map, with its orthographic size below 2.7, before the
		// stage level finishes loading.
		Assert.True(Camera.main.orthographicSize < 2.7f);
		Play.Run("wait 100");
		Assert.True(Play.Saw("level u"));
		Assert.Null(Play.Find("Scene_SelectMap"));
		Assert.Equal(0, ThisGameGlobal.rumiaStageNum);
		Play.NoErrors();
	}
}
