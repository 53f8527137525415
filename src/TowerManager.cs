/*
 * Passes floor moves to the ScrollManager on the touch object and switches floor lights. Move
 * compares the target floor c with the scroll manager's current count: a higher c moves left, a
 * lower c moves right, and an equal c sends nothing. The light methods send SetLight to floors[c].
 */
using UnityEngine;
using UnityEngine.UI;

public class TowerManager : MonoBehaviour {
	public GameObject touch;
	public GameObject[] floors;
	private int count;
	

	// Use this for initialization
	void Start () {
		count = GlobalManager.LastAreaCount;
	}
	

	// Update is called once per frame
	void Update () {
		
	}

	void Move(int c){
		count = touch.GetComponent<ScrollManager>().GetCount();

		if (c > count){
			touch.SendMessage("SetNextCount",c);
			touch.SendMessage("SetMoveLeft",true);
		}else if (c < count){
			touch.SendMessage("SetNextCount",c);
			touch.SendMessage("SetMoveLeft",false);
		}
		
		count = c;
	}

	void SetLightUp(int c){
		floors[c].SendMessage("SetLight",true);
	}
	
	void SetLightDown(int c){
		floors[c].SendMessage("SetLight",false);
	}
}
