/*
 * Drives the item icons on the placement screen. Each icon shows a sprite for its item type and
 * shows that item's description once when the pointer first rests over it. It can also be picked
 * up, dragged with the pointer and dropped. Pointer input arrives through static fields in
 * ThisGameGlobal that MainUpdate refreshes every physics step. Only one icon can be held at a
 * time, through ThisGameGlobal.isSelectionObject, which the grabbing icon sets and later clears.
 * Static helpers find the ten icons by object name to assign per-stage item types, reset
 * positions, switch collider modes and recolour them together.
 */
using UnityEngine;

public class GameItems : MonoBehaviour {
	private GameObject gObj;
	private SpriteRenderer spr;
	private Transform tf;
	private BoxCollider2D col2d;
	/// <summary>
	/// Edge latch for hovering: it is 0 until the pointer is found over this icon, then 1, so the
	/// description shows only once per hover. It is cleared when the pointer leaves or rests on
	/// nothing, and it is not updated while the button is held.
	/// </summary>
	private int isSelected;
	/// <summary>
	/// Chooses both the sprite and the description. -1 marks an empty slot that ignores all input.
	/// setGameItems sets it per stage and then refreshes the sprite.
	/// </summary>
	public int itemType;

	// Use this for initialization
	void Start () {
		// Cache own components. setIconGraphic needs spr, and the pickup and drop steps use tf and
		// col2d.
		gObj = this.gameObject;
		spr = GetComponent<SpriteRenderer>();
		tf = GetComponent<Transform>();
		col2d = GetComponent<BoxCollider2D>();
		this.setIconGraphic(itemType);
	}

	void FixedUpdate () {

		// Because of this return, an empty slot can never become the held object.
		if(itemType == -1) return;	//NONEのとき(-1)は動作しない

		//マウスを押しているとき以外のとき
		if(!ThisGameGlobal.isMouseSelection) {

			// Only with the button up: collid2d holds the collider that MainUpdate found under the
			// pointer this step, or null.
			if(ThisGameGlobal.collid2d) {

				if(ThisGameGlobal.collid2d.gameObject == gObj) {

					// The first step over this icon raises the latch and shows the description;
					// later steps over it change nothing.
					if(isSelected == 0) {
						isSelected = 1;
						displayDescription(itemType);
					}

				} else {
					// The pointer over another collider, or over nothing, resets the latch, so
					// coming back shows the description again.
					isSelected = 0;
				}
			} else {
				isSelected = 0;
			}
		}
		//マウスを押している間であって選択中のオブジェクトがない状態で
		//自分のオブジェクトを押しているとき
		//選択中のオブジェクトをこのアイコン画像に置き換えて掴んでいるような状態にする
		if(ThisGameGlobal.isMouseSelection && ThisGameGlobal.isSelectionObject == null
			&& ThisGameGlobal.rumiaScene == 1
			&& ThisGameGlobal.collid2d) {

			// Pickup requires the button held, no icon already held, rumiaScene equal to 1, and
			// this object's collider under the pointer.
			if(ThisGameGlobal.collid2d.gameObject == gObj) {

				// Claiming the shared slot blocks pickup on every other icon until the drop below
				// clears it.
				ThisGameGlobal.isSelectionObject = gObj;
				ThisGameGlobal.isSelectionObjectTransform = tf;
				// A disabled collider is not returned by Physics2D.OverlapPoint, so collid2d stops
				// reporting this box while it is carried.
				col2d.enabled = false;
				Module_ThisGame.audioSE_Play("se_maoudamashii_se_finger01", "SE");
				// Tint 1 marks the held icon.
				setVisible(1);
			}
		}
		///マウスを押している間であって自分のオブジェクトを押しているとき
		///常にアイコンの現在位置は更新するようにする
		if(ThisGameGlobal.isMouseSelection && ThisGameGlobal.isSelectionObject == gObj) {

			// The icon follows the pointer only while gridCount is under 10000. Assigning the
			// Vector2 tapPoint sets z to 0. gridCount is zeroed on every held step, so the drop
			// check below can pass only after gridCount grows past 90 again once the button is up.
			if(ThisGameGlobal.gridCount < 10000) {
				ThisGameGlobal.isSelectionObjectTransform.position = ThisGameGlobal.tapPoint;
			}
			ThisGameGlobal.gridCount = 0;
		}

		//マウスを離しているとき
		if(!ThisGameGlobal.isMouseSelection && ThisGameGlobal.isSelectionObject != null) {

			// On release, the holder restores its colour every step but finishes the drop only
			// once gridCount exceeds 90. Until then the shared slot stays taken and no other icon
			// can be picked up.
			if(ThisGameGlobal.isSelectionObject == gObj) {

				setVisible(2);

				if(ThisGameGlobal.gridCount > 90) {

					// The held object is this icon, so its box collider comes back and hover and
					// pickup can find it again.
					ThisGameGlobal.isSelectionObject.GetComponent<BoxCollider2D>().enabled = true;

					// Below 10000 the icon snaps back to local position zero and plays the pickup
					// sound; at 10000 or more it stays where it was and a different sound plays.
					if(ThisGameGlobal.gridCount < 10000) {
					
						ThisGameGlobal.isSelectionObjectTransform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
						Module_ThisGame.audioSE_Play("se_maoudamashii_se_finger01", "SE");

					} else {

						//本来置けないところに置こうとしている場合
						Module_ThisGame.audioSE_Play("sonohokapyokottohaeru", "SE");
					}

					// Clearing both shared fields ends the hold. The button, pointer and collider
					// fields stay under MainUpdate's control.
					ThisGameGlobal.isSelectionObject = null;
					ThisGameGlobal.isSelectionObjectTransform = null;
				}
			}
		}
	}

