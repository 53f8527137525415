/*
 * Pauses the game on click by zeroing time scale and showing the modal. It pauses the same way on
 * regaining focus after a focus loss, unless the game has finished.
 */
using UnityEngine;

public class Stop : MonoBehaviour {

	private bool judge;
	void Start () {
		judge = false;
	}

	public void OnClick(){
		SoundManager.Instance.PlaySE(10);
		Time.timeScale = 0.0f;
		gameObject.SetActive(false);
		MyCanvas.SetActive("Modal", true);
	}

	void OnApplicationFocus(bool focusStatus) 
	{
		if(focusStatus){
			if(judge){
			judge = !focusStatus;
			if(!GlobalManager.GameFinish){
				Time.timeScale = 0.0f;
				gameObject.SetActive(false);
				MyCanvas.SetActive("Modal", true);
			}
			}
		}else{
			judge = !focusStatus;
		}
	}
}
