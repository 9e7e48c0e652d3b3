/*
 * Hover and press handling for a stage button: updateCursor selects it when
 * ThisGameGlobal.collid2d belongs to gObj, tinting spr, and unselects it on leave; checkPushed
 * then needs that selection plus visibility and ThisGameGlobal.isMouseSelection.
 */
using UnityEngine;

//ステージ上のボタン共通処理
public class ButtonCommon : MonoBehaviour {

	public GameObject gObj;
	public SpriteRenderer spr;
	public Transform tf;

	public bool isSelected;	//マウスが乗っている
	public bool isPushed;	//すでに押された
	public bool isPushing;	//押している
	public bool isVisible;	//表示中のみ反応する
	public int waitTime;

	/// <summary>
	/// マウスが乗ったら選択して色を変え、離れたら元に戻す
	/// </summary>
	public void updateCursor() {

		bool isOver = isVisible && ThisGameGlobal.collid2d && ThisGameGlobal.collid2d.gameObject == gObj;

		if(isOver && !isSelected) {
			isSelected = true;
			setVisible(1);
		}

		if(!isOver && isSelected) {
			isSelected = false;
			if(isVisible) setVisible(2);
		}
	}

	/// <summary>
	/// 選択中のボタンの上でマウスが押されているか
	/// </summary>
	public bool checkPushed() {

		if(isSelected && isVisible && ThisGameGlobal.isMouseSelection) {
			return true;
		}
		return false;
	}

	/// <summary>
	/// 0 clears alpha, 1 tints to 251/213/188 out of 255, and 2 or any other value gives opaque
	/// white.
	/// </summary>
	public void setVisible(int _visible) {

		Color c = new Color(1.0f, 1.0f, 1.0f, 1.0f);

		switch(_visible) {

			case 0:
				//完全に見えなくする
				c.a = 0.0f;
				break;
			case 1:
				//色を変える
				c.r = (251.0f / 255.0f);
				c.g = (213.0f / 255.0f);
				c.b = (188.0f / 255.0f);
				break;
			case 2:
				//不透明に戻して色の設定は戻す
				break;
		}

		spr.color = c;
	}
}
