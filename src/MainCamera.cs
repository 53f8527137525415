/*
 * Moves the camera up in bands of 160 units as the player climbs, easing toward each band in
 * FixedUpdate.
 */
using UnityEngine;

public class MainCamera : MonoBehaviour {

	public GameObject player;
	public GameObject initialLine;
	
	Transform playerTrans;
	Vector3 playerCamPos;
	GameObject startingLine;
	public float smoothing = 20f;
	// Use this for initialization
	void Start () {
		playerTrans = player.GetComponent<Transform> ();
		if (GlobalManager.GetParameter () ["gameOver"] == 2) {
			startingLine = Instantiate (initialLine) as GameObject;
		}
	}
	
	void FixedUpdate () {

		if (playerTrans == null) { return; }
		// The target updates only while the player is at most 80 below it.
		if (playerCamPos.y - 80 <= playerTrans.position.y) {
			playerCamPos = playerTrans.position;
			playerCamPos.z = -10f;
			if(playerTrans.position.y < 80) {
				playerCamPos.y = 0;
			}else{
				// The player's y maps to a band: below 80 gives 0, [80,240) gives 160 and
				// [240,400) gives 320. E.g. y 250 gives (int)170/160 + 1 = 2, so 320.
				int n = (int)(playerTrans.position.y-80)/160 + 1;
				playerCamPos.y = 160 * n;
				if(startingLine){
					startingLine.SendMessage("SetLine", transform.position.y-70f);
				}
			}
			playerCamPos.x = transform.position.x;
            // Vector3.Lerp(開始座標, 終了座標, 割合(%))
            transform.position = Vector3.Lerp(transform.position, playerCamPos, smoothing * Time.deltaTime);
        }
    }

	void Update () {

	}
}
