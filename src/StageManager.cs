/*
 * Spawns a floor and a stage prefab every 200 units up as the player rises, and stops while the
 * canvas reports game over. SetCount moves to the next Stage prefab and stays on the last one once
 * reached.
 */
using UnityEngine;

public class StageManager : MonoBehaviour {

	public GameObject Floor;
	public GameObject[] Stage;

	private GameObject player;
	private float spriteScale;
	private int count;
	private GameObject stage;
	private int LastGeneratedStage = 1;

	void Start () {
		player = GameObject.Find("Player");
		stage = Stage[0];

	}
	
	// Update is called once per frame
	void Update () {
		if(GameObject.Find("Canvas").GetComponent<CanvasManager>().GetGameOverJudge()){
			return;
		}
		float y = player.transform.position.y;
		// Example: y = 100 gives 600 / 200 = 3. With LastGeneratedStage at 1, floors go at 200 and
		// 400.
		int currentStage = (int)(y + 500) / 200;

		if(currentStage > LastGeneratedStage){
			for(int i=LastGeneratedStage; i < currentStage; i++){
				Instantiate(Floor, new Vector3(0f, i*200, 0f), Quaternion.identity);

				// The check uses currentStage, not i, so when the new index is odd and below 10
				// the prefab advances once per filled band.
				if(currentStage == 1){
					SetCount();
				}else if(currentStage == 3){
					SetCount();
				}else if(currentStage == 5){
					SetCount();
				}else if(currentStage == 7){
					SetCount();
				}else if(currentStage == 9){
					SetCount();
				}
				Instantiate(stage, new Vector3(0f, i*200+84, 0f), Quaternion.identity);
			}

			LastGeneratedStage = currentStage;
		}

	}

	void SetCount(){
		if(count < Stage.Length-1){
			count++;
		}

		stage = Stage[count];
	}

}
