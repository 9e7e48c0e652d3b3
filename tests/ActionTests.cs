/*
 * Plays whole scenarios for the item effects, magic hits, switches, magic circles and the Bunapi.
 * Each test enters a map through Play.EnterMap, which resets statics and save data, so no test
 * depends on another. It then drags palette icons onto grid cells, clicks Start, and advances
 * frames until a condition on ThisGameGlobal or a scene object holds. Effects that no stage
 * palette offers are triggered with ControlRumia.startAction. Two tests build enemy and damage
 * objects by hand to check their sprites.
 */
using UnityEngine;
using Xunit;

// ジョブ 8、9、10：アイテムの効果、魔法の当たり、スイッチと魔方陣とブナピー
public class ActionTests
{
	/// <summary>
	/// Clicks the stage's start button with the same command a player's input line would give.
	/// </summary>
	static void start () { Play.Run("click Stage_startButton"); }

	[Fact]
	public void JumpCarriesRumiaOverTheRock () {
		Play.EnterMap(1);
		Play.Run("drag Stage_item_iconAAA Stage_Grid_3");
		start();
		// WaitUntil gives up and fails with "timed out" after 3000 frames unless a smaller limit
		// is passed.
		Play.WaitUntil(() => ThisGameGlobal.rumia_ani.GetBool("isJump"));
		// The height at the moment the jump flag turns on is the baseline; 15 frames later Rumia
		// must be more than 0.3 higher.
		float y = ThisGameGlobal.rumia_tf.position.y;
		Play.Run("wait 15");
		Assert.True(ThisGameGlobal.rumia_tf.position.y > y + 0.3f);
		// A disabled collider on the jump icon shows it has been used up once Rumia reached its
		// cell.
		Assert.False(Play.Find("Stage_item_iconAAA").GetComponent<PolygonCollider2D>().enabled);
		Play.WaitUntil(() => !ThisGameGlobal.rumia_ani.GetBool("isJump"));
		Assert.True(ThisGameGlobal.rumia_tf.position.x > 0.5f);
		// With precision 2 both values are rounded to two decimals, so she must land back at floor
		// height -0.9.
		Assert.Equal(-0.9f, ThisGameGlobal.rumia_tf.position.y, 2);
	}

	[Fact]
	public void PauseStandsStillThenRumiaWalksOnAndEachIconActsOnce () {
		Play.EnterMap(4);
		Play.Run("drag Stage_item_iconAAA Stage_Grid_1", "drag Stage_item_iconBBB Stage_Grid_4");
		start();
		// The pause icon on grid 1 has fired once its collider is off; x is sampled from that
		// moment.
		Play.WaitUntil(() => !Play.Find("Stage_item_iconAAA").GetComponent<PolygonCollider2D>().enabled);
		float x = ThisGameGlobal.rumia_tf.position.x;
		Play.Run("wait 100");
		// Exact equality: not even a fraction of a unit of movement is allowed during the 100
		// frames of the pause.
		Assert.Equal(x, ThisGameGlobal.rumia_tf.position.x);
		Assert.False(ThisGameGlobal.rumia_ani.GetBool("isWalk"));

		// 方向転換して、一時停止のアイコンはもう効かない
		Play.WaitUntil(() => ThisGameGlobal.rumia_tf.localScale.x == -1);
		// She must get more than 0.5 to the left of the pause spot, so passing grid 1 again on the
		// way back cannot stop her.
		Play.WaitUntil(() => ThisGameGlobal.rumia_tf.position.x < x - 0.5f);
		Assert.True(ThisGameGlobal.rumia_ani.GetBool("isWalk"));
	}

	[Fact]
	public void BroomLiftsRumiaAndGravityComesBackAfter () {
		Play.EnterMap(2);
		Play.Run("drag Stage_item_iconCCC Stage_Grid_1");
		start();
		Play.WaitUntil(() => ThisGameGlobal.rumia_ani.GetBool("isFly"));
		Play.Run("wait 40");
		// While flying she holds at -0.3; 40 frames after the fly flag clears she is back at floor
		// height -0.9.
		Assert.Equal(-0.3f, ThisGameGlobal.rumia_tf.position.y, 2);
		Play.WaitUntil(() => !ThisGameGlobal.rumia_ani.GetBool("isFly"));
		Play.Run("wait 40");
		Assert.Equal(-0.9f, ThisGameGlobal.rumia_tf.position.y, 2);
	}

	[Fact]
	public void BroomRightAndLeftTurnRumiaThatWay () {
		Play.EnterMap(5);
		// The effect is called directly on a freshly set-up stage, without Start. Code 7 must face
		// her left (scale x -1) and start flying, and code 6 must face her right.
		ControlRumia.startAction(7);
		Assert.Equal(-1, ThisGameGlobal.rumia_tf.localScale.x);
		Assert.True(ThisGameGlobal.rumia_ani.GetBool("isFly"));
		ControlRumia.startAction(6);
		Assert.Equal(1, ThisGameGlobal.rumia_tf.localScale.x);
	}

