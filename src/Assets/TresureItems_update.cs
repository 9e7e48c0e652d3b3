/*
 * Draws one treasure gem, item types 1 to 5, choosing the sprite slice from the collected flags in
 * ThisGameGlobal.isGetTresureItems. A dropped gem that is already owned is drawn as "NONE".
 * setDisplayTresureItem shows the gem at full alpha, and FixedUpdate hides it again after 120
 * steps. The static helpers give gem names and redraw the five list objects A to E.
 */
using UnityEngine;

public class TresureItems_update : MonoBehaviour {

	GameObject gObj;
	SpriteRenderer spr;
	Transform tf;
	Color col;

	public int itemType;
	public bool isDroped;
	public bool isImvisibleItem;
	public bool hasItem;

	private int updateCount;
	int objIndex;

	void Start () {

		gObj = this.gameObject;
		spr = GetComponent<SpriteRenderer> ();
		col = spr.color;

		tf = GetComponent<Transform> ();

		hasItem = isGettingTresureItem (itemType);

		// Only a dropped gem that has already been collected is hidden. Gems shown in the list
		// stay visible.
		if (hasItem && isDroped) {
			isDroped = true;
			isImvisibleItem = true;
		}

		setGraphicsTresureItem ();

	}

	void FixedUpdate () {
		updateTresureItems ();
	}

	public void updateTresureItems() {

		if (updateCount == 0)
			return;
		
		updateCount--;

		if (updateCount == 0) {
			col.a = 0;
			spr.color = col;
		}

	}

	public void setDisplayTresureItem() {

		updateCount = 120;

		col.a = 1;
		spr.color = col;
	}

	public void setGraphicsTresureItem() {

		string filename = string.Empty;

		if (isImvisibleItem) {
			filename = "NONE";
		} else {
			if (isDroped) {
				// Dropped gems use slices 0 to 4. In the list, a collected gem uses slice type-1
				// and an uncollected one uses type+4. For example, type 3 gives _2 when collected
				// and _7 when not.
				filename = "TresureItems_" + (itemType - 1);
			} else {
				
				switch (itemType) {
				case 0:
					filename = "NONE";
					break;
				case 1:
				case 2:
				case 3:
				case 4:
				case 5:
					if (ThisGameGlobal.isGetTresureItems [itemType - 1] == true) {
						filename = "TresureItems_" + (itemType - 1);
					} else {
						filename = "TresureItems_" + (itemType + 4);
					}
					break;
				}

			}
		}

		spr.sprite = Module_ThisGame.getSpriteFromMultiple ("Sprites/ItemSkills/TresureItems", filename);

	}

	//宝石アイテムを持っているかどうか
	// 持っていたら、消すための静的ロール
	private bool isGettingTresureItem( int _index ) {

		// Type 0 means no gem, and it is treated as not collected.
		if ( _index < 1 )
			return false;
		
		if ( ThisGameGlobal.isGetTresureItems[_index-1] == true ) {
			return true;
		} else
			return false;
	}

	public void setTresureItemFlag() {
		ThisGameGlobal.isGetTresureItems [itemType - 1] = true;
	}

	static public string getTresureNameFromItemType( int _itemType = 0 ) {
		string ans = string.Empty;

		switch (_itemType) {
		case 1:
			ans = "赤色の宝石";
			break;
		case 2:
			ans = "青色の宝石";
			break;
		case 3:
			ans = "紫色の宝石";
			break;
		case 4:
			ans = "緑色の宝石";
			break;
		case 5:
			ans = "黄色の宝石";
			break;
		}

		return ans;
	}

	static public void displayTresureItemList() {

		// These object names are used in order, one per gem slot.
		string[] strName = new string[]{ "TresureItemsA", "TresureItemsB", "TresureItemsC", "TresureItemsD", "TresureItemsE" };

		for (int i = 0; i < 5; i++) {
			Module_ThisGame.getGameObjectFromName ( strName[i] ).GetComponent<TresureItems_update> ().setGraphicsTresureItem ();
		}
	}

	/// <summary>
	/// Enables the effect.
	/// サブのエフェクトを呼び出して、ぴかーんっとさせる
	/// </summary>
	public void enableEffect() {
		
		// The effect object is found by this object's name with "_Effect" appended.
		GameObject g = Module_ThisGame.getGameObjectFromName ( this.name + "_Effect");
		g.SetActive (true);
	}
}
