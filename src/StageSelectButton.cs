/*
 * Plays a click sound, restores normal time scale, clears the continue flag and fades to stage
 * select.
 */
using UnityEngine;

public class StageSelectButton : MonoBehaviour {

	public void OnClick () {
		SoundManager.Instance.PlaySE(10);
		Time.timeScale = 1.0f;
		if(GlobalManager.isContinue){
			GlobalManager.isContinue = false;
		}
		FadeManager.Instance.LoadLevel("StageSelect",0.5f);
	}
}
