/*
 * Looks up the renderer named "Stage_stageName" and assigns it the title slice for the given stage
 * number.
 */
using UnityEngine;

public class StageNameControl : MonoBehaviour {

	static public void setStageNameControl( int _stageNum ) {

		SpriteRenderer jSr;
		string filename = string.Empty;

		jSr = Module_ThisGame.getSpriteRendererFromName ("Stage_stageName") ;

		// Slices run five apart per stage group: group g, stage i gives slice 5g+i. For example,
		// stage 31 gives slice _16.
		switch (_stageNum) {
		case 0:
			filename = "ステージタイトル220x50_0";
			break;
		case 1:
			filename = "ステージタイトル220x50_1";
			break;
		case 2:
			filename = "ステージタイトル220x50_2";
			break;
		case 10:
			filename = "ステージタイトル220x50_5";
			break;
		case 11:
			filename = "ステージタイトル220x50_6";
			break;
		case 12:
			filename = "ステージタイトル220x50_7";
			break;
		case 20:
			filename = "ステージタイトル220x50_10";
			break;
		case 21:
			filename = "ステージタイトル220x50_11";
			break;
		case 22:
			filename = "ステージタイトル220x50_12";
			break;
		case 30:
			filename = "ステージタイトル220x50_15";
			break;
		case 31:
			filename = "ステージタイトル220x50_16";
			break;
		case 32:
			filename = "ステージタイトル220x50_17";
			break;
		case 40:
			filename = "ステージタイトル220x50_20";
			break;
		case 41:
			filename = "ステージタイトル220x50_21";
			break;
		case 42:
			filename = "ステージタイトル220x50_22";
			break;
		default:
			break;
		}

		// A stage number with no case passes an empty slice name here.
		jSr.sprite = Module_ThisGame.getSpriteFromMultiple ("Sprites/Stage/ステージタイトル220x50", filename);
	}

}
