/*
 * Moves one spell projectile in a straight line and applies its effect to whatever it touches.
 * Start sets the direction from the player's scale, plays the cast sound and sets a lifetime of
 * 100 or 200 ticks. Each FixedUpdate moves the projectile, checks for hits, and destroys it once
 * moveCount is 0. checkHit probes four layers in priority order and acts only on the first layer
 * that reports a hit. The hit handlers zero moveCount unless isMagicFruit is set.
 */
using UnityEngine;

//今は、細かいGameObjectのスキル一種類ずつを制御します
public class  Skill_update: MonoBehaviour
{	
	private GameObject gObj;
	private SpriteRenderer spr;
	private Transform tf;
	private Vector3 pos;
	private Color col;
	
	private int moveCount;
	private int direction;
	
	public int magicType;
	
	/// <summary>
	/// Holds the name of the last object hit. A repeated name skips the hit, so an object that
	/// overlaps the projectile on several ticks is affected only once.
	/// </summary>
	public string prevHitObject = string.Empty;
	
	public bool isMagicFruit;//マジックフルーツ中は消えない＾＾
	
	public void checkHit()
	{
		//--Enemy方向
		RaycastHit2D rh2D = Physics2D.Linecast(
			pos, pos, 1 << LayerMask.NameToLayer( "Enemy" ) );
		if( rh2D.transform != null )
		{
			//同じオブジェクトに連続していたのなら、処理しない
			if( rh2D.transform.name == this.prevHitObject )
			{
				return;
			}
			prevHitObject = rh2D.transform.name;
			switch( this.magicType )
			{
			case 0:
				hitFireToEnemy( rh2D );
				break;
			case 1:
				hitIce( rh2D );
				break;
			}
			// Returning here means an enemy hit never also triggers the lower-priority layers on
			// the same tick.
			return;
		}
		
		//--EventCharacter方向
		rh2D = Physics2D.Linecast(
			pos, pos, 1 << LayerMask.NameToLayer( "EventCharacter_CantMove" ) );
		if( rh2D.transform != null )
		{
			//同じオブジェクトに連続していたのなら、処理しない
			if( rh2D.transform.name == this.prevHitObject )
			{
				return;
			}
			prevHitObject = rh2D.transform.name;
			GameObject gObj = Module_ThisGame.getGameObjectFromName( rh2D.transform.name );
			EventObject_update eventUpItem = gObj.GetComponent<EventObject_update>();
			// Only fire reacts here, and only to objectType 2 or 5. Ice still records the name and
			// returns, which blocks the later layers.
			switch( this.magicType )
			{
			case 0:
				if( eventUpItem.objectType == 2 )
				{
					this.hitFireToObject( rh2D );
				}
				if( eventUpItem.objectType == 5 )
				{
					//objectType = 2限定じゃなくなったので、修正
					this.hitFireToObject( rh2D );
				}
				break;
			case 1:
				break;
			}
			return;
		}
		
		
		//--Bunapi
		rh2D = Physics2D.Linecast(
			pos, pos, 1 << LayerMask.NameToLayer( "Bunapi" ) );
		if( rh2D.transform != null )
		{
			//同じオブジェクトに連続していたのなら、処理しない
			if( rh2D.transform.name == this.prevHitObject )
			{
				return;
			}
			prevHitObject = rh2D.transform.name;
			switch( this.magicType )
			{
			case 0:
				
				break;
			case 1:
				hitIceToBunapi( rh2D );
				break;
			}
			return;
		}
		
		
		
		//何かに当たった
		rh2D = Physics2D.Linecast( pos, pos, 1 << LayerMask.NameToLayer( "CantMoveObject" ) );
		// Solid obstacles stop the projectile unless isMagicFruit is set. This layer has no
		// prevHitObject check.
		if( rh2D.transform != null && !this.isMagicFruit )
		{
			this.moveCount = 0;
			Module_ThisGame.audioSE_Play( "climb2", "SE" );
		}
	}
	
