/*
 * Plays sound 10, then through MyCanvas hides the name element in game scenes and shows the name2
 * element.
 */
using UnityEngine;

public class SoundButton : MonoBehaviour {
	
	public string name = "Modal";
	public string name2 = "SoundModal";
	
	public bool gameScene = true;
	
	public void OnClick(){
		
		SoundManager.Instance.PlaySE(10);
		if(gameScene){
			MyCanvas.SetActive(name, false);
		}
		MyCanvas.SetActive(name2, true);
		
	}
	
}
