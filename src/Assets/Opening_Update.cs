/*
 * Runs an opening slideshow one FixedUpdate tick at a time. Each click made while no crossfade is
 * running fades one picture out and the next one in, and queues a caption that shows 50 ticks
 * later. Start picks one of two caption sets, depending on whether all five treasure flags are
 * set. After three crossfades, the fourth click starts a 90-tick background fade. That fade
 * additively loads the stage-select scene at its midpoint and destroys the title object at its
 * end.
 */
using UnityEngine;

public class Opening_Update : MonoBehaviour
{
	public int openingScene;
	public int sceneChangeTime;
	public int updateMessageCount;
	public bool changeToStageSelect;
	private SpriteRenderer sprPrev;
	private SpriteRenderer sprAfter;
	private Color colPrev;
	private Color colAfter;
	private Color bgColor;
	private SpriteRenderer bgSpr;
	private int bgUpdateCount;
	private bool hasAllTresureItems;
	private string messages = string.Empty;

	// Use this for initialization
	void Start ()
	{
		this.openingScene = 0;
		this.sceneChangeTime = 0;
		this.changeToStageSelect = false;
		this.bgSpr = Module_ThisGame.getSpriteRendererFromName( "bg_black2" );
		this.bgColor = this.bgSpr.color;
		this.bgUpdateCount = 0;

		this.messages = "三日月山の森の中に、ぽつんと\n一軒の家があります。\nここでは魔法使いの見習いが\n日々修行にはげんでいました。";
		this.updateMessageCount = 50;

		if( ThisGameGlobal.isGetTresureItems[ 0 ] &&
			ThisGameGlobal.isGetTresureItems[ 1 ] &&
			ThisGameGlobal.isGetTresureItems[ 2 ] &&
			ThisGameGlobal.isGetTresureItems[ 3 ] &&
			ThisGameGlobal.isGetTresureItems[ 4 ] )
		{
			this.hasAllTresureItems = true;
		}
	}
	
	void FixedUpdate ()
	{
		this.updateBG();
		this.updateslideChange();
		this.updateMessage();

		if( this.changeToStageSelect )
		{
			this.move2StageSelect();
		}

		//シーン移動用条件
		if( this.sceneChangeTime == 0 && ThisGameGlobal.isMouseSelection )
		{
			// This runs while openingScene still holds its old value, so the first click uses case
			// 0. The 50 ticks set below time the crossfade and also block further clicks until it
			// ends.
			this.setSlideChange( this.openingScene );

			//背景を初期化してからメッセージを入れる。
			Module_ThisGame.startPowerMessageMuteSE( " ", 120, "MessageWindowLabel" );

			//このシーンの最後に持ってくる。
			this.openingScene = this.openingScene + 1;//0 next time 1

			//行数に合わせて配分しましょう。
			this.sceneChangeTime = 50;
		}
	}

	public void updateBG()
	{
		if( this.bgUpdateCount == 0 )
		{
			return;
		}

		this.bgUpdateCount = this.bgUpdateCount - 1;

		// Starting from 90, counts 89 down to 45 each raise alpha by 0.015 (45 steps, +0.675).
		// Counts 44 down to 0 lower it by the same amount, so alpha ends where it began.
		if( this.bgUpdateCount < 45 )
		{
			this.bgColor.a -= 0.015f;
		}else{
			this.bgColor.a += 0.015f;
		}

		this.bgSpr.color = this.bgColor;

		// FixedUpdate reads this flag after updateBG returns, so the scene load happens on this
		// same tick.
		if( this.bgUpdateCount == 45 )
		{
			this.changeToStageSelect = true;
		}

		if( this.bgUpdateCount == 0 )
		{
			GameObject.Destroy( Module_ThisGame.getGameObjectFromName( "Scene_Title" ) );
		}
	}

	public void move2StageSelect()
	{
		Application.LoadLevelAdditive( "selectMap" );

		// Cleared here so the additive load runs only once.
		this.changeToStageSelect = false;
	}
	
	public void setSlideChange( int _num )
	{
		if( this.bgUpdateCount > 0 )
		{
			return;
		}

		string prevStr = string.Empty;
		string afterStr = string.Empty;

		switch( _num )
		{
		case 0:
			prevStr = "op_1";
			afterStr = "op_2";
			if( this.hasAllTresureItems )
			{
				this.messages = "今日もルーミアはお部屋の掃除を\n命じられていました。\n「あーあ。お掃除ってタイクツ。\nお掃除する魔法とか無いのかしら。\nあれ？ この紙切れは･･･？」";
			}else{
				this.messages = "見習い魔法使いのルーミアは\n部屋の掃除を命じられていました。\n「ああーお掃除ってタイクツ。\nはやく終わらせて遊びにいこっと。\nあら？ この紙切れは･･･？」";
			}
			this.updateMessageCount = 50;
			break;
		case 1:
			prevStr = "op_2";
			afterStr = "op_3";
			if( this.hasAllTresureItems )
			{
				this.messages = "「あっ、また地図がある！\nよーし……！」";
			}else{
				this.messages = "「これって…もしかして宝の地図？\n三日月の森に宝が隠されて\nいるんだ！」";
			}
			this.updateMessageCount = 50;
			break;
		case 2:
			prevStr = "op_3";
			afterStr = "op_4";
			if( this.hasAllTresureItems )
			{
				this.messages = "「掃除なんてサボっちゃえ！\n また、宝探しに行こう！」\nルーミアはまた宝を探しに\nでかけました。\n立派な魔法使いになるには\nまだまだ遠いようです。";
			}else{
				this.messages = "「掃除なんてあとまわし！\n\u3000宝探しに行こう！」\nルーミアは地図を元に宝探しに\nでかけました。\n宝物は見つかるのでしょうか。";
			}
			this.updateMessageCount = 50;
			break;
		case 3:
			// Case 3 only starts the background fade and returns before the sprite lookups. The
			// early return at the top keeps a later call from restarting that fade.
			this.bgUpdateCount = 90;
			return;
		}

		this.sprPrev = Module_ThisGame.getSpriteRendererFromName( prevStr );
		this.sprAfter = Module_ThisGame.getSpriteRendererFromName( afterStr );
		this.colPrev = this.sprPrev.color;
		this.colAfter = this.sprAfter.color;
	}

	public void updateslideChange()
	{
		if( this.sceneChangeTime == 0 )
		{
			return;
		}

		this.sceneChangeTime = this.sceneChangeTime - 1;

		// Over the 50 ticks, the outgoing picture loses 0.75 alpha and the incoming one gains 1.0.
		// An incoming sprite that starts at alpha 0 therefore ends fully opaque.
		this.colPrev.a -= 0.015f;
		this.colAfter.a += 0.02f;

		this.sprPrev.color = this.colPrev;
		this.sprAfter.color = this.colAfter;
	}

	public void updateMessage()
	{
		if( this.updateMessageCount == 0 )
		{
			return;
		}

		this.updateMessageCount = this.updateMessageCount - 1;

		// The caption shows only on the tick the count reaches zero. setSlideChange resets the
		// count to 50, so each caption appears 50 ticks after its click.
		if( this.updateMessageCount == 0 )
		{
			Module_ThisGame.startPowerMessageForOpening( this.messages, 40, "MessageWindowLabel" );
		}
	}
}
