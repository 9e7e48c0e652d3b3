/*
 * On start, creates the audio group prefab when no object named BGM exists and plays music,
 * choosing the track by stage number. Each physics step, it publishes the left button state, its
 * world position and the collider under it into ThisGameGlobal.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainUpdate : MonoBehaviour {

	public int forDropItemCount;
	public int updatePeriodicsCount;

	public string musicsFile = string.Empty;

	// Use this for initialization
	void Start () {

		if(Module_ThisGame.getFindGameObjectFromName("BGM") == null) {
			Module_ThisGame.createAudio("Prefabs/AudioGroup");
		}

		Module_ThisGame.audioBGM_Play(musicsFile, 0.3f);

		// Unless masyumaro was chosen, stages 30–49 switch to 08_koubou (except with 07_sanpo),
		// and stages 50 and above switch to doki.
		if(musicsFile != "masyumaro") {

			if(ThisGameGlobal.rumiaStageNum >= 30
				&& ThisGameGlobal.rumiaStageNum < 50
				&& musicsFile != "07_sanpo") {
				Module_ThisGame.audioBGM_Play("08_koubou", 0.3f);
			}
			 if(ThisGameGlobal.rumiaStageNum >= 50) {
				Module_ThisGame.audioBGM_Play("doki", 0.3f);
			}
		}
	}
	
	void FixedUpdate () {

		//アイテムにリアルタイムにアクセスできるよう、生成ステージで出現するオブジェクトは
		//Update関数内ではなく、FixedUpdate関数内
		//tapマウスのタップ位置
		//押しているかどうか
		if(Input.GetMouseButton(0)) {
			ThisGameGlobal.isMouseSelection = true;
		} else {
			ThisGameGlobal.isMouseSelection = false;
		}

		ThisGameGlobal.tapPoint = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		ThisGameGlobal.collid2d = Physics2D.OverlapPoint(ThisGameGlobal.tapPoint);
	}
}
