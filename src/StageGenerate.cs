/*
 * Spawns stage prefabs in 400-unit vertical bands as the player rises, filling each band below the
 * player's current band once. LastGeneratedStage is the first band not yet filled.
 */
using UnityEngine;

public class StageGenerate : MonoBehaviour {

	public GameObject[] stage;
	public GameObject ObstacleLayer;

	private GameObject player;
	private int LastGeneratedStage = 2;

	// Use this for initialization
	void Start () {
		player = GameObject.Find("Player");
		for(int i = 1; i < LastGeneratedStage; i++){
			Instantiate(stage[0], new Vector3(0f, i*400, 0f), Quaternion.identity);
		}

	}
	
	// Update is called once per frame
	void Update () {

		float y = player.transform.position.y;
		// Example: y = 300 gives (int)1300 / 400 = 3, so band 2 gets filled.
		int currentStage = (int)(y + 1000) / 400;

		if(currentStage > LastGeneratedStage){
			for(int i=LastGeneratedStage; i < currentStage; i++){
				int rand = Random.Range(0, stage.Length);
				Instantiate(stage[rand], new Vector3(0f, i*400, 0f), Quaternion.identity);
				// Band i gets i obstacle layers, 5 units apart.
				for(int j=0; j < i; j++){
					Instantiate(ObstacleLayer, new Vector3(0f, 10+j*5+i*400, 0f), Quaternion.identity);
				}
			}

			LastGeneratedStage = currentStage;
		}

	}

}
