/*
 * Shows a flickering copy of the player character. Each physics step it advances a fade cycle on
 * its own sprite. On a slower beat it copies the global character animator's bool parameters onto
 * its own Animator, so both play the same clips. The three SetUp methods move the global
 * character's transform, not this copy, by small fixed offsets.
 */
using UnityEngine;

public class ControlRumiaDuplicate : MonoBehaviour {

	//新オブジェクト用変数
	public GameObject gObj;
	public SpriteRenderer spr;
	public Color col;
	public Transform tf;
	public Animator ani;

	//点滅用周期変数
	int splashCount;
	int splashPattern;
	int animationCount;

	//アニメーションリスト
	string[] animationList = new string[]{
		"isWalk",
		"isDown",
		"isJump",
		"isClimb",
		"isSpell",
		"isPick",
		"isFly",
		"isAttack",

		"isBattleWait",
		"isDamage",
		"isFlying",
		"isJoy",
		"isRead",
		"isKuriHit",
		"isLookupSky",
		"isPray",
		"isSit",
		"isSuprise",

		"isFlyLong",
	};


	// Use this for initialization
	void Start () {

		//複製オブジェクトを取得する
		gObj = this.gameObject;
		spr = GetComponent <SpriteRenderer>();
		col = spr.color;
		tf = GetComponent <Transform>();
		ani = GetComponent <Animator>();
		splashCount = 0;
		animationCount = 0;
	
	}


	// Update is called once per frame
	void FixedUpdate () {

		splash();
		updateAnimation();

	}




	/// <summary>
	/// The body runs on every third call. Alpha steps through 0.1, 0.2, 0.4 and 0.6, then wraps, so
	/// one full cycle takes 12 physics steps.
	/// </summary>
	public void splash () {

		splashCount++;
		if(splashCount < 3){
			return;
		}
		splashCount = 0;

		switch(splashPattern){
			case 0:
			col.a = 0.1f;
			break;
			
			case 1:
			col.a = 0.2f;	
			break;
			
			case 2:
			col.a = 0.4f;
			break;
			
			case 3:
			col.a = 0.6f;
			break;
			
			default:
		
			break;
		}

		spr.color = col;
		splashPattern++;
		if(splashPattern == 4){
			splashPattern = 0;
		}

	}


	/// <summary>
	/// Copies all 19 names in animationList, and each must exist as a bool on both animators. It
	/// copies only on every fifth call, so the copy can trail the global animator by up to four
	/// steps.
	/// </summary>
	public void updateAnimation(){

		animationCount++;
		if(animationCount < 5){
			return;
		}
		animationCount = 0;
		bool val;

		for(int i = 0;i < animationList.Length; i++){

			val = ThisGameGlobal.rumia_ani.GetBool(animationList[i]);
			ani.SetBool(animationList[i],val);
		}

	}




	/// <summary>
	/// Any value other than "up" moves the character down. Up moves it by 0.15, down by only 0.05.
	/// </summary>
	public void climbSetUp(string _updown = "up"){

		Vector2 pos = ThisGameGlobal.rumia_tf.position;
		if(_updown == "up"){
			pos.y += 0.15f;
		}else{
			pos.y -= 0.05f;
		}
		ThisGameGlobal.rumia_tf.position = pos;

	}

	/// <summary>
	/// Works the same way on x: "up" moves right by 0.08 and anything else moves left by 0.08.
	/// damageSetUp below uses 0.07 in the opposite directions.
	/// </summary>
	public void attackSetUp(string _updown = "up"){

		Vector2 pos = ThisGameGlobal.rumia_tf.position;
		if(_updown == "up"){
			pos.x += 0.08f;
		}else{
			pos.x -= 0.08f;
		}
		ThisGameGlobal.rumia_tf.position = pos;

	}


	public void damageSetUp(string _updown = "up"){

		Vector2 pos = ThisGameGlobal.rumia_tf.position;
		if(_updown == "up"){
			pos.x -= 0.07f;
		}else{
			pos.x += 0.07f;
		}
		ThisGameGlobal.rumia_tf.position = pos;

	}




}
