/*
 * Holds stage-completion and per-stage event flags as static booleans. They start false and, being
 * static, keep their values across scene loads until some code assigns them again.
 */
using UnityEngine;

public class ThisGameFlags {

	public static bool stagex001_isCompleted;
	public static bool stage001_eventBunapi_A;
	public static bool stage002_Event001_A;
	public static bool stage003_Event003_A;	//OPで、BGMを変更するかどうかのフラグ
	public static bool stage004_Event001_A;
	public static bool stage004_Event002_A;
	public static bool stage005_Event001_A;	//再レイの上からジャンプしてくるイベント
	public static bool stage005_Event002_A;
	public static bool stage006_Event003_A;	//禁止エリアイベント
	public static bool stage006_Event005_A;	//怖がりますイベント
	public static bool stage007_Event001A;	//ジャンプ台を壊すイベント
	public static bool stage008_Event001A;	//草むらに隠れていたイベント
	public static bool stage008_Event001B;
	public static bool stage008_Event001C;
	public static bool stage008_Event001D;
	public static bool stage008_Event001E;
	public static bool stage008_Event001F;
	public static bool stage008_Event002A;	//戻り小道イベント
}
