/*
 * Slides up to five stage panels on and off screen with iTween, each with a fixed offset by index
 * and a 0.01 s stagger. MoveIn and MoveOut build a fresh option table per panel and name
 * completion handlers on this object. SetPos applies the reverse of MoveIn's offsets at once, then
 * tells the touch object to SetHash2. When the last-finishing panel completes MoveIn (index 2 on
 * an object named AreaEX, index 4 otherwise), the touch object is told movement has ended.
 */
using UnityEngine;
using System.Collections;

public class StageMove : MonoBehaviour {

	public GameObject[] stages;
	public GameObject touch;

	Hashtable table;

	void Start () {
		table = new Hashtable();
	}

	/// <summary>
	/// On Callback
	/// </summary>
	void SetPos(){
		// Only indices 0 to 4 are moved, and any further entries stay where they are.
		for(int i = 0; i < stages.Length; i++){
			Vector3 pos = stages[i].transform.position;


			if(i == 0){
				stages[i].transform.position = new Vector3(pos.x + 1000, pos.y + 200, 0);
			}else if(i == 1){
				stages[i].transform.position = new Vector3(pos.x - 1000, pos.y + 100, 0);
			}else if(i == 2){
				stages[i].transform.position = new Vector3(pos.x + 1000, pos.y, 0);
			}else if(i == 3){
				stages[i].transform.position = new Vector3(pos.x - 1000, pos.y - 100, 0);
			}else if(i == 4){
				stages[i].transform.position = new Vector3(pos.x + 1000, pos.y - 200, 0);
			}
		}

		touch.SendMessage("SetHash2");
	}

	void MoveIn(){
		for(int i = 0; i < stages.Length; i++){
			Vector3 pos = stages[i].transform.position;
			// Each panel needs a new table because Hashtable.Add throws on a duplicate key.
			table = new Hashtable();

			table.Add("delay", i * 0.01f);
			table.Add("time", 0.1f);

			if(i == 0){
				table.Add("position", new Vector3(pos.x - 1000, pos.y - 200, 0));
			}else if(i == 1){
				table.Add("position", new Vector3(pos.x + 1000, pos.y - 100, 0));
			}else if(i == 2){
				table.Add("position", new Vector3(pos.x - 1000, pos.y, 0));
			}else if(i == 3){
				table.Add("position", new Vector3(pos.x + 1000, pos.y + 100, 0));
			}else if(i == 4){
				table.Add("position", new Vector3(pos.x - 1000, pos.y + 200, 0));
			}

			table.Add("oncomplete", "OnCompleteCallback");
			table.Add("oncompletetarget", this.gameObject);
			// The panel index comes back to OnCompleteCallback so it can tell which tween ended.
			table.Add("oncompleteparams", i);

			iTween.MoveTo(stages[i], table);
		}
	}

	/// <summary>
	/// On Move
	/// </summary>
	void MoveOut(){
		for(int i = 0; i < stages.Length; i++){
			Vector3 pos = stages[i].transform.position;
			table = new Hashtable();
			
			table.Add("delay", i * 0.01f);
			table.Add("time", 0.1f);

			if(i == 0){
				table.Add("position", new Vector3(pos.x + 200, pos.y + 200, 0));
			}else if(i == 1){
				table.Add("position", new Vector3(pos.x - 200, pos.y + 100, 0));
			}else if(i == 2){
				table.Add("position", new Vector3(pos.x + 200, pos.y, 0));
			}else if(i == 3){
				table.Add("position", new Vector3(pos.x - 200, pos.y - 100, 0));
			}else if(i == 4){
				table.Add("position", new Vector3(pos.x + 200, pos.y - 200, 0));
			}
			
			table.Add("oncomplete", "OnCompleteCallback2");
			table.Add("oncompletetarget", this.gameObject);
			table.Add("oncompleteparams", i);
			
			iTween.MoveTo(stages[i], table);
		}
	}

	void OnCompleteCallback(int i){
		if(this.gameObject.name == "AreaEX"){
			if(i == 2){
				touch.SendMessage("SetMoveJudge", false);
			}
		}else{
			if(i == 4){
				touch.SendMessage("SetMoveJudge", false);
			}
		}
	}

	void OnCompleteCallback2(int i){
		if(this.gameObject.name == "AreaEX"){
			if(i == 2){
			}
		}else{
			if(i == 4){
			}
		}
	}


}
