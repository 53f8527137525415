/*
 * A two-step delete button. The first click asks for confirmation in its own label, and the second
 * wipes all PlayerPrefs and reports it. Any later click changes nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class RankingDelete : MonoBehaviour {

	private int count;

	void Start(){
		count = 0;
	}

	// Update is called once per frame
	void Update () {
	
	}

	public void OnClick () {
		count++;
		if (count == 1){
			GetComponent<Text>().text = "本当に消しますか?";
		}else if (count == 2){
			GetComponent<Text>().text = "消しました";
			PlayerPrefs.DeleteAll();
		}
	}
}