	public void hitFireToEnemy( RaycastHit2D _rh2D )
	{
		Module_ThisGame.audioSE_Play( "battle_magicFireHit", "SE" );
		
		Transform tf_hit = _rh2D.transform;
		GameObject gObj_hit = Module_ThisGame.getGameObjectFromName( tf_hit.name );
		EnemyUpdate enemyUp = gObj_hit.GetComponent<EnemyUpdate>();
		enemyUp.setDamageShake();
		
		//Hit演出
		Vector2 posHit = new Vector2( this.pos.x, this.pos.y );
		// Places the hit effect 0.15 ahead of the projectile in its travel direction and 0.05
		// below it.
		if( this.direction == 1 )
		{
			posHit.x += 0.15f;
			posHit.y -= 0.05f;
		}else{
			posHit.x -= 0.15f;
			posHit.y -= 0.05f;
		}
		Module_ThisGame.createDamageHit( posHit, "Prefabs/effect_hit" );

		//消滅モーション生成
		enemyUp.setDispose( 40 );
		
		if( !this.isMagicFruit )
		{
			this.moveCount = 0;
		}
	}
	
	public void hitFireToObject( RaycastHit2D _rh2D )
	{
		//Transform回り
		Transform tf_hit = _rh2D.transform;
		GameObject gObj_hit = Module_ThisGame.getGameObjectFromName( tf_hit.name );
		EventObject_update eventUpScript = gObj_hit.GetComponent<EventObject_update>();

		//objectType == 2;の時、マキが燃える
		if( eventUpScript.objectType == 2 )
		{
			Module_ThisGame.audioSE_Play( "battle_magicFireHit", "SE" ); 
			
			//GameObjectわたして
			//Animationさせてもらう
			//オブジェクトは同じだけど・・・
			//アニメーションが違う
			eventUpScript.setAnimation( "isFire" );
			// Changing the type to 3 keeps a later fire hit from relighting this object. It also
			// stops the objectType 5 branch below from running for the same hit.
			eventUpScript.objectType = 3;//※１※を無効化
			
			//子要素を有効にする
			GameObject gObj_child = Module_ThisGame.getGameObjectFromName(  tf_hit.name + "_Child" );
			gObj_child.SetActive( true );
			
			//GameEvent
			GameEvents.doFireToMaki( tf_hit.name );
		}
		
		//objectType == 5;の時、Boxが燃える
		if( eventUpScript.objectType == 5 )
		{
			Module_ThisGame.audioSE_Play( "battle_magicFireHit", "SE" );
			
			//GameEvent
			GameEvents.doFireToBox( tf_hit.name );
		}
		
		//消滅モーション生成
		if( !this.isMagicFruit )
		{
			this.moveCount = 0;
		}
	}
	
	public void hitIce( RaycastHit2D _rh2D )
	{		
		Module_ThisGame.audioSE_Play( "Freeze", "SE" );
		
		//Transform回り
		Transform tf_hit = _rh2D.transform;
		GameObject gObj_hit = Module_ThisGame.getGameObjectFromName( tf_hit.name );
		EnemyUpdate enemyUp   = gObj_hit.GetComponent<EnemyUpdate>();
		BoxCollider2D	col2d = gObj_hit.GetComponent<BoxCollider2D>();

		//Hit演出
		Vector2 posHit = new Vector2( this.pos.x, this.pos.y );
		if( this.direction == 1 )
		{
			posHit.x += 0.15f;
			posHit.y -= 0.05f;
		}else{
			posHit.x -= 0.15f;
			posHit.y -= 0.05f;
		}
		Module_ThisGame.createDamageHit( posHit, "Prefabs/effect_hit" );

		//アニメーション
		enemyUp.setAnimation( "isFreeze" );
		//影響
		enemyUp.setFreeze();
		//凍った時、あたり判定の高さ変更
		//凍っているプレイヤー以外のはレイヤーを変更し、Playerに無視されるようにしました。
		gObj_hit.layer = 12;
		// Enemy types other than 0 and 1 keep their current collider size.
		switch( enemyUp.enemyType )
		{
		case 0:
			col2d.size = new Vector2( 0.3f, 0.24f );
			break;
		case 1:
			col2d.size = new Vector2( 0.48f, 0.48f );
			break;
		}

		//消滅モーション生成
		if( !this.isMagicFruit )
		{
			this.moveCount = 0;
		}
	}
	
