/*
 * A two-click button that overwrites saved progress. The first click only changes its label. The
 * second wipes PlayerPrefs and writes a cleared state chosen by num. num 0 gives every stage of
 * areas 1 to 6 and the three EX stages a score of 60 and sets costume flags. num 1 does the same
 * for areas 1 to 6 only, with an earlier last-cleared position.
 */
using UnityEngine;

public class StageOpen : MonoBehaviour {

	public int num;

	private int count;

	// Use this for initialization
	void Start () {
		count = 0;
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void OnClick(){
		// Clicks after the second change nothing, since count only matches 1 or 2.
		count++;
		if(count == 1){
			GetComponent<UnityEngine.UI.Text>().text = "本当に開放しますか?";
		}else if(count == 2){
			GetComponent<UnityEngine.UI.Text>().text = "開放しました";
			if(num == 0){
				PlayerPrefs.DeleteAll();
				PlayerPrefs.SetInt("LastClearedArea", 6);
				PlayerPrefs.SetInt("LastClearedStage", 2);

				for(int i = 0;i < 6;i++){
					for(int j = 0; j < 5; j++){
						string name = "Stage"+(i+1)+"-"+(j+1);
						PlayerPrefs.SetFloat(name, 60.0f);
						ScoreRanking.Instance.Initialize("ClearCostume"+name, "1,1,1,1,1,1,1");
					}
					// Area records use keys ClearCostume0 to ClearCostume5, and num 0 adds
					// ClearCostume6 below.
					ScoreRanking.Instance.Initialize("ClearCostume"+i, "1,1,1,1,1,1,1");
				}
				PlayerPrefs.SetFloat("StageEX-1", 60.0f);
				PlayerPrefs.SetFloat("StageEX-2", 60.0f);
				PlayerPrefs.SetFloat("StageEX-3", 60.0f);
				ScoreRanking.Instance.Initialize("ClearCostumeStageEX-1", "1,1,1,1,1,1,1");
				ScoreRanking.Instance.Initialize("ClearCostumeStageEX-2", "1,1,1,1,1,1,1");
				ScoreRanking.Instance.Initialize("ClearCostumeStageEX-3", "1,1,1,1,1,1,1");
				ScoreRanking.Instance.Initialize("ClearCostume" + 6, "1,1,1,1,1,1,1");
				PlayerPrefs.SetInt("CostumeOpenFlag", 1);
				PlayerPrefs.SetString("ClearCompleted", "1,1,1,1,1,1,1");
				PlayerPrefs.SetInt("CostumeJudge", 1);
			}else if(num == 1){
				PlayerPrefs.DeleteAll();
				PlayerPrefs.SetInt("LastClearedArea", 5);
				PlayerPrefs.SetInt("LastClearedStage", 4);
				
				for(int i = 0;i < 6;i++){
					for(int j = 0; j < 5; j++){
						string name = "Stage"+(i+1)+"-"+(j+1);
						PlayerPrefs.SetFloat(name, 60.0f);
						ScoreRanking.Instance.Initialize("ClearCostume"+name, "1,1,1,1,1,1,1");
					}
					ScoreRanking.Instance.Initialize("ClearCostume"+i, "1,1,1,1,1,1,1");
				}
				PlayerPrefs.SetInt("CostumeOpenFlag", 1);
				PlayerPrefs.SetString("ClearCompleted", "1,1,1,1,1,1,1");
			}

		}
	}
}
