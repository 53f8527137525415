using UnityEngine;

public class GameOver : MonoBehaviour {
	
	
	float timer;
	bool judge;
	// Use this for initialization
	void Start () {
		judge = false;
		timer = 0;
	}
	
	// Update is called once per frame
	void Update () {
		timer += Time.deltaTime;
		// Toggles every 0.5 s, so the image blinks once per second; resetting to 0 drops the frame
		// overshoot.
		if(timer >= 0.5f){
			timer = 0;
			judge = !judge;
			if(!judge){
				gameObject.GetComponent<UnityEngine.UI.Image>().color = new Color(1f,1f,1f,1f);
			}else{
				gameObject.GetComponent<UnityEngine.UI.Image>().color = new Color(1f,1f,1f,0f);
			}
		}
	}
}
