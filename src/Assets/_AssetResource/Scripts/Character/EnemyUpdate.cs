/*
 * Drives one spawned enemy object: it picks its sprite and animator from the global enemy id,
 * draws its stats as digit and gauge sprites, and runs per-step effects. Start collects child
 * SpriteRenderers and Transforms by their position in the hierarchy, so the prefab's child order
 * decides which slot is which. FixedUpdate, unless isFreeze is set, runs facing, shake, fade-out
 * and walking in that order. createNewEnemy sets the globals, instantiates the prefab, names it
 * and parents it.
 */
using UnityEngine;

public class EnemyUpdate : MonoBehaviour {
	
	public EnemyStatus enemyStatus;
	
	//GameObject, Component
	private GameObject gObj;
	private SpriteRenderer spr;
	private Transform tf;
	private Animator ani;
	
	//数値管理
	public bool isFreeze;
	public int isWalk;
	private int waitTime;
	private int waitTimeMove;
	/// <summary>
	/// Start fills this from GetComponentsInChildren, which lists this object's own renderer first
	/// when it has one, so slot 0 is the sprite faded on dispose. A prefab with more than 21
	/// renderers throws in Start.
	/// </summary>
	private SpriteRenderer[] sprParameters = new SpriteRenderer[21];
	private Transform tf_child;
	private Transform tf_parent;
	private Transform tf_left;
	private Transform tf_right;
	
	//ダメージを受けた時
	private int damageShakeCount;
	private bool shakeLeft;
	private int shakeCount;
	public int disposeCount;
	private int displayEXPCount;
	public int enemyType;
	private bool isBattled;
	//向き
	private int characterDirectionUpdateCount;
	private int characterDirection = -10;
	//[0:left, 1:right]
	
	//非表示中に参照されるを停止させる
	public int statusVisibleCheckCount;
	
	//表示するステータスを表示かどうか
	public bool isDisplayStatus;
	
	//互換性
	public int enemyHP;
	
	//LineRendererオブジェクト
	public LineRenderer _lineRenderer;
	
	//--------------------------------------
	//Path displayWindow object tfデータを編集する
	public void reSizeDisplayStatus(float _size){
		
		// Detaching first makes localScale equal to world scale. Reattaching through the parent
		// setter keeps that world scale, and Unity recomputes the local value under the parent.
		tf_parent = tf_child.parent.transform;
		tf_child.parent = null;
		
		//Scaling
		Vector2 localScale = tf_child.localScale;
		localScale.x = localScale.y = _size;
		tf_child.localScale = localScale;
		
		tf_child.parent = tf_parent.transform;
	}
	public void moveDisplayStatus(float _x, float _y){
		
		tf_parent = tf_child.parent.transform;
		tf_child.parent = null;
		
		//Move
		Vector2 localPos = tf_child.position;
		localPos.x += _x;
		localPos.y += _y;
		tf_child.position = localPos;
		
		tf_child.parent = tf_parent.transform;
	}
	
	
	//--------------------------------------
	//SpriteRendererオブジェクトからスプライト画像変更して表示する
	public void displayStatusAll(){
		
		displayStatusHP();
		
		displayStatusGaugeATK();
		displayStatusGaugeDEF();
		displayStatusGaugeMAGIC();
		displayStatusGaugeSPEED();
	}
	
	//Visible Status
	public void updateVisibleStatus(){
		
	}
	public void setVisibleStatus(bool _isVisible){
		for(int i=0;i < sprParameters.Length;i++){
			if(i == 0 || (i >= 5 && i <= 16)){continue;}
			
			if(_isVisible){
				continue;
			}
		}
	}
	
