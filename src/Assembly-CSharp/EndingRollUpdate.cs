/*
 * Steps the "roll" object's sprite through Sprites/Ending/roll2 to roll7. Patterns below 6 are
 * held for 131 steps and later ones for 201. Once it reaches 7, it keeps reloading roll7 on each
 * 201-step cycle.
 */
using UnityEngine;

public class EndingRollUpdate : MonoBehaviour {

	//オブジェクト
	public GameObject gObj;
	//オブジェのスプライト
	public SpriteRenderer spr;
	//スプライトの格納先
	public Sprite sp;

	//内部変数
	public int frameCount;	//待機時間判断用フレームカウント変数
	public int characterPattern;	//読み込みスプライトのパターン変数

	void Start () {

		gObj = Module_ThisGame.getGameObjectFromName("roll");
		spr=gObj.GetComponent<SpriteRenderer> ();
		frameCount = 0;
		characterPattern = 1;

	}

	void FixedUpdate () {

		int val = 0;

		frameCount++;
		//キービジュアルとスタッフロールで待機時間が違うので条件分岐
		if(characterPattern < 6){
			val= 130;
		}else{
			val = 200;
		}

		if(frameCount > val){
			frameCount = 0;
			characterPattern++;

			if(characterPattern> 7){
				characterPattern = 7;
			}

			sp = Resources.Load<Sprite> ("Sprites/Ending/roll"+characterPattern);
			spr.sprite = sp;



		}
	}
}
