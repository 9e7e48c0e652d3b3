/*
 * Sets up a stage on start: the alternate background for stages 30 and 40, the character's start
 * position, the items and the stage name. Each fixed step then runs three countdown-driven
 * sequences, where switch cases fire at set counter values. The first fades in every loaded sprite
 * whose name starts with "Stage_". The second fades in the character and posts an intro message.
 * The third posts a random hint for the current stage group while rumiaScene is 2, waiting a
 * random 300 to 499 steps between hints.
 */
using UnityEngine;

public class StageMain : MonoBehaviour {
	int countForInit;
	int countForFadeIn;

	/// <summary>
	/// fadeinBG fills this in order with every loaded SpriteRenderer, so that count must stay
	/// within its 324 slots. Unused slots stay null.
	/// </summary>
	SpriteRenderer[] sprForOpacity = new SpriteRenderer[324] ;
	/// <summary>
	/// Static and public, so other code can mute the random hints. Start clears it for each stage.
	/// </summary>
	public static bool isMessageStop = false;
	/// <summary>
	/// The first hint waits 120 steps after rumiaScene becomes 2. After that the wait is random.
	/// </summary>
	int messageDisplayCount = 120;

	void Start () {

		//フラグ初期化
		isMessageStop = false;

		//背景描画
		if( ThisGameGlobal.rumiaStageNum == 30 || ThisGameGlobal.rumiaStageNum == 40 ) {
			SpriteRenderer temp = Module_ThisGame.getSpriteRendererFromName ("Stage_BackGround");
			temp.sprite = Module_ThisGame.getSpriteFromSigle ("Sprites/Stage/bg2");
		}

		//character描画
		ThisGameGlobal.rumiaScene = 1;
		ControlRumia.setStartPosition (ThisGameGlobal.rumiaStageNum);

		// ステージ毎にアイテム設定
		GameItems.setGameItems ( ThisGameGlobal.rumiaStageNum);

		//ステージ名設定
		StageNameControl.setStageNameControl( ThisGameGlobal.rumiaStageNum);

		// Both counters are decremented before their switch runs. The background fade therefore
		// begins at 99, and the character fade begins at 199.
		countForInit = 100;
		countForFadeIn = 200;
	}

	void FixedUpdate () {

		//描画メインflow
		fadeinBG ();
		characterFadein ();
		updateMessages ();
	}

	public void characterFadein() {

		if (countForFadeIn <= 0)
			return;

		countForFadeIn--;
		switch (countForFadeIn) {
		case 199:
			// ルーミア出現
			ControlRumia.setGravity (false);
			// In stage 0 the character appears without starting the walk animation.
			if (ThisGameGlobal.rumiaStageNum != 0) {
				ControlRumia.controlPlayer_Walk (1, 0, "isWalk", 1);
			}
			ThisGameGlobal.rumia_spr.color = new Color (1, 1, 1, 0.2f);
			break;
		case 188:
			ThisGameGlobal.rumia_spr.color = new Color (1, 1, 1, 0.3f);
			break;
		case 186:
			ThisGameGlobal.rumia_spr.color = new Color (1, 1, 1, 0.5f);
			break;
		case 184:
			ThisGameGlobal.rumia_spr.color = new Color (1, 1, 1, 0.7f);
			break;
		case 182:
			ThisGameGlobal.rumia_spr.color = new Color (1, 1, 1, 0.9f);
			break;
		case 180:
			ThisGameGlobal.rumia_spr.color = new Color (1, 1, 1, 1);
			break;
		case 100:

			string s1 = "アイテムを使ってルーミアをゴールまで導きましょう。\n「スタート」を押すとルーミアが移動開始します。";
			Module_ThisGame.startPowerMessage( s1, 60, "MessageWindowLabel");

			break;
		}
	}
	public void fadeinBG() {
		// The counter stops at zero, so the whole fade runs once per stage load.
		if (countForInit == 0)
			return;

		countForInit--;
		// Collecting on the first call only keeps the later opacity steps working on the same set
		// of renderers.
		if (countForInit == 99) {
			var index = 0;
			foreach (SpriteRenderer resource in Resources.FindObjectsOfTypeAll (typeof(SpriteRenderer))) {
				sprForOpacity [index] = resource;
				index++;
			}
		}

		switch (countForInit) {
		// The sprites are hidden at 99, then brightened by 0.1 every 5 steps from 55 down to 10,
		// reaching full opacity at 10.
		case 99:
			setOpacity (new Color (1, 1, 1, 0));
			break;
		case 55:
			setOpacity (new Color (1, 1, 1, 0.1f));
			break;
		case 50:
			setOpacity (new Color (1, 1, 1, 0.2f));
			break;
		case 45:
			setOpacity (new Color (1, 1, 1, 0.3f));
			break;
		case 40:
			setOpacity (new Color (1, 1, 1, 0.4f));
			break;
		case 35:
			setOpacity (new Color (1, 1, 1, 0.5f));
			break;
		case 30:
			setOpacity (new Color (1, 1, 1, 0.6f));
			break;
		case 25:
			setOpacity (new Color (1, 1, 1, 0.7f));
			break;
		case 20:
			setOpacity (new Color (1, 1, 1, 0.8f));
			break;
		case 15:
			setOpacity (new Color (1, 1, 1, 0.9f));
			break;
		case 10:
			setOpacity (new Color (1, 1, 1, 1));
			break;
		}
	}

