/*
 * Shared static state for the game: key flags, message window status, the current battle enemy,
 * the rumia_ object and its components, dash state, drag state for the item icons, stage and scene
 * numbers, and treasure pickup progress. Every field is static, so values outlive scene loads and
 * any script can overwrite them.
 */
using UnityEngine;

public class ThisGameGlobal : MonoBehaviour {

	public static bool isKeyUp;
	public static bool isKeyDown;
	public static bool isKeyLeft;
	public static bool isKeyRight;
	public static bool isKeyJump;
	public static bool isKeySearch;
	public static bool isKeyMenu;

	public static string mOrigTypeWriterEffectMsg = string.Empty;	//バトルは使わない
	public static string mOrigTypeWriterEffectSpeech = string.Empty;
	public static bool isMessageSending = false;
	public static bool isMessageWaiting = false;
	public static bool isSpeechWaiting = false;
	public static int messageWaitTime = 0;
	public static bool muteMessageSE = false;
	//現在表示されている文字数
	public static int messageSize = 0;
	//タイプライター表示速度
	public static int charsPerSecond = 60;

	//状況に応じたスクリプトを実行するため
	public static int messageNumber = 0;

	//汎用メッセージ処理の説明用
	public static bool messageForExplain = false;

	//メッセージウインドウを閉じて入力待ちの状態かどうか
	public static bool isMessageSelection = false;

	//各キーを押した時間を保持
	public static int[] keyWaitTimes = new int[7];

	public static string battleEnemyName = string.Empty;
	
	public static GameObject battleEnemyObject;
	public static Transform battleEnemyTransform;
	public static EnemyStatus battleEnemyStatus;
	public static EnemyUpdate battleEnemyEnemyUpdate;
	public static Animator battleEnemyAnimator;

	public static int enemyId = 0;
	public static int enemyNumberSeq = 0;
	public static string enemyFlagValue;

	public static GameObject rumia_object;
	public static Transform rumia_tf;
	public static Transform rumia_foot;
	public static Transform rumia_head;
	public static Transform rumia_center;
	public static Transform rumia_floor;	//土台Game_20_pointTransform_floor
	public static SpriteRenderer rumia_spr;
	public static Rigidbody2D rumia_rigid2D;
	public static Animator rumia_ani;

	public static float dashTimeCount = 0;		//0から_isDashTimeMaxまでの値（_isDashTimeMaxは適宜調整）
												//dashLoop関数の中で　ダッシュの終了時刻になったら0にリセットする
	//"折角火のアイテムを拾ってもダッシュ状態ならアイテムの入れ替えができない件"対策フラグ
	public static bool cantGetItem = false; //true：アイテムをとって得る効果を得られない状態

	public static bool isDash = false;
	public static bool isMagicFruit = false;
	/// <summary>
	/// GameItems zeroes this on every step an icon is held. A drop completes only above 90, and
	/// values of 10000 or more stop the icon following the pointer and refuse the snap-back.
	/// </summary>
	public static int gridCount = 0;

	//以下、アイテム配置でのマウスの動作用

	/// <summary>
	/// マウスを押しているかどうか
	/// </summary>
	public static bool isMouseSelection = false;

	/// <summary>
	/// 現在選択しているゲームオブジェクト取得
	/// </summary>
	public static GameObject isSelectionObject;

	/// <summary>
	/// 現在選択しているゲームオブジェクトのトランスフォーム取得
	/// </summary>
	public static Transform isSelectionObjectTransform;

	/// <summary>
	/// マウスを押している位置
	/// </summary>
	public static Vector2 tapPoint;

	/// <summary>
	/// マウスの位置にあるコライダー
	/// </summary>
	public static Collider2D collid2d;

	public static int rumiaStageNum = 0;
	/// <summary>
	/// Item pickup and descriptions act only when this is 1; setGameItems does nothing when it is
	/// 0.
	/// </summary>
	public static int rumiaScene = 0;
	public static int rumiaScenePrev;
	public static int isFaled = 0;
	public static int isBestTime_001 = 0;
	public static int isBestTime_002 = 0;
	public static int isBestTime_003 = 0;
	public static int isBestTime_004 = 0;
	public static int isBestTime_005 = 0;
	
	/// <summary>
	/// Five entries, indexed 0–4.
	/// </summary>
	public static bool[] isGetTresureItems = new bool[5];		//かりでマップ5は作らないので4まで
	public static bool isGetTresureItemOnThisMap = false;
	public static bool isGetTresureItemOnThisStage = false;
	public static int isGetTresureItemNum = 0;		//ステージ4-4では、3回宝箱を見つけるとフィールドの床と岩が出現する
}