	// ダッシュとまほうの実はどのステージのパレットにもないので、効果を直接呼ぶ
	[Fact]
	public void DashRunsThreeSecondsWithItsTimerAndAfterImageIgnoringIcons () {
		Play.EnterMap(1);
		Play.Run("drag Stage_item_iconAAA Stage_Grid_3");
		start();
		// Dash is started right after Start, while the jump icon still sits on grid 3.
		ControlRumia.startAction(8);
		Assert.True(ThisGameGlobal.isDash);
		Assert.NotNull(Play.Find("DashTimerUpdate"));
		Assert.True(Play.Find("CharacterRumia_Duplicate").activeSelf);
		Play.Run("wait 80");
		// After 80 frames x is about -0.35 at one decimal. The jump icon's collider is still
		// enabled, so Rumia passed its cell without using it.
		Assert.Equal(-0.35f, ThisGameGlobal.rumia_tf.position.x, 1);
		Assert.True(Play.Find("Stage_item_iconAAA").GetComponent<PolygonCollider2D>().enabled);

		// 160 frames after the dash began, its flags are cleared, its timer object is gone and the
		// after-image copy is hidden.
		Play.Run("wait 80");
		Assert.False(ThisGameGlobal.isDash);
		Assert.False(ThisGameGlobal.cantGetItem);
		Assert.Null(Play.Find("DashTimerUpdate"));
		Assert.False(Play.Find("CharacterRumia_Duplicate").activeSelf);
	}

	[Fact]
	public void FireMakesTheEnemyShakeAndVanish () {
		Play.EnterMap(4);
		Play.Run("drag Stage_item_iconEEE Stage_Grid_2");
		start();
		// A disposeCount above zero marks the slime as hit. The fire-hit sound is accepted under
		// either the SE or the SE2 event name.
		Play.WaitUntil(() => Play.Find("Stage_Slime004A").GetComponent<EnemyUpdate>().disposeCount > 0, 300);
		Assert.True(Play.Saw("play SE battle_magicFireHit") || Play.Saw("play SE2 battle_magicFireHit"));
		Play.WaitUntil(() => Play.Find("Stage_Slime004A") == null, 60);
		// Stage number 31 means Rumia went on to the next stage without isFaled being set.
		Play.WaitUntil(() => ThisGameGlobal.rumiaStageNum == 31);
		Assert.Equal(0, ThisGameGlobal.isFaled);
		Play.NoErrors();
	}

	// ステータス表示の子スプライト（数字とゲージ、20 個）を持つ敵
	[Fact]
	public void AnEnemyWithItsStatusSpritesStartsAndShowsItsGauge () {
		Play.EnterMap(4);
		// The enemy is built by hand with 20 child sprites. EnemyUpdate finds them under the
		// enemy's transform, so they must be parented before the component is added.
		GameObject enemy = new GameObject("enemyObject1");
		enemy.AddComponent<SpriteRenderer>();
		enemy.AddComponent<Animator>();
		SpriteRenderer[] children = new SpriteRenderer[20];
		for (int i = 0; i < 20; i++) {
			GameObject child = new GameObject("status" + i);
			child.transform.parent = enemy.transform;
			children[i] = child.AddComponent<SpriteRenderer>();
		}
		EnemyUpdate up = enemy.AddComponent<EnemyUpdate>();
		up.enemyStatus = enemy.AddComponent<EnemyStatus>();
		// Ten frames let the new components start; NoErrors then checks that their set-up logged
		// no error.
		Play.Run("wait 10");
		Play.NoErrors();
		up.enemyStatus.enemy_ATK = 30;
		// With an attack of 30, the gauge sprite at child index 16 must be Status_Gauge_10.
		up.displayStatusGaugeATK();
		Assert.Equal("Status_Gauge_10", children[16].sprite.name);
	}

	// ダメージの数字は少し上がってから消える
	[Fact]
	public void TheDamageNumberRisesBeforeItVanishes () {
		Play.EnterMap(4);
		GameObject damage = new GameObject("damageDisplay");
		for (int i = 0; i < 3; i++) {
			GameObject digit = new GameObject("damage" + i);
			digit.transform.parent = damage.transform;
			digit.AddComponent<SpriteRenderer>();
		}
		DamageDisplay_update up = damage.AddComponent<DamageDisplay_update>();
		Play.Run("wait 1");
		up.displayStatusValue100(123, 0);
		Play.Run("wait 20");
		// A destroyed GameObject converts to false, so this passes only while the display still
		// exists 20 frames after showing 123.
		Assert.True(damage);
		Assert.True(damage.transform.position.y > 0.1f);
		// The display must destroy itself within 500 frames.
		Play.WaitUntil(() => damage == null, 500);
		Play.NoErrors();
	}