	public void hitIceToBunapi( RaycastHit2D _rh2D )
	{
		Module_ThisGame.audioSE_Play( "Freeze", "SE" );
		
		//Transform回り
		Transform tf_hit = _rh2D.transform;
		GameObject gObj_hit = Module_ThisGame.getGameObjectFromName( tf_hit.name );
		EventObjectForBunapi_update bunapiUp = gObj_hit.GetComponent<EventObjectForBunapi_update>();
		BoxCollider2D	col2d = gObj_hit.GetComponent<BoxCollider2D>();

		//Hit演出
		Vector2 posHit = new Vector2( this.pos.x, this.pos.y );
		if( this.direction == 1 )
		{
			posHit.x += 0.15f;
			posHit.y -= 0.05f;
		}else{
			posHit.x -= 0.15f;
			posHit.y -= 0.05f;
		}
		Module_ThisGame.createDamageHit( posHit, "Prefabs/effect_hit" );

		//アニメーション
		bunapiUp.setAnimation( "isFreeze" );
		//影響
		bunapiUp.isFreeze = true;
		bunapiUp.emagencyStop = 2;
		bunapiUp.eventAutoMoveSpeed = 0;
		bunapiUp.resetAnimation( "isWalk" );
		//凍った時、レイヤーとあたり判定を変更
		gObj_hit.layer = 12;
		col2d.size = new Vector2( 0.48f, 0.48f );

		//消滅モーション生成
		if( !this.isMagicFruit )
		{
			this.moveCount = 0;
		}
	}
	
	public void move()
	{
		this.moveCount--;
		this.pos = this.tf.position;
		// The projectile moves 0.03 per tick, so a 100-tick lifetime covers 3 units and a 200-tick
		// lifetime covers 6.
		if( this.direction == 1 )
		{
			this.pos.x += 0.03f;
		}else{
			this.pos.x -= 0.03f;
		}
		this.tf.position = this.pos;

		// Each of the last 20 ticks removes 0.07 alpha, 1.4 in total, which is enough to clear a
		// fully opaque sprite.
		if( this.moveCount < 20 )
		{
			this.col = this.spr.color;
			this.col.a -= 0.07f;
			this.spr.color = this.col;
		}
	}
	
	// Use this for initialization
	void Start ()
	{
		this.gObj = this.gameObject;
		this.spr = GetComponent<SpriteRenderer>();
		this.tf = GetComponent<Transform>();
		
		// Any x scale other than exactly 1 counts as facing left, and the projectile is mirrored
		// to match.
		if( ThisGameGlobal.rumia_tf.localScale.x == 1 )
		{
			this.direction = 1;
		}else{
			this.direction = 0;
			Vector3 scale = this.tf.localScale;
			scale.x = -1;
			this.tf.localScale = scale;
		}
		
		switch( this.magicType )
		{
		case 0:
			Module_ThisGame.audioSE_Play( "fire",  "SE" );
			break;
		case 1:
			Module_ThisGame.audioSE_Play( "Ice",  "SE" );
			break;
		}
		
		//今はMagicFruitしか出来ないけどね＾＾
		if( ThisGameGlobal.isMagicFruit )
		{
			moveCount = 200;
		}else{
			moveCount = 100;
		}
	}
	
	// Update is called once per frame
	void FixedUpdate ()
	{
		// move runs first so that checkHit probes the new position. The zero check after it lets a
		// hit destroy the projectile on the same tick.
		this.move();
		this.checkHit();
		
		if( this.moveCount == 0 )
		{
			Object.Destroy( this.gObj );
		}
	}
}
