/*
 * Makes one map-select object react to the mouse and start a stage. Hovering plays a sound, and
 * clicking while hovered commits the choice, additively loads that map's first stage scene and
 * zooms the camera onto the object. isSelect tracks 0 idle, 1 hovered and 2 decided. Setting
 * ThisGameGlobal.rumiaScene to 1 stops every selector from reacting to hover. After the choice,
 * cameraUpdate runs 40 steps, spawns a black fade at step 20, and then loads the next scene and
 * destroys the select-map root.
 */
using UnityEngine;

public class SelectMap_update : MonoBehaviour
{
	private GameObject gObj;
	private SpriteRenderer spr;
	private Transform tf;
	private SpriteRenderer[] sprParameters = new SpriteRenderer[7];
	private int isSelect;
	
	public int mapType;
	public	int cameraUpdateCount;
	private int cameraFrameHalf;
	
	private Camera			objCamera;
	private Transform		tf_camera;
	
	// Use this for initialization
	void Start ()
	{
		ThisGameGlobal.rumiaScene = 0;
		
		this.gObj = this.gameObject;
		this.spr = GetComponent<SpriteRenderer>();
		this.tf = GetComponent<Transform>();
		this.isSelect = 0;
		
		int i = 0;//変えちゃダメ！！
		// Slots are filled in GetComponentsInChildren order, which includes this object's own
		// renderer if it has one. Later code expects the description at index 1 and the digits at
		// indices 2 to 6.
		foreach( SpriteRenderer spr in GetComponentsInChildren<SpriteRenderer>() )
		{
			this.sprParameters[ i ] = spr;
			i++;
		}
		this.displayMapDescription( this.mapType, this.sprParameters[ 1 ] );
		// This call comes before displayBestTime, which reads the global best-time fields.
		Module_ThisGame.loadData();
		this.displayBestTime( this.mapType );
	}
	
	// Update is called once per frame
	void FixedUpdate ()
	{
		//マップが決定したら、どのテレビももう反応しないよ！
		if( ThisGameGlobal.isMouseSelection == false && ThisGameGlobal.rumiaScene == 0 )
		{
			if( ThisGameGlobal.collid2d && ThisGameGlobal.collid2d.gameObject == this.gObj && this.isSelect == 0 )
			{
				//マウスで当たり判定の時の処理
				Module_ThisGame.audioSE_Play( "b_070",  "SE" );
				
				this.isSelect = 1;
			}
		}
		
		//マウスと範囲で被っている
		if( ThisGameGlobal.collid2d && ThisGameGlobal.collid2d.gameObject == this.gObj &&  this.isSelect == 1 && ThisGameGlobal.isMouseSelection )
		{
			//選択肢が決定したよ。
			ThisGameGlobal.rumiaScene = 1;
			
			//テレビはもう触っても反応しないよ！
			this.isSelect = 2;
			
			this.decisionSelectiton();
			
			Module_ThisGame.audioSE_Play( "b_062",  "SE" );
		}
		
		//マウスで被ったら////非選択状態にする
		if( ThisGameGlobal.collid2d != true )
		{
			this.isSelect = 0;
		}else{
			if( ThisGameGlobal.collid2d.gameObject != this.gObj )
			{
				this.isSelect = 0;
			}
		}
		this.cameraUpdate();
	}
	
	public void decisionSelectiton()
	{
		this.cameraUpdateCount = 40;
		
		CameraUpdate.setUpdateZoom( 40, 0.0f, this.tf.position.x, this.tf.position.y );
		switch( this.mapType )
		{
		case 0:
			Application.LoadLevelAdditive( "Rumia_Stage001A" );
			// The tens digit encodes the map (0, 10, ... 40), which is the numbering
			// StageControl's lookups use.
			ThisGameGlobal.rumiaStageNum = 0;			
			break;
		case 1:
			Application.LoadLevelAdditive( "Rumia_Stage002A" );
			ThisGameGlobal.rumiaStageNum = 10;
			break;
		case 2:
			Application.LoadLevelAdditive( "Rumia_Stage003A" );
			ThisGameGlobal.rumiaStageNum = 20;
			break;
		case 3:
			Application.LoadLevelAdditive( "Rumia_Stage004A" );
			ThisGameGlobal.rumiaStageNum = 30;
			break;
		case 4:
			Application.LoadLevelAdditive( "Rumia_Stage005A" );
			ThisGameGlobal.rumiaStageNum = 40;
			break;
		}
	}
	