	[Fact]
	public void IceFreezesTheEnemySoRumiaWalksPast () {
		Play.EnterMap(4);
		Play.Run("drag Stage_item_iconFFF Stage_Grid_2");
		start();
		GameObject enemy = Play.Find("Stage_Slime004A");
		Play.WaitUntil(() => enemy.GetComponent<EnemyUpdate>().isFreeze, 300);
		// Once frozen, the slime is on layer 12 and its animator shows the freeze. Rumia then
		// reaches stage 31 without failing.
		Assert.Equal(12, enemy.layer);
		Assert.True(enemy.GetComponent<Animator>().GetBool("isFreeze"));
		Play.WaitUntil(() => ThisGameGlobal.rumiaStageNum == 31);
		Assert.Equal(0, ThisGameGlobal.isFaled);
	}

	[Fact]
	public void MagicFruitMakesTheNextMagicLastLongerAndPassThrough () {
		Play.EnterMap(4);
		Play.Run("drag Stage_item_iconEEE Stage_Grid_2");
		start();
		// The fruit is eaten right after Start, so the fire magic cast later must carry the
		// isMagicFruit flag.
		ControlRumia.startAction(9);
		Play.WaitUntil(() => Play.Find("skillMagic") != null);
		Skill_update magic = Play.Find("skillMagic").GetComponent<Skill_update>();
		Assert.True(magic.isMagicFruit);
		Play.WaitUntil(() => Play.Find("Stage_Slime004A").GetComponent<EnemyUpdate>().disposeCount > 0, 200);
		Play.Run("wait 5");
		// Five frames after the hit, the magic object still exists, which means it passed through
		// the slime. The global fruit flag has been used up.
		Assert.True(magic);
		Assert.False(ThisGameGlobal.isMagicFruit);
	}

	[Fact]
	public void FireBurnsTheBoxAway () {
		Play.EnterMap(3);
		Play.Run("drag Stage_item_iconDDD Stage_Grid_1");
		start();
		// The box counts as burned away once it has been moved to x 10; WaitUntil fails if that
		// takes more than 300 frames.
		Play.WaitUntil(() => Play.Find("Stage_Box003A").transform.position.x == 10, 300);
	}

	[Fact]
	public void SwitchLightsItsCircleWhichWarpsRumiaToTheExit () {
		// ClearStage001A leaves stage B set up and idle, with the switch and circle B in place.
		Play.ClearStage001A();
		EventObject_update circle = Play.Find("MagicCircle001_B").GetComponent<EventObject_update>();
		start();
		// The circle's isContactEnable goes to 1 while it is lit with both effects showing. It
		// falls back to 0 after the warp, with Rumia near x 2.8 and the effect hidden.
		Play.WaitUntil(() => circle.isContactEnable == 1);
		Assert.True(Play.Find("MagicCircle001_B_Effect").activeSelf);
		Assert.True(Play.Find("MagicCircle001_B_AfterEffect").activeSelf);
		Play.WaitUntil(() => circle.isContactEnable == 0);
		Assert.Equal(2.8f, ThisGameGlobal.rumia_tf.position.x, 1);
		Assert.False(Play.Find("MagicCircle001_B_Effect").activeSelf);
	}

	[Fact]
	public void BurningFirewoodWarmsTheBunapiWhichWalksAndPressesTheSwitch () {
		Play.EnterMap(3);
		// 3-Bまで進める
		ThisGameGlobal.rumiaScene = 2;
		// Setting scene 2 and placing Rumia at x 4.8 sends her off the right edge of stage A. The
		// wait ends once stage 21 (3-B) is set up and idle.
		ThisGameGlobal.rumia_tf.position = new Vector3(4.8f, -0.9f, 0);
		Play.WaitUntil(() => ThisGameGlobal.rumiaStageNum == 21 && ThisGameGlobal.rumiaScene == 1);
		// Forty frames pass before the icon is dragged, so the stage has finished settling.
		Play.Run("wait 40", "drag Stage_item_iconEEE Stage_Grid_1");
		start();
		GameObject maki = Play.Find("Stage_Maki_Stage3_B001");
		Play.WaitUntil(() => maki.GetComponent<Animator>().GetBool("isFire"), 300);
		Assert.True(Play.Find("Stage_Maki_Stage3_B001_Child").activeSelf);
		Assert.True(Play.Find("Stage_Bunapi003B1").GetComponent<Animator>().GetBool("isWalk"));
		// The Bunapi's switch action is detected by its log line in the event list. The circle
		// lighting and the Bunapi's sit flag follow it.
		Play.WaitUntil(() => Play.Saw("log --ブナピー動作:スイッチ"), 300);
		Play.WaitUntil(() => Play.Find("MagicCircle003_B1").GetComponent<EventObject_update>().isContactEnable == 1, 300);
		Assert.True(Play.Find("Stage_Bunapi003B1").GetComponent<Animator>().GetBool("isSit"));
		Play.NoErrors();
	}
}
