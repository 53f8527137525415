/*
 * Plays the close sound, saves the three volumes under the keys SoundManager loads in Awake, and
 * switches back the elements that SoundButton changed.
 */
using UnityEngine;

public class SoundReturn : MonoBehaviour {
	
	public string name = "Modal";
	public string name2 = "SoundModal";
	
	public bool gameScene = true;
	
	public void OnClick(){
		
		SoundManager.Instance.PlaySE((int)SE.TUTORIAL_CLOSE);
		PlayerPrefs.SetFloat("BGM", SoundVolume.BGM);
		PlayerPrefs.SetFloat("SE", SoundVolume.SE);
		PlayerPrefs.SetFloat("Voice", SoundVolume.Voice);
		MyCanvas.SetActive(name2, false);
		if(gameScene){
			MyCanvas.SetActive(name, true);
		}
	}
}