	public void setOpacity( Color _color ) {
		for (int i = 0; i < sprForOpacity.Length; i++) {
			if (sprForOpacity [i] == null)
				continue;

			// A name must be longer than six characters, so a renderer named exactly "Stage_" is
			// left unchanged.
			if (sprForOpacity [i].name.Length > 6) {
				if (sprForOpacity [i].name.Substring (0, 6) == "Stage_") {
					sprForOpacity [i].color = _color;
				}
			}
		}
	}

	//ランダムテキストを再生します。
	public void updateMessages() {

		//ルーミアコントロール中は発動しない
		if (ThisGameGlobal.rumiaScene != 2)
			return;

		if (messageDisplayCount > 0) {
			messageDisplayCount--;
			return;
		}

		// The next interval is set before isMessageStop is checked, so a muted hint still uses up
		// a full wait. Random.Range with ints excludes the upper bound.
		messageDisplayCount = Random.Range (300, 500);

		//阻止する
		if (isMessageStop) {
			return;
		}

		string s1 = getRandomMessages (ThisGameGlobal.rumiaStageNum);
		Module_ThisGame.startPowerMessageMuteSE( s1, 120, "MessageWindowLabel");
	}

	public string getRandomMessages( int _stageNum ) {
		string ans = string.Empty;

		// Stages are grouped by tens (0 to 2, 10 to 12, and so on). Any other number falls back to
		// the first group's hints.
		switch (_stageNum) {
		case 0:
		case 1:
		case 2:
			ans = getRandomMessage_Stage001 ();
			break;
		case 10:
		case 11:
		case 12:
			ans = getRandomMessage_Stage002 ();
			break;
		case 20:
		case 21:
		case 22:
			ans = getRandomMessage_Stage003 ();
			break;
		case 30:
		case 31:
		case 32:
			ans = getRandomMessage_Stage004 ();
			break;
		case 40:
		case 41:
		case 42:
			ans = getRandomMessage_Stage005 ();
			break;
		default:
			ans = getRandomMessage_Stage001 ();
			break;
		}
		return ans;
	}
	public string getRandomMessage_Stage001() {

		string ans = string.Empty;
		// The integer range 0 to 13 matches the 14 cases, so every draw yields a message.
		int num = Random.Range (0, 14);

		switch (num) {
		case 0:
			ans = "三日月山には魔物が出没することがあります。";
			break;
		case 1:
			ans = "三日月山は魔法使いのたまご達が修行する場所として利用されています";
			break;
		case 2:
			ans = "ルーミアは魔法使いのたまごです。\nいつか立派な魔法使いになれることを夢見ています。";
			break;
		case 3:
			ans = "ルーミアはいたずら好きです。\n魔法を使ってイタズラをする事があります。";
			break;
		case 4:
			ans = "この世界のお金の単位はシリングです。";
			break;
		case 5:
			ans = "スライムは近づくと戦いを挑んできます。\u3000でも弱いので倒せます。";
			break;
		case 6:
			ans = "魔法使いはほうきで空を自由に飛ぶことができます。";
			break;
		case 7:
			ans = "魔法使いのほうきの大きさは自由自在に変えることができます。";
			break;
		case 8:
			ans = "ルーミアの嫌いなものはお勉強です。";
			break;
		case 9:
			ans = "ルーミアのおかあさんも魔法使いです。";
			break;
		case 10:
			ans = "魔方陣に乗るとワープができます。";
			break;
		case 11:
			ans = "スイッチを押すと魔方陣が使用できるようになります。";
			break;
		case 12:
			ans = "三日月山にはふしぎな生き物がたくさん住んでいます。";
			break;
		case 13:
			ans = "ジャンプ力には自信があります。";
			break;
		}

		return ans;
	}
	public string getRandomMessage_Stage002() {

		string ans = string.Empty;
		// The range 0 to 14 covers all 15 cases.
		int num = Random.Range (0, 15);

		switch (num) {
		case 0:
			ans = "三日月山には魔物が出没することがあります。";
			break;
		case 1:
			ans = "ほうきはおかあさんからのおさがりです。";
			break;
		case 2:
			ans = "ルーミアは魔法使いのたまごです。\nいつか立派な魔法使いになれることを夢見ています。";
			break;
		case 3:
			ans = "ルーミアのおこづかいは50シリングです。";
			break;
		case 4:
			ans = "ルーミアは火の魔法が得意です。";
			break;
		case 5:
			ans = "スライムは近づくと戦いを挑んできます。\u3000でも弱いので倒せます。";
			break;
		case 6:
			ans = "この付近はおいしい木の実や栗があるようです。";
			break;
		case 7:
			ans = "魔方陣は起動していれば誰でも使うことができます。";
			break;
		case 8:
			ans = "スイッチを押すと魔方陣が使用できるようになります。";
			break;
		case 9:
			ans = "おおきなキノコの生き物は「ブナピー」です。";
			break;
		case 10:
			ans = "ブナピーは優しい性格で、あたたかいところが好きです。";
			break;
		case 11:
			ans = "三日月山にはふしぎな生き物がたくさん住んでいます。";
			break;
		case 12:
			ans = "三日月山の西には「アリ達の住む村」があります。\n陽気なアリさん達が住んでいます。";
			break;
		case 13:
			ans = "三日月山の東には「ナイトシティ」があります。\n一日中夜の世界です。";
			break;
		case 14:
			ans = "ルーミアの好きなものは、おかあさんの作ってくれるキャロットパイです。";
			break;
		}

		return ans;
	}
	public string getRandomMessage_Stage003() {

		string ans = string.Empty;
		// The range 0 to 12 covers all 13 cases.
		int num = Random.Range (0, 13);

		switch (num) {
		case 0:
			ans = "三日月山にはいたる所に木箱が放置されています。";
			break;
		case 1:
			ans = "放置されている木箱は、木箱を作り出す魔法で作られたものです。";
			break;
		case 2:
			ans = "ルーミアは魔法使いのたまごです。\nいつか立派な魔法使いになれることを夢見ています。";
			break;
		case 3:
			ans = "置いてある木箱は乗る事もできます。";
			break;
		case 4:
			ans = "ブナピーは近づいても戦いを挑んできません。\u3000基本的に無害です。";
			break;
		case 5:
			ans = "スイッチを踏むと魔方陣が有効になります。";
			break;
		case 6:
			ans = "魔法使いはほうきで空を自由に飛ぶことができます。";
			break;
		case 7:
			ans = "ほうきで空を自由に飛ぶことができますが、ルーミアはあまり得意ではありません。";
			break;
		case 8:
			ans = "ルーミアの嫌いなものはお勉強です。";
			break;
		case 9:
			ans = "おおきなキノコの生き物は「ブナピー」です。";
			break;
		case 10:
			ans = "ルーミアはイヌ派、ネコ派でいうとイヌ派です。";
			break;
		case 11:
			ans = "ブナピーは優しい性格で、あたたかいところが好きです。";
			break;
		case 12:
			ans = "ルーミアはいつかは世界中を旅してみたいと思っています。";
			break;
		}

		return ans;
	}
	public string getRandomMessage_Stage004() {

		string ans = string.Empty;
		int num = Random.Range (0, 13);

		switch (num) {
		case 0:
			ans = "氷の魔法はルーミアが最近習得した魔法です。";
			break;
		case 1:
			ans = "南の岬は高低差のあるちょっと危険な所です。\u3000普通の人は足を踏み入れません。";
			break;
		case 2:
			ans = "ルーミアはいたずら好きです。\n魔法を使ってイタズラをする事があります。";
			break;
		case 3:
			ans = "ルーミアのおこづかいは50シリングです。";
			break;
		case 4:
		// Cases 4 and 5 share one message, so it comes up twice as often. Cases 6 and 8 also
		// repeat the same text.
		case 5:
			ans = "ルーミアの好きなものは、おかあさんの作ってくれるキャロットパイです。";
			break;
		case 6:
			ans = "ルーミアのおかあさんも魔法使いです。";
			break;
		case 7:
			ans = "三日月山の西には「アリ達の住む村」があります。\n陽気なアリさん達が住んでいます。";
			break;
		case 8:
			ans = "ルーミアのおかあさんも魔法使いです。";
			break;
		case 9:
			ans = "おおきなキノコの生き物は「ブナピー」です。\u3000基本的に無害です。";
			break;
		case 10:
			ans = "遠い所へおでかけするので、パンを持ってきました。";
			break;
		case 11:
			ans = "魔方陣は誰でも入ることができます。\u3000ときどき、ブナピーが入って遊んでいるようです。";
			break;
		case 12:
			ans = "おこづかいを貯めてキレイなブローチを買いました。";
			break;
		}
		return ans;
	}
	public string getRandomMessage_Stage005() {

		string ans = string.Empty;
		// The range 0 to 13 covers all 14 cases.
		int num = Random.Range (0, 14);

		switch (num) {
		case 0:
			ans = "とんがり岬は遠い所なので滅多に訪れません。";
			break;
		case 1:
			ans = "ルーミアは魔法使いのたまごです。\nいつか立派な魔法使いになれることを夢見ています。";
			break;
		case 2:
			ans = "魔法使いはほうきで空を自由に飛ぶことができます。";
			break;
		case 3:
			ans = "三日月山の東には「ナイトシティ」があります。\n一日中夜の世界です。";
			break;
		case 4:
			ans = "各地域にひとつずつ、宝石が隠されているようです。";
			break;
		case 5:
			ans = "食べると魔力が一時的に上がる「まほうの実」があります。\nとっても酸っぱいです。";
			break;
		case 6:
			ans = "ルーミアはいつかは世界中を旅してみたいと思っています。";
			break;
		case 7:
			ans = "宝石をすべて集めるとオープニングが変わります。";
			break;
		case 8:
			ans = "キャプテンコックの宝の地図は、お家に大事にしまっておいてあります。";
			break;
		case 9:
			ans = "ワンちゃんの名前は考え中です。";
			break;
		case 10:
			ans = "ルーミアのおかあさんが作ってくれた栗ごはんはとっても美味でした。";
			break;
		case 11:
			ans = "宝箱に入っていた参考書はお家に大事にしまっておいてあります。";
			break;
		case 12:
			ans = "帰りが遅くなるとルーミアのおかあさんに叱られます。";
			break;
		case 13:
			ans = "とんがり岬にはときどき星が落ちてきます。";
			break;
		}

		return ans;
	}


}
