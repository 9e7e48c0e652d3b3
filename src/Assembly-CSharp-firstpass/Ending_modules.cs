using UnityEngine;

public class Ending_modules : MonoBehaviour {
	
	/// <summary>
	/// Stage numbers are grouped in tens: 0–9 give ending 1, 10–19 ending 2, up to 40–49 for ending
	/// 5. Any result outside 1–5 returns an empty string.
	/// </summary>
	public static string getEndingSceneFromStageNum (int _stageNum) {

		string endingSceneName = string.Empty;

		//何面クリアか？

		int stage_num = (_stageNum / 10) + 1;
		
		switch(stage_num){
			
			//Ending面001
			case 1:
				//	ステージ町001	無　呪子の識　「おしまい」
				endingSceneName = "ending_stage001";
			break;
			
			//Ending面002
			case 2:
				//	ステージ町002	栗ご飯QUEST　「おしまい」
				endingSceneName = "ending_stage002";
			break;
			
			//Ending面003
			case 3:
				//	ステージ町003　　無　犬（素敵な王子様）なので　「おしまい」
				endingSceneName = "ending_stage003";
			break;
			
			//Ending面004
			case 4:
				//	ステージ町004　　無　トレジャートレジャー「おしまい」
				endingSceneName = "ending_stage004";
			break;
			
			//Ending面005
			case 5:
				//	ステージ町005　　無　流れ星と願い事「おしまい」
				endingSceneName = "ending_stage005";
			break;
			
		}

		return endingSceneName;

	}
	
}
