/*
 * Scrolls BG_ending1 and BG_ending2 left by 0.02 per physics step. Each one wraps forward by 22.8
 * once its x passes -11.4. For example, an x of -11.41 becomes 11.39, then 11.37 after the move.
 * Positions are kept in pos and pos2, so any outside changes to those transforms are overwritten.
 */
using UnityEngine;

public class EndingScrollUpdate : MonoBehaviour {

	//オブジェクト
	public GameObject gObj;
	public GameObject gObj2;
	public GameObject gObj3;
	public GameObject gObj4;
	//位置とかの情報
	public Transform trf;
	public Transform trf2;
	public Transform trf3;
	public Transform trf4;
	//位置情報
	public Vector2 pos;
	public Vector2 pos2;
	public Vector2 pos3;
	public Vector2 pos4;

	//内部変数
	public int frameCount;

	void Start () {
		gObj = Module_ThisGame.getGameObjectFromName("BG_ending1");
		trf = gObj.transform;
		pos = trf.position;
		gObj2= Module_ThisGame.getGameObjectFromName("BG_ending2");
		trf2 = gObj2.transform;
		pos2 = trf2.position;
		frameCount = 0;

	}

	void FixedUpdate () {
		frameCount++;
		if(pos.x < -11.4f){
			pos.x +=22.8f;
		}
		//左端に来た場合は右側に戻して流す
		if(pos2.x < -11.4f){
			pos2.x += 22.8f;
		}

		pos.x -= 0.02f;
		trf.position = pos;
		pos2.x -= 0.02f;
		trf2.position = pos2;

	}
}