	/// <summary>
	/// This writes through spr, which Start points at this object's own renderer; the display
	/// methods later repoint spr at status slots, so this only targets the body before any of them
	/// runs.
	/// </summary>
	public void setEnemyGaphics(){
		Animator aniTmp = gObj.GetComponent<Animator> ();
			
		switch(ThisGameGlobal.enemyId){
			case 1:
				spr.sprite = Module_ThisGame.getSpriteFromMultiple("Sprites/Enemy/スライムゼリー","スライムゼリー_0");
				Module_ThisGame.setAnimator(aniTmp, "Animations/Enemy/スライムゼリー_0");
				break;
			case 2:
				spr.sprite = Module_ThisGame.getSpriteFromMultiple("Sprites/Enemy/フェアリービー","フェアリービー_0");
				Module_ThisGame.setAnimator(aniTmp, "Animations/Enemy/フェアリービー_0");
				break;
			case 3:
				spr.sprite = Module_ThisGame.getSpriteFromMultiple("Sprites/Enemy/おばけねこ","おばけねこ_0");
				Module_ThisGame.setAnimator(aniTmp, "Animations/Enemy/おばけねこ_0");
				break;
			case 4:
				spr.sprite = Module_ThisGame.getSpriteFromMultiple("Sprites/Enemy/マミー","マミー_0");
				Module_ThisGame.setAnimator(aniTmp, "Animations/Enemy/マミー_0");
				break;
			default:
				break;
		}
	}
	
	public void displayStatusHP(){
		if(enemyStatus.enemy_HP == enemyStatus.prev_enemy_HP){return;}
	}
	public void displayStatusATK(){
		if(enemyStatus.enemy_ATK == enemyStatus.prev_enemy_ATK){return;}
		displayStatusValue100(enemyStatus.enemy_ATK, 5, "status_F12");
		enemyStatus.prev_enemy_ATK = enemyStatus.enemy_ATK;
	}
	public void displayStatusDEF(){
		if(enemyStatus.enemy_DEF == enemyStatus.prev_enemy_DEF){return;}
		displayStatusValue100(enemyStatus.enemy_DEF, 8, "status_F12");
		enemyStatus.prev_enemy_DEF = enemyStatus.enemy_DEF;
	}
	public void displayStatusMAGIC(){
		displayStatusValue100(enemyStatus.enemy_MAGIC, 11, "status_F12");
		enemyStatus.prev_enemy_MAGIC = enemyStatus.enemy_MAGIC;
	}
	public void displayStatusSPEED(){
		if(enemyStatus.enemy_SPEED == enemyStatus.prev_enemy_SPEED){return;}
		displayStatusValue100(enemyStatus.enemy_SPEED, 14, "status_F12");
		enemyStatus.prev_enemy_SPEED = enemyStatus.enemy_SPEED;
	}
	
	//数値表示
	public void displayStatusValue100(int _num, int _sprIndex, string _numberObjectName = "status_F12"){
		int intTemp = 0;
			
			spr = sprParameters[_sprIndex];
			if(_num >= 100){
				intTemp = _num / 100;
			}else{
				intTemp = 10;
			}
			spr.sprite = Module_ThisGame.getSpriteFromMultiple("Sprites/Num/" + _numberObjectName, _numberObjectName + "_" + intTemp);
			
			
			spr = sprParameters[_sprIndex + 1];
			if(_num >= 10){
				intTemp = (_num % 100) / 10;
			}else{
				intTemp = 10;
			}
			spr.sprite = Module_ThisGame.getSpriteFromMultiple("Sprites/Num/" + _numberObjectName, _numberObjectName + "_" + intTemp);
			
			
			spr = sprParameters[_sprIndex + 2];
			intTemp = _num % 10;
			spr.sprite = Module_ThisGame.getSpriteFromMultiple("Sprites/Num/" + _numberObjectName, _numberObjectName + "_" + intTemp);
		
	}
	
