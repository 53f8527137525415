/*
 * Resumes time after a close sound, then asks MyCanvas to hide the object named name and show the
 * one named name2.
 */
using UnityEngine;

public class Return : MonoBehaviour {

	public string name = "Modal";
	public string name2 = "Stop";

	public void OnClick(){
		SoundManager.Instance.PlaySE((int)SE.TUTORIAL_CLOSE);
		Time.timeScale = 1f;
		MyCanvas.SetActive(name,false);
		MyCanvas.SetActive(name2,true);
	}
}
