/*
 * Swaps this Image's sprite between two states: sp[1] when SetLight gets true, sp[0] otherwise.
 */
using UnityEngine;

public class FloorLight : MonoBehaviour {

	//光のオンオフ用のスプライト
	public Sprite[] sp;
	
	//光のオンオフ
	void SetLight(bool judge){
		if(judge){
			this.GetComponent<UnityEngine.UI.Image>().sprite = sp[1];
		}else{
			this.GetComponent<UnityEngine.UI.Image>().sprite = sp[0];
		}
	}
}