	/// <summary>
	/// Two-digit form of the same scheme: 7 gives frames 10 and 7, 42 gives 4 and 2, and % 100
	/// drops any hundreds.
	/// </summary>
	public void displayStatusValue10(int _num, int _sprIndex, string _numberObjectName = "status_F12"){
		int intTemp = 0;
			
			spr = sprParameters[_sprIndex];
			if(_num >= 10){
				intTemp = (_num % 100) / 10;
			}else{
				intTemp = 10;
			}
			spr.sprite = Module_ThisGame.getSpriteFromMultiple("Sprites/Num/" + _numberObjectName, _numberObjectName + "_" + intTemp);
			
			spr = sprParameters[_sprIndex + 1];
			intTemp = _num % 10;
			spr.sprite = Module_ThisGame.getSpriteFromMultiple("Sprites/Num/" + _numberObjectName, _numberObjectName + "_" + intTemp);
		
	}
	
	//ステータスバー部分
	public void displayStatusGaugeATK(){
		// The ATK, DEF and SPEED digit methods share these prev_ fields with the gauge methods, so
		// whichever runs first after a change updates prev_, and the other then returns early.
		if(enemyStatus.enemy_ATK == enemyStatus.prev_enemy_ATK){return;}
		displayStatusGauge(enemyStatus.enemy_ATK, 0, 17);
		enemyStatus.prev_enemy_ATK = enemyStatus.enemy_ATK;
	}
	public void displayStatusGaugeDEF(){
		if(enemyStatus.enemy_DEF == enemyStatus.prev_enemy_DEF){return;}
		displayStatusGauge(enemyStatus.enemy_DEF, 1, 18);
		enemyStatus.prev_enemy_DEF = enemyStatus.enemy_DEF;
	}
	public void displayStatusGaugeMAGIC(){
		if(enemyStatus.enemy_MAGIC == enemyStatus.prev_enemy_MAGIC){return;}
		displayStatusGauge(enemyStatus.enemy_MAGIC, 2, 19);
		enemyStatus.prev_enemy_MAGIC = enemyStatus.enemy_MAGIC;
	}
	public void displayStatusGaugeSPEED(){
		if(enemyStatus.enemy_SPEED == enemyStatus.prev_enemy_SPEED){return;}
		displayStatusGauge(enemyStatus.enemy_SPEED, 3, 20);
		enemyStatus.prev_enemy_SPEED = enemyStatus.enemy_SPEED;
	}
	
	
	//ゲージ表示
	public void displayStatusGauge(int _num, int statusType, int _sprIndex){
		int intTemp = 0;
			
			switch(statusType){
				case 0:
					// Each stat has its own divisor. For example, ATK 30 gives 30/3 = 10, which is
					// gauge frame 10, while an unknown statusType leaves frame 0.
					intTemp = _num / 3;
					break;
				case 1:
					intTemp = _num / 2;
					break;
				case 2:
					intTemp = _num / 4;
					break;
				case 3:
					intTemp = _num / 2;
					break;
				default:
					break;
			}
			// Results above 13 become frame 11: ATK 45 gives 15, which is drawn as frame 11, while
			// 13 itself is kept.
			if(intTemp > 13){
				intTemp = 11;
			}
			
			spr = sprParameters[_sprIndex];
			spr.sprite = Module_ThisGame.getSpriteFromMultiple("Sprites/EnemyStatus/Status_Gauge", "Status_Gauge_" + intTemp);
			
	}
	
	
	// Use this for initialization
	void Start () {
		gObj = gameObject;
		spr = GetComponent<SpriteRenderer> ();
		tf = GetComponent<Transform> ();
		ani = GetComponent<Animator> ();
		
		int sprIndex = 0;
		foreach (SpriteRenderer _spr in GetComponentsInChildren<SpriteRenderer>()) {
			sprParameters[sprIndex] = _spr;
			sprIndex++;
		}
		
		
		// Index 0 here is this object itself, so index 1 is its first descendant; the indices 21
		// and 22 depend on the prefab's hierarchy order.
		sprIndex = 0;
		foreach(Transform _tf in GetComponentsInChildren<Transform>()){
			
			if(sprIndex == 1){
				//Display parent
				tf_child = _tf;
			}
			
			if(sprIndex == 21){
				//Display child
				tf_left = _tf;
			}
			
			if(sprIndex == 22){
				//Display child
				tf_right = _tf;
			}
			
			sprIndex++;
		}
		
		
		setEnemyGaphics();
	}
	
