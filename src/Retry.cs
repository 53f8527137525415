/*
 * Reloads the last played stage after a click sound. It stops the music, resets the time scale to
 * 1 and clears the continue flag first.
 */
using UnityEngine;
using UnityEngine.UI;

public class Retry : MonoBehaviour {

	public void OnClick () {
		SoundManager.Instance.PlaySE(10);
		SoundManager.Instance.StopBGM();
		Time.timeScale = 1f;
		if (GlobalManager.isContinue){
			GlobalManager.isContinue = false;
		}
		Application.LoadLevel(GlobalManager.LastStageName);
	}
}
