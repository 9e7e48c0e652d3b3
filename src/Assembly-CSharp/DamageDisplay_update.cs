/*
 * A floating number popup. It drifts up 0.01 per step while displayTime is above 50, then holds
 * still, and destroys itself once displayTime drops below 0, about 101 steps after it starts.
 * displayStatusValue100 fills its digit sprites.
 */
using UnityEngine;

public class DamageDisplay_update : MonoBehaviour
{

	//オブジェクト変数
	GameObject gObj;
	SpriteRenderer spr;
	Transform tf;

	//内部変数
	int displayValue;
	int displayTime = 100;

	//子供変数
	SpriteRenderer[] sprParameters = new SpriteRenderer[3];



	void Start ()
	{

		gObj = this.gameObject;
		spr = GetComponent <SpriteRenderer>();
		tf = GetComponent <Transform>();

		int cnt = 0;
		// The array holds three entries, so the hierarchy, counting this object's own renderer if
		// it has one, must supply at most three renderers.
		foreach(SpriteRenderer dr in GetComponentsInChildren<SpriteRenderer>()){
			sprParameters[cnt] = dr;
			cnt++;
		}

	}


	void FixedUpdate ()
	{

		if(displayTime > 50){
			Vector2 pos = tf.position;
			pos.y += 0.01f;
			tf.position = pos;
		}
		displayTime--;
		if(displayTime < 0){ Destroy(this.gameObject); }

	}




	/// <summary>
	/// Writes the hundreds, tens and ones digits into slots _sprIndex to _sprIndex+2, so only index
	/// 0 fits the three-slot array. Leading zeros use sprite number 10, so 47 gives 10, 4, 7.
	/// </summary>
	public void displayStatusValue100 (int _num, int _sprIndex, string _numberObjectName = "damage_F12") {

		//表示数字指定
		int num = 0;
		
		spr = sprParameters[_sprIndex];
		if(_num >= 100){
			num = _num/100;
		}else{
			num = 10;
		}
		spr.sprite = Module_ThisGame.getSpriteFromMultiple(
			"Sprites/Num/" + _numberObjectName,
			_numberObjectName + "_" + num
		);
		
		spr = sprParameters[_sprIndex + 1];
		if(_num >= 10){
			num = ((_num%100)/10);
		}else{
			num = 10;
		}
		spr.sprite = Module_ThisGame.getSpriteFromMultiple(
			"Sprites/Num/" + _numberObjectName,
			_numberObjectName + "_" + num
		);
		
		spr = sprParameters[_sprIndex + 2];
		num = (_num%10);
		spr.sprite = Module_ThisGame.getSpriteFromMultiple(
			"Sprites/Num/" + _numberObjectName,
			_numberObjectName + "_" + num
		);

	}




}