	void FixedUpdate(){
		
		//停止フラグ
		if(isFreeze){return;}
		
		
		//向きの更新
		updateDirection();
		
		
		//ダメージを受けたときの演出
		doShake();
		
		
		//消滅処理
		doUpdateDispose();
		
		move();
		
	}
	
	private void move(){
		// Walking only happens while ThisGameGlobal.rumiaScene is 2 and isWalk is nonzero. A value
		// of 1 walks left and any other nonzero value walks right.
		if( ThisGameGlobal.rumiaScene != 2  ){return;}
		if( isWalk == 0  ){return;}
		
		//Wait
		if(waitTimeMove > 0){ waitTimeMove--; return; }
		
		// waitTimeMove is reset to 2 after each move and counts down one per fixed step, so the
		// enemy moves 0.019 units every third step.
		Vector2 posTmp = tf.position;
		
		if( isWalk == 1  ){
			posTmp.x -= 0.019f;
		}else{
			posTmp.x += 0.019f;
		}
		tf.position = posTmp;
		//Wait Time Reset
		waitTimeMove = 2;
	}
	
	
	private void checkBattle(){
		
	}
	
	//被弾時の揺れ
	public void doShake(){
		//Decrement Shake
		if (damageShakeCount > 0){damageShakeCount--;}
		
		//if on fire point
		if(damageShakeCount <= 0){return;}
		
		//Looped register
		shakeCount++;
		// Starting from shakeCount 0 and shakeLeft false, the six shaking steps move +,-,-,+,+,-
		// by 0.05 and end where they began. The next shake, starting from the state this one
		// leaves, also nets zero.
		if(shakeCount > 1){
			shakeCount = 0;
			//Toggle register
			if(!shakeLeft){
				shakeLeft = true;
			}else{
				shakeLeft = false;
			}
		}
		
		Vector3 directionTmp = tf.position;
		
		if(shakeLeft){
			directionTmp.x -= 0.05f;
		}else{
			directionTmp.x += 0.05f;
		}
		
		tf.position = directionTmp;
	}
	
	//被弾時に揺らす
	public void setDamageShake(){
		// doShake decrements before it checks, so 7 yields six shaking steps.
		damageShakeCount = 7;
	}
	
	/// <summary>
	/// setDispose starts the count (60 by default), and because it is decremented before the check,
	/// the object is destroyed at 1, 59 steps later. Counts 24 down to 3 are 22 fade steps of 0.06
	/// alpha each, 1.32 in total, which is enough to take an opaque sprite to zero.
	/// </summary>
	public void doUpdateDispose(){
		//Decrement
		if (disposeCount > 0){disposeCount--;}
		
		//if on fire point
		if(disposeCount <= 0){return;}
		
		if(disposeCount == 25){
		}
		//ずつ消える
		if(disposeCount < 25 && disposeCount > 2){
			//シュリンクする
			Vector3 directionTmp = tf.localScale;
			
			// Facing 0 has a negative x scale, so subtracting 0.1 grows its size just as adding
			// does for facing 1, and both axes grow by 0.1 per step.
			if(characterDirection == 0){
				directionTmp.x -= 0.1f;
			}else{
				directionTmp.x += 0.1f;
			}
			directionTmp.y += 0.1f;
			
			tf.localScale = directionTmp;
			
			//透明にする
			Color colorTmp = sprParameters[0].color;
			colorTmp.a -= 0.06f;
			sprParameters[0].color = colorTmp;
		}
		if(disposeCount == 2){
		}
		
		if(disposeCount == 1){
			Destroy(gameObject);
		}
	}
	
	
	
	
	public void setFreeze(){
		//停止させる
		isFreeze = true;
	}
	
	public void setDispose(int _count=60){
		//消滅フラグ
		disposeCount = _count;
	}
	
