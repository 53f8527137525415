/*
 * Works out which stage follows the last one played and loads it on click. Start derives the next
 * area and stage indexes and the scene name Stage{area}-{number}. OnClick copies these into
 * GlobalManager and fades to that scene, unless Start found the move blocked and dimmed the
 * button.
 */
using UnityEngine;

public class Next : MonoBehaviour {
	string nextStageName;
    bool areaJudge;
	int lastStageIndex;
	int lastAreaIndex;
	int lastAreaCount;
	string lastStageName;

	// Use this for initialization
	void Start(){
		areaJudge = false;
		lastStageIndex = GlobalManager.LastStageIndex;

		lastAreaIndex = GlobalManager.LastAreaIndex;
		lastAreaCount = lastAreaIndex;

		string stage;
		string num;

		// Stage index 4 is the area's last; any other index just advances. E.g. area 0, stage 2
		// becomes Stage1-4.
		if (lastStageIndex != 4) {//Extraステージでない
			lastStageIndex += 1;

			if (lastAreaIndex != (int)GlobalManager.Area.AREAEX) {
				stage = (lastAreaIndex + 1).ToString ();
				num = (lastStageIndex + 1).ToString ();
			} else {
				stage = "EX";
				num = (lastStageIndex + 1).ToString();
                //次のエリアに行けない判定
                if (lastStageIndex == 3){
                    areaJudge = true;
                }
			}
		} else {//Extraステージ
			lastAreaIndex += 1;
            
            lastAreaCount = lastAreaIndex;
			lastStageIndex = 0;

			if (lastAreaIndex != (int)GlobalManager.Area.AREAEX) {
				stage = (lastAreaIndex + 1).ToString ();
				num = (lastStageIndex + 1).ToString ();
			} else{
				stage = "EX";
				num = (lastStageIndex + 1).ToString();
                //次のエリアに行けない判定
                for (int i=0;i<7;i++){
					if(ScoreRanking.Instance.GetRanking("ClearCompleted")[i] == 0f) {
						areaJudge = true;
						break;
					}
				}
			}
            //メモリの解放
            Resources.UnloadUnusedAssets ();
		}
        // A blocked move shows the button at half alpha and makes OnClick do nothing.
        if (areaJudge) {
            gameObject.GetComponent<UnityEngine.UI.Image>().color = new Color(1, 1, 1, 0.5f);
        }
		nextStageName = "Stage" + stage + "-" + num;
		lastStageName = nextStageName;
	}

	public void OnClick () {

        //クリック判定（次のステージへ進める場合のみ）
        if (areaJudge){return;}

        GlobalManager.LastStageName = lastStageName;
		GlobalManager.LastAreaCount = lastAreaCount;
		GlobalManager.LastAreaIndex = lastAreaIndex;
		GlobalManager.LastStageIndex = lastStageIndex;

		SoundManager.Instance.PlaySE (10);
		SoundManager.Instance.StopBGM ();
		// Time runs at normal speed again before the scene changes.
		Time.timeScale = 1f;
		if (GlobalManager.isContinue) {
			GlobalManager.isContinue = false;
		}
		FadeManager.Instance.LoadLevel (nextStageName, 0.5f);


    }
}