	private void cameraUpdate()
	{
		if( this.cameraUpdateCount <= 0 )
		{
			return;
		}
		
		this.cameraFrameHalf = this.cameraFrameHalf + 1;
		// One countdown step happens every third FixedUpdate. 40 steps therefore take 120 ticks,
		// and the black wall appears after 60.
		if( this.cameraFrameHalf <= 2 )
		{
			return;
		}
		
		this.cameraFrameHalf = 0;
		this.cameraUpdateCount = this.cameraUpdateCount - 1;
		
		if( this.cameraUpdateCount == 20 )
		{
			//黒BG作る
			Module_ThisGame.createFadeInOutBG( "Prefabs/BlackWall" );
		}
		
		if( this.cameraUpdateCount == 0 )
		{
			this.callNextScene();
		}
	}
	
	public void callNextScene()
	{
		Application.LoadLevelAdditive( "u" );
		GameObject.Destroy( Module_ThisGame.getGameObjectFromName( "Scene_SelectMap" ) );
	}
	
	public void displayMapDescription( int _type, SpriteRenderer _spr )
	{
		_spr.sprite = Module_ThisGame.getSpriteFromMultiple( "Sprites/StageSelect/Explain_Map1", "Explain_Map1_" + this.mapType );
	}
	
	public void displayBestTime( int _stageNum, string _numberObjectName = "Explain_Map2_num" )
	{
		int time = 0;
		int valueOut = 0;
		
		switch( _stageNum )
		{
		case 0:
			time = ThisGameGlobal.isBestTime_001;
			break;
		case 1:
			time = ThisGameGlobal.isBestTime_002;
			break;
		case 2:
			time = ThisGameGlobal.isBestTime_003;
			break;
		case 3:
			time = ThisGameGlobal.isBestTime_004;
			break;
		case 4:
			time = ThisGameGlobal.isBestTime_005;
			break;
		}
		
		if( time == 0 )
		{
			// A time of 0 counts as no record, so all five digit slots are made fully transparent.
			this.sprParameters[ 2 ].color = new Color( 0, 0, 0, 0 );
			this.sprParameters[ 3 ].color = new Color( 0, 0, 0, 0 );
			this.sprParameters[ 4 ].color = new Color( 0, 0, 0, 0 );
			this.sprParameters[ 5 ].color = new Color( 0, 0, 0, 0 );
			this.sprParameters[ 6 ].color = new Color( 0, 0, 0, 0 );
			
			return;
		}
		
		//分１
		this.spr = this.sprParameters[ 3 ];
		// For a time of 125: 125 / 60 gives 2 for the minutes, (125 % 60) / 10 gives 0 for the
		// tens of seconds, and 125 % 10 gives 5, so the digits shown are 2, 0 and 5.
		valueOut = Mathf.FloorToInt( Mathf.Floor( time / 60 ) );//分１
		this.spr.sprite = Module_ThisGame.getSpriteFromMultiple(
			"Sprites/StageSelect/" + _numberObjectName,
			_numberObjectName + "_" + valueOut );
		
		//秒２
		this.spr = this.sprParameters[ 5 ];
		valueOut = Mathf.FloorToInt( Mathf.Floor( ( time % 60 ) / 10 ) );//秒２
		this.spr.sprite = Module_ThisGame.getSpriteFromMultiple(
			"Sprites/StageSelect/" + _numberObjectName,
			_numberObjectName + "_" + valueOut );
		
		//秒１
		this.spr = this.sprParameters[ 6 ];
		valueOut = Mathf.FloorToInt( time % 10 );//秒１
		this.spr.sprite = Module_ThisGame.getSpriteFromMultiple(
			"Sprites/StageSelect/" + _numberObjectName,
			_numberObjectName + "_" + valueOut );
	}
}