	/// <summary>
	/// アイコンの画像を設定します
	/// </summary>
	/// <param name="_type">_type</param>
	public void setIconGraphic(int _type = -100) {

		// -100 is the no-argument default, so setIconGraphic() uses this icon's own itemType. Any
		// other value, -1 included, is used as given.
		if(_type == -100) _type = itemType;

		//アイコンのスプライト画像をセットする
		string path = "Sprites/Stage/icon";

		string setSpriteName = string.Empty;

		// The type numbers do not match the sprite numbers for 0–5: type 0 uses icon_1, type 1
		// uses icon_5 and type 5 uses icon_0, while types 6 to 9 match. Any type outside 0–9, such
		// as -1, asks for NONE.
		switch(_type) {
			case 0:
				setSpriteName = "icon_1";
				break;
			case 1:
				setSpriteName = "icon_5";
				break;
			case 2:
				setSpriteName = "icon_3";
				break;
			case 3:
				setSpriteName = "icon_2";
				break;
			case 4:
				setSpriteName = "icon_4";
				break;
			case 5:
				setSpriteName = "icon_0";
				break;

			case 6:
				setSpriteName = "icon_6";
				break;
			case 7:
				setSpriteName = "icon_7";
				break;
			case 8:
				setSpriteName = "icon_8";
				break;
			case 9:
				setSpriteName = "icon_9";
				break;
			default:
				setSpriteName = "NONE";
				break;
		}

		// Requires spr to be cached already, which Start does before its own call.
		spr.sprite = Module_ThisGame.getSpriteFromMultiple(path, setSpriteName);
	}

	private void setVisible(int _visible) {

		// Starts from opaque white and adjusts it. 0 makes the icon fully transparent. 1 tints it
		// to about 0.984, 0.835, 0.737 (251, 213 and 188 divided by 255) at full alpha. 2, or any
		// other value, leaves opaque white and so removes an earlier tint.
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
				c.a = 1.0f;
				break;
			case 2:
				//不透明に戻して色の設定は戻す
				c.a = 1.0f;
				break;
		}

