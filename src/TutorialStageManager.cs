/*
 * Builds the tutorial course ahead of the player as the player climbs. It computes currentStage as
 * (int)(y + 500) / 200. For every index from LastGeneratedStage up to currentStage - 1, it places
 * a Floor at y = i*200 and a stage prefab 84 units above it. For example, a player at y 300 gives
 * 800 / 200 = 4, so from a start of 1 it builds indexes 1, 2 and 3. While currentStage is 1 to 9,
 * each built piece first moves the prefab one step along Stage, stopping at the last entry.
 */
using UnityEngine;

public class TutorialStageManager : MonoBehaviour {
	public GameObject Floor;
	public GameObject[] Stage;
	
	private GameObject player;
	private float spriteScale;
	private int count;
	private GameObject stage;
	/// <summary>
	/// Starts at 1, so nothing is built until currentStage reaches 2, which needs y of at least
	/// -100.
	/// </summary>
	private int LastGeneratedStage = 1;
	

	// Use this for initialization
	void Start () {
		player = GameObject.Find("Player");
		stage = Stage[0];
	}
	
	// Update is called once per frame
	void Update () {
		// Once the canvas reports game over, nothing more is built.
		if(GameObject.Find ("Canvas").GetComponent<CanvasManager>().GetGameOverJudge()){
			return;
		}

		float y = player.transform.position.y;
		int currentStage = (int)(y + 500)/ 200;
		
		if (currentStage > LastGeneratedStage){
			for (int i = LastGeneratedStage; i < currentStage; ++i){
				Instantiate(Floor,new Vector3(0, i*200, 0),Quaternion.identity);
				
				if (currentStage == 1)
				{
					SetCount ();
				}
				else if (currentStage == 2)
				{
					SetCount ();
				}
				else if (currentStage == 3)
				{
					SetCount ();
				}
				else if (currentStage == 4)
				{
					SetCount ();
				}
				else if (currentStage == 5)
				{
					SetCount ();
				}
				else if (currentStage == 6)
				{
					SetCount ();
				}
				else if (currentStage == 7)
				{
					SetCount ();
				}
				else if (currentStage == 8)
				{
					SetCount ();
				}
				else if (currentStage == 9)
				{
					SetCount ();
				}

				// The stage piece sits 84 units above the floor built just before it.
				Instantiate(stage,new Vector3(0f, i*200+84, 0),Quaternion.identity);
			}
			
			LastGeneratedStage = currentStage;
		}
	}

	void SetCount(){
		// count stops at the last index, so later pieces repeat the last prefab in Stage.
		if (count < Stage.Length - 1)
		{
			count += 1;
		}
		stage = Stage[count];
	}
}