	public void setAnimation(string _ani){
		// The name must match a bool parameter of the Animator that Start fetched.
		ani.SetBool(_ani, true);
	}
	
	public void resetAnimation(string _ani){
		ani.SetBool(_ani, false);
	}
	
	public int doMagicDamage(int _magicID){
		return 0;
	}
	public bool isDefeated(){
		if(enemyStatus.enemy_HP > 0){
			return false;
		}else{
			return true;
		}
	}
	
	public void callEXP_Gold(){
		if(displayEXPCount == 0){
			return;
		}
		
		displayEXPCount = 0;
		
	}
	
	public void updateDirection(){
		//Update counter
		characterDirectionUpdateCount++;
		
		//Update view direction timingcheck
		if(characterDirectionUpdateCount < 5){return;}
		
		characterDirectionUpdateCount = 0;
		
		//向きを更新する
		if(characterDirection == 0){
			//左を向いている
			if(tf.position.x > ThisGameGlobal.rumia_tf.position.x){
				changeDirection(1);
			}
		}else if(characterDirection == 1){
			//右を向いている
			if(tf.position.x < ThisGameGlobal.rumia_tf.position.x){
				changeDirection(0);
			}
		}else{
			//デフォルトの向きを参照する
			if(tf.position.x < 0){
				changeDirection(0);
			}else{
				changeDirection(1);
			}
		}
	}
	
	public void changeDirection(int _direction){
		// Flips are refused while battled, shaking or disposing, which leaves the dispose scale
		// changes intact and keeps characterDirection as it was.
		if(isBattled){return;}
		if(damageShakeCount > 0){return;}
		if(disposeCount > 0){return;}
		
		if(tf_child == null){return;}
		
		Transform tf_parentTemp = tf_child.parent;
		Vector3 directionTmp = tf.localScale;
		
		//parent nullable
		tf_child.parent = null;
		
		switch(_direction){
			case 0:
				directionTmp.x = -1;
				tf.localScale = directionTmp;
				characterDirection = 0;
			break;
			case 1:
				directionTmp.x = 1;
				tf.localScale = directionTmp;
				characterDirection = 1;
			break;
		}
		
		//parent notnull
		tf_child.parent = tf_parentTemp.transform;
	}
	
	
	//static method
	//プレハブから敵のGameObjectをインスタンスします。
	//_PrefabFile:Resourcesのパスを小文字と"/"で区切って入力
	//_position:createnObject::position
	//_enemyID:敵ID
	//_flag:イベントフラグ
	public static void createNewEnemy(string _PrefabFile, Vector2 _position, int _enemyID, string _flag=""){
		
		//Update enemyId
		ThisGameGlobal.enemyId = _enemyID;
		
		//Update enemyFlagValue
		ThisGameGlobal.enemyFlagValue = _flag;
		
		
		
		// プレハブを指定する
		//Prefabデータを取り出し
		GameObject prefab = (GameObject)Resources.Load(_PrefabFile);
		
		// Prefabからインスタンスを生成する
		Object o = Instantiate(prefab, _position, Quaternion.identity );
		
		
		//命名規則をつける
		ThisGameGlobal.enemyNumberSeq++;
		// The new object's components read the enemy id and flag globals in Start, which runs
		// after Instantiate returns, so a second createNewEnemy before that leaves both enemies
		// reading the later id. Resources.Load gives null for a bad path, and Instantiate then
		// throws.
		o.name = "enemyObject" + ThisGameGlobal.enemyNumberSeq;
		
		//親子関係
		Transform tfTmp = Module_ThisGame.getTransformFromName("GameScene_M");
		// The new name is passed to getTransformFromName, and the result is parented under the
		// Transform returned for GameScene_M. Assigning parent keeps world position, so _position
		// still holds.
		Transform tfChildren = Module_ThisGame.getTransformFromName(o.name);
		tfChildren.parent = tfTmp;
		
	}
	
}