		spr.color = c;
	}

	/// <summary>
	/// アイテムの説明を表示させます
	/// </summary>
	private void displayDescription(int _type) {

		// Descriptions appear only when rumiaScene is 1, the same scene value that pickup
		// requires.
		if(ThisGameGlobal.rumiaScene != 1) return;

		string msgText = string.Empty;

		//アイテムのnnnにはそれぞれの説明を入れます
		switch(_type) {
			case 0:
				msgText = "「ジャンプ」\n横に大きくジャンプします。";
				break;
			case 1:
				msgText = "「ほうき」\nほうきを使ってすこしだけ空を飛びます。";
				break;
			case 2:
				msgText = "「火の魔法」\n前方に火の魔法を放ちます。";
				break;
			case 3:
				msgText = "「一時停止」\n数秒間立ち止まります。";
				break;
			case 4:
				msgText = "「氷の魔法」\n前方に氷の魔法を放ちます。";
				break;
			case 5:
				msgText = "「方向転換」\n進行方向と反対を向きます。";
				break;
			case 6:
				msgText = "「ほうき(右)」\nほうきを使ってすこしだけ右のほうへ空を飛びます。";
				break;
			case 7:
				msgText = "「ほうき(左)」\nほうきを使ってすこしだけ左のほうへ空を飛びます。";
				break;
			case 8:
				msgText = "「ダッシュ」\n3秒間走ります。　走っている間はアイテムに反応しません。";
				break;
			case 9:
				msgText = "「まほうの実」\nまほうの実を食べます。　食べた後、一回だけ特定のアイテムの効果がパワーアップします。";
				break;

				default:
				break;
		}

		// Types outside 0–9 leave msgText empty. The text, 60 and the label name are passed
		// unchanged to Module_ThisGame.startPowerMessageMuteSE.
		Module_ThisGame.startPowerMessageMuteSE(msgText, 60, "MessageWindowLabel");
	}

	//見えなくする処理
	/// <summary>
	/// インスタンスから呼ばれない関数
	/// </summary>
	public static void setVisibleAll(bool _visible) {

		// true gives opaque white; false gives half transparency, alpha 0.5. The same colour goes
		// to all ten icons, found by object name.
		Color c = new Color(1.0f, 1.0f, 1.0f, 1.0f);

		if(!_visible) c = new Color(1.0f, 1.0f, 1.0f, 0.5f);
		Module_ThisGame.setColorFromObjectName("Stage_item_iconAAA", c);
		Module_ThisGame.setColorFromObjectName("Stage_item_iconBBB", c);
		Module_ThisGame.setColorFromObjectName("Stage_item_iconCCC", c);
		Module_ThisGame.setColorFromObjectName("Stage_item_iconDDD", c);
		Module_ThisGame.setColorFromObjectName("Stage_item_iconEEE", c);
		Module_ThisGame.setColorFromObjectName("Stage_item_iconFFF", c);
		Module_ThisGame.setColorFromObjectName("Stage_item_iconGGG", c);
		Module_ThisGame.setColorFromObjectName("Stage_item_iconHHH", c);
		Module_ThisGame.setColorFromObjectName("Stage_item_iconIII", c);
		Module_ThisGame.setColorFromObjectName("Stage_item_iconJJJ", c);
	}

	public static void initItemPosition() {

		// Puts each of the ten icons back at its local origin; each Vector2 converts to a position
		// with z = 0.
		Transform tf;

		tf = Module_ThisGame.getGameObjectFromName("Stage_item_iconAAA").GetComponent<Transform>();	//アイテムの配置Aを取得
		tf.localPosition = new Vector2(0.0f, 0.0f);

		tf = Module_ThisGame.getGameObjectFromName("Stage_item_iconBBB").GetComponent<Transform>();	//アイテムの配置Bを取得
		tf.localPosition = new Vector2(0.0f, 0.0f);

		tf = Module_ThisGame.getGameObjectFromName("Stage_item_iconCCC").GetComponent<Transform>();	//アイテムの配置Cを取得
		tf.localPosition = new Vector2(0.0f, 0.0f);

		tf = Module_ThisGame.getGameObjectFromName("Stage_item_iconDDD").GetComponent<Transform>();	//アイテムの配置Dを取得
		tf.localPosition = new Vector2(0.0f, 0.0f);

		tf = Module_ThisGame.getGameObjectFromName("Stage_item_iconEEE").GetComponent<Transform>();	//アイテムの配置Eを取得
		tf.localPosition = new Vector2(0.0f, 0.0f);

		tf = Module_ThisGame.getGameObjectFromName("Stage_item_iconFFF").GetComponent<Transform>();
		tf.localPosition = new Vector2(0.0f, 0.0f);

		tf = Module_ThisGame.getGameObjectFromName("Stage_item_iconGGG").GetComponent<Transform>();
		tf.localPosition = new Vector2(0.0f, 0.0f);

		tf = Module_ThisGame.getGameObjectFromName("Stage_item_iconHHH").GetComponent<Transform>();
		tf.localPosition = new Vector2(0.0f, 0.0f);

		tf = Module_ThisGame.getGameObjectFromName("Stage_item_iconIII").GetComponent<Transform>();
		tf.localPosition = new Vector2(0.0f, 0.0f);

		tf = Module_ThisGame.getGameObjectFromName("Stage_item_iconJJJ").GetComponent<Transform>();
		tf.localPosition = new Vector2(0.0f, 0.0f);
	}

	public static void setColliderOnStart() {

		// Sets the starting collider mode on all ten icons: box colliders off, polygon colliders
		// on. Each name must resolve to an object that carries both components, because the
		// results are used without checks. Pickup and drop also switch the box collider of a
		// single icon.
		BoxCollider2D col2d;

		//はじめは四角い2Dコライダーを無効にしておく
		col2d = Module_ThisGame.getGameObjectFromName("Stage_item_iconAAA").GetComponent<BoxCollider2D>();
		col2d.enabled = false;
		col2d = Module_ThisGame.getGameObjectFromName("Stage_item_iconBBB").GetComponent<BoxCollider2D>();
		col2d.enabled = false;
		col2d = Module_ThisGame.getGameObjectFromName("Stage_item_iconCCC").GetComponent<BoxCollider2D>();
		col2d.enabled = false;
		col2d = Module_ThisGame.getGameObjectFromName("Stage_item_iconDDD").GetComponent<BoxCollider2D>();
		col2d.enabled = false;
		col2d = Module_ThisGame.getGameObjectFromName("Stage_item_iconEEE").GetComponent<BoxCollider2D>();
		col2d.enabled = false;
		col2d = Module_ThisGame.getGameObjectFromName("Stage_item_iconFFF").GetComponent<BoxCollider2D>();
		col2d.enabled = false;
		col2d = Module_ThisGame.getGameObjectFromName("Stage_item_iconGGG").GetComponent<BoxCollider2D>();
		col2d.enabled = false;
		col2d = Module_ThisGame.getGameObjectFromName("Stage_item_iconHHH").GetComponent<BoxCollider2D>();
		col2d.enabled = false;
		col2d = Module_ThisGame.getGameObjectFromName("Stage_item_iconIII").GetComponent<BoxCollider2D>();
		col2d.enabled = false;
		col2d = Module_ThisGame.getGameObjectFromName("Stage_item_iconJJJ").GetComponent<BoxCollider2D>();
		col2d.enabled = false;

		PolygonCollider2D pCol2d;

		//多角形の2Dコライダーを有効にしておく
		pCol2d = Module_ThisGame.getGameObjectFromName("Stage_item_iconAAA").GetComponent<PolygonCollider2D>();
		pCol2d.enabled = true;
		pCol2d = Module_ThisGame.getGameObjectFromName("Stage_item_iconBBB").GetComponent<PolygonCollider2D>();
		pCol2d.enabled = true;
		pCol2d = Module_ThisGame.getGameObjectFromName("Stage_item_iconCCC").GetComponent<PolygonCollider2D>();
		pCol2d.enabled = true;
		pCol2d = Module_ThisGame.getGameObjectFromName("Stage_item_iconDDD").GetComponent<PolygonCollider2D>();
		pCol2d.enabled = true;
		pCol2d = Module_ThisGame.getGameObjectFromName("Stage_item_iconEEE").GetComponent<PolygonCollider2D>();
		pCol2d.enabled = true;
		pCol2d = Module_ThisGame.getGameObjectFromName("Stage_item_iconFFF").GetComponent<PolygonCollider2D>();
		pCol2d.enabled = true;
		pCol2d = Module_ThisGame.getGameObjectFromName("Stage_item_iconGGG").GetComponent<PolygonCollider2D>();
		pCol2d.enabled = true;
		pCol2d = Module_ThisGame.getGameObjectFromName("Stage_item_iconHHH").GetComponent<PolygonCollider2D>();
		pCol2d.enabled = true;
		pCol2d = Module_ThisGame.getGameObjectFromName("Stage_item_iconIII").GetComponent<PolygonCollider2D>();
		pCol2d.enabled = true;
		pCol2d = Module_ThisGame.getGameObjectFromName("Stage_item_iconJJJ").GetComponent<PolygonCollider2D>();
		pCol2d.enabled = true;
	}

	public static void setColliderOnReset() {

		// The opposite of setColliderOnStart: box colliders on and polygon colliders off for all
		// ten icons.
		BoxCollider2D col2d;

		//真っ暗な場所を保持したままシーン移動するときはこの四角い2Dコライダーを有効にしておく
		col2d = Module_ThisGame.getGameObjectFromName("Stage_item_iconAAA").GetComponent<BoxCollider2D>();
		col2d.enabled = true;
		col2d = Module_ThisGame.getGameObjectFromName("Stage_item_iconBBB").GetComponent<BoxCollider2D>();
		col2d.enabled = true;
		col2d = Module_ThisGame.getGameObjectFromName("Stage_item_iconCCC").GetComponent<BoxCollider2D>();
		col2d.enabled = true;
		col2d = Module_ThisGame.getGameObjectFromName("Stage_item_iconDDD").GetComponent<BoxCollider2D>();
		col2d.enabled = true;
		col2d = Module_ThisGame.getGameObjectFromName("Stage_item_iconEEE").GetComponent<BoxCollider2D>();
		col2d.enabled = true;
		col2d = Module_ThisGame.getGameObjectFromName("Stage_item_iconFFF").GetComponent<BoxCollider2D>();
		col2d.enabled = true;
		col2d = Module_ThisGame.getGameObjectFromName("Stage_item_iconGGG").GetComponent<BoxCollider2D>();
		col2d.enabled = true;
		col2d = Module_ThisGame.getGameObjectFromName("Stage_item_iconHHH").GetComponent<BoxCollider2D>();
		col2d.enabled = true;
		col2d = Module_ThisGame.getGameObjectFromName("Stage_item_iconIII").GetComponent<BoxCollider2D>();
		col2d.enabled = true;
		col2d = Module_ThisGame.getGameObjectFromName("Stage_item_iconJJJ").GetComponent<BoxCollider2D>();
		col2d.enabled = true;

		PolygonCollider2D pCol2d;

		//多角形の2Dコライダーを無効にしておく
		pCol2d = Module_ThisGame.getGameObjectFromName("Stage_item_iconAAA").GetComponent<PolygonCollider2D>();
		pCol2d.enabled = false;
		pCol2d = Module_ThisGame.getGameObjectFromName("Stage_item_iconBBB").GetComponent<PolygonCollider2D>();
		pCol2d.enabled = false;
		pCol2d = Module_ThisGame.getGameObjectFromName("Stage_item_iconCCC").GetComponent<PolygonCollider2D>();
		pCol2d.enabled = false;
		pCol2d = Module_ThisGame.getGameObjectFromName("Stage_item_iconDDD").GetComponent<PolygonCollider2D>();
		pCol2d.enabled = false;
		pCol2d = Module_ThisGame.getGameObjectFromName("Stage_item_iconEEE").GetComponent<PolygonCollider2D>();
		pCol2d.enabled = false;
		pCol2d = Module_ThisGame.getGameObjectFromName("Stage_item_iconFFF").GetComponent<PolygonCollider2D>();
		pCol2d.enabled = false;
		pCol2d = Module_ThisGame.getGameObjectFromName("Stage_item_iconGGG").GetComponent<PolygonCollider2D>();
		pCol2d.enabled = false;
		pCol2d = Module_ThisGame.getGameObjectFromName("Stage_item_iconHHH").GetComponent<PolygonCollider2D>();
		pCol2d.enabled = false;
		pCol2d = Module_ThisGame.getGameObjectFromName("Stage_item_iconIII").GetComponent<PolygonCollider2D>();
		pCol2d.enabled = false;
		pCol2d = Module_ThisGame.getGameObjectFromName("Stage_item_iconJJJ").GetComponent<PolygonCollider2D>();
		pCol2d.enabled = false;

	}

	/// <summary>
	/// インスタンスから呼ばれない関数
	/// </summary>
	public static void setGameItems(int _stageNum) {

		// Nothing changes while rumiaScene is 0.
		if(ThisGameGlobal.rumiaScene == 0) return;

		// Slots 0–9 follow the object names AAA to JJJ, so index i always refers to the same icon
		// object.
		GameItems[] gItm = new GameItems[10];

		gItm[0] = Module_ThisGame.getGameObjectFromName("Stage_item_iconAAA").GetComponent<GameItems>();
		gItm[1] = Module_ThisGame.getGameObjectFromName("Stage_item_iconBBB").GetComponent<GameItems>();
		gItm[2] = Module_ThisGame.getGameObjectFromName("Stage_item_iconCCC").GetComponent<GameItems>();
		gItm[3] = Module_ThisGame.getGameObjectFromName("Stage_item_iconDDD").GetComponent<GameItems>();
		gItm[4] = Module_ThisGame.getGameObjectFromName("Stage_item_iconEEE").GetComponent<GameItems>();
		gItm[5] = Module_ThisGame.getGameObjectFromName("Stage_item_iconFFF").GetComponent<GameItems>();
		gItm[6] = Module_ThisGame.getGameObjectFromName("Stage_item_iconGGG").GetComponent<GameItems>();
		gItm[7] = Module_ThisGame.getGameObjectFromName("Stage_item_iconHHH").GetComponent<GameItems>();
		gItm[8] = Module_ThisGame.getGameObjectFromName("Stage_item_iconIII").GetComponent<GameItems>();
		gItm[9] = Module_ThisGame.getGameObjectFromName("Stage_item_iconJJJ").GetComponent<GameItems>();

		// Each listed stage fills the slots from index 0 and uses -1 for empty ones. For example,
		// stage 2 gives a type 0 icon, a type 1 icon and eight empty slots. Unlisted stage
		// numbers, such as 3 or 15, fall to default.
		switch(_stageNum) {
			case 0:
				gItm[0].itemType = 0;
				gItm[1].itemType = 0;
				gItm[2].itemType = 0;
				gItm[3].itemType = 3;
				gItm[4].itemType = 5;
				gItm[5].itemType = -1;
				gItm[6].itemType = -1;
				gItm[7].itemType = -1;
				gItm[8].itemType = -1;
				gItm[9].itemType = -1;
			break;
			case 1:
				gItm[0].itemType = 0;
				gItm[1].itemType = 0;
				gItm[2].itemType = 3;
				gItm[3].itemType = 3;
				gItm[4].itemType = 5;
				gItm[5].itemType = 5;
				gItm[6].itemType = -1;
				gItm[7].itemType = -1;
				gItm[8].itemType = -1;
				gItm[9].itemType = -1;
			break;
			case 2:
				gItm[0].itemType = 0;
				gItm[1].itemType = 1;
				gItm[2].itemType = -1;
				gItm[3].itemType = -1;
				gItm[4].itemType = -1;
				gItm[5].itemType = -1;
				gItm[6].itemType = -1;
				gItm[7].itemType = -1;
				gItm[8].itemType = -1;
				gItm[9].itemType = -1;
				break;
			case 10:
				gItm[0].itemType = 0;
				gItm[1].itemType = 0;
				gItm[2].itemType = 1;
				gItm[3].itemType = 1;
				gItm[4].itemType = 1;
				gItm[5].itemType = -1;
				gItm[6].itemType = -1;
				gItm[7].itemType = -1;
				gItm[8].itemType = -1;
				gItm[9].itemType = -1;
				break;
			case 11:
				gItm[0].itemType = 0;
				gItm[1].itemType = 0;
				gItm[2].itemType = 0;
				gItm[3].itemType = 1;
				gItm[4].itemType = -1;
				gItm[5].itemType = -1;
				gItm[6].itemType = -1;
				gItm[7].itemType = -1;
				gItm[8].itemType = -1;
				gItm[9].itemType = -1;
				break;
			case 12:
				gItm[0].itemType = 0;
				gItm[1].itemType = 1;
				gItm[2].itemType = 2;
				gItm[3].itemType = 2;
				gItm[4].itemType = 2;
				gItm[5].itemType = 5;
				gItm[6].itemType = 5;
				gItm[7].itemType = -1;
				gItm[8].itemType = -1;
				gItm[9].itemType = -1;
				break;
			case 20:
				gItm[0].itemType = 0;
				gItm[1].itemType = 1;
				gItm[2].itemType = 1;
				gItm[3].itemType = 2;
				gItm[4].itemType = 2;
				gItm[5].itemType = 2;
				gItm[6].itemType = 5;
				gItm[7].itemType = -1;
				gItm[8].itemType = -1;
				gItm[9].itemType = -1;
				break;
			case 21:
				gItm[0].itemType = 3;
				gItm[1].itemType = 5;
				gItm[2].itemType = 0;
				gItm[3].itemType = 1;
				gItm[4].itemType = 2;
				gItm[5].itemType = -1;
				gItm[6].itemType = -1;
				gItm[7].itemType = -1;
				gItm[8].itemType = -1;
				gItm[9].itemType = -1;
				break;
			case 22:
				gItm[0].itemType = 3;
				gItm[1].itemType = 5;
				gItm[2].itemType = 0;
				gItm[3].itemType = 1;
				gItm[4].itemType = 2;
				gItm[5].itemType = -1;
				gItm[6].itemType = -1;
				gItm[7].itemType = -1;
				gItm[8].itemType = -1;
				gItm[9].itemType = -1;
				break;
			case 30:
				gItm[0].itemType = 3;
				gItm[1].itemType = 5;
				gItm[2].itemType = 0;
				gItm[3].itemType = 1;
				gItm[4].itemType = 2;
				gItm[5].itemType = 4;
				gItm[6].itemType = -1;
				gItm[7].itemType = -1;
				gItm[8].itemType = -1;
				gItm[9].itemType = -1;
				break;
			case 31:
				gItm[0].itemType = 4;
				gItm[1].itemType = 4;
				gItm[2].itemType = 2;
				gItm[3].itemType = 2;
				gItm[4].itemType = 0;
				gItm[5].itemType = 5;
				gItm[6].itemType = -1;
				gItm[7].itemType = -1;
				gItm[8].itemType = -1;
				gItm[9].itemType = -1;
				break;
			case 32:
				gItm[0].itemType = 4;
				gItm[1].itemType = 4;
				gItm[2].itemType = 2;
				gItm[3].itemType = 2;
				gItm[4].itemType = 0;
				gItm[5].itemType = 1;
				gItm[6].itemType = -1;
				gItm[7].itemType = -1;
				gItm[8].itemType = -1;
				gItm[9].itemType = -1;
				break;
			case 40:
				gItm[0].itemType = 1;
				gItm[1].itemType = 1;
				gItm[2].itemType = 2;
				gItm[3].itemType = 4;
				gItm[4].itemType = 0;
				gItm[5].itemType = 5;
				gItm[6].itemType = 5;
				gItm[7].itemType = -1;
				gItm[8].itemType = -1;
				gItm[9].itemType = -1;
				break;
			case 41:
				gItm[0].itemType = 6;
				gItm[1].itemType = 6;
				gItm[2].itemType = 7;
				gItm[3].itemType = 7;
				gItm[4].itemType = 1;
				gItm[5].itemType = 1;
				gItm[6].itemType = -1;
				gItm[7].itemType = -1;
				gItm[8].itemType = -1;
				gItm[9].itemType = -1;
				break;

			case 42:
				gItm[0].itemType = 2;
				gItm[1].itemType = 2;
				gItm[2].itemType = 4;
				gItm[3].itemType = 4;
				gItm[4].itemType = 1;
				gItm[5].itemType = 1;
				gItm[6].itemType = 5;
				gItm[7].itemType = 5;
				gItm[8].itemType = 3;
				gItm[9].itemType = 0;
				break;


			// Types 9, 9, 4, 4, 2, 2, 8, 5, 5, then one empty slot; this is the only branch that
			// hands out types 8 and 9.
			default:
				gItm[0].itemType = 9;
				gItm[1].itemType = 9;
				gItm[2].itemType = 4;
				gItm[3].itemType = 4;
				gItm[4].itemType = 2;
				gItm[5].itemType = 2;
				gItm[6].itemType = 8;
				gItm[7].itemType = 5;
				gItm[8].itemType = 5;
				gItm[9].itemType = -1;
				break;
		}

		// All types are assigned before any sprite is refreshed, and setIconGraphic() reads the
		// new itemType through the -100 default.
		for(int i = 0; i < gItm.Length; i++) {

			gItm[i].setIconGraphic();
		}
	}
}
