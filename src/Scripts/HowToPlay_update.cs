/*
 * After a 30-step delay, the first held button seen clears the shared press flag, makes the title
 * button wait 20 steps and destroys this overlay.
 */
using UnityEngine;

public class HowToPlay_update : MonoBehaviour {

	private int enableCount;

	public GameObject gObj;
	public SpriteRenderer spr;
	public Transform tf;

	// Use this for initialization
	void Start () {

		gObj = this.gameObject;
		spr = GetComponent<SpriteRenderer>();
		tf = GetComponent<Transform>();

		enableCount = 30;
	}
	
	void FixedUpdate () {

		//表示してからしばらくの間は何もしない
		if(enableCount > 0) {
			enableCount--;
			return;
		}

		//マウスが押されたら説明を閉じる
		if(ThisGameGlobal.isMouseSelection) {
			ThisGameGlobal.isMouseSelection = false;
		//タイトルボタンをしばらく押せないようにしてから閉じる
			TitleButtonUpdate.waitTime = 20;
			Destroy(gObj);

		}
	}
}
