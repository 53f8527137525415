/*
 * Costume card. At start it reads slot num of the ClearCompleted list in ScoreRanking; a costume
 * not yet earned gets the lock sprite at a fixed 271 by 393 size and is flagged as locked. A click
 * plays a sound and asks StyleSceneCanvas to show details for this object's name, passing that
 * flag.
 */
using UnityEngine;

public class ShowCostumeDetail : MonoBehaviour {

	private GameObject canvas;
	private bool judge;
	public int num;
	public Sprite lockSprite;
	// Use this for initialization
	void Start () {
		canvas = GameObject.Find("Canvas");
		judge = false;
		// Slot num must be 0 to 6, the length of the list GetRanking returns.
		if (ScoreRanking.Instance.GetRanking("ClearCompleted")[num] == 1){
			judge = false;
		}else{
			judge = true;
			gameObject.transform.FindChild("CostumeImage").GetComponent<UnityEngine.UI.Image>().sprite = lockSprite;
			gameObject.transform.FindChild("CostumeImage").GetComponent<RectTransform>().sizeDelta = new Vector2(271, 393);
		}

	}

	public void OnClick(){
		if (judge){
			SoundManager.Instance.PlaySE(10);
			canvas.GetComponent<StyleSceneCanvas>().SetCostumeDetail(gameObject.name, judge);
		}else{
			SoundManager.Instance.PlaySE(10);
			canvas.GetComponent<StyleSceneCanvas>().SetCostumeDetail(gameObject.name, judge);
		}
	}
}
