/*
 * One stage button on the select screen. At start it compares the viewed area and this stage index
 * with saved progress. Cleared stages show a star sprite chosen from their saved time; locked ones
 * swap sibling children and are flagged. A release that was not a drag opens the stage detail and
 * records the choice in GlobalManager, or plays a refusal sound if the stage is locked.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class SelectStage : MonoBehaviour, IBeginDragHandler, IEndDragHandler, IPointerDownHandler, IPointerUpHandler {
	
	public GameObject touch;
	public int stageIndex;
	public int areaIndex;
	string stageName;
	Vector2 beginPos;
	Vector2 endPos;

	private bool moveDrag;
	public Sprite[] starSprites;

	private bool judge;

	void Start () {
		judge = false;
		// Areas before the last cleared one are fully open, so every stage there shows its rating.
		if (GlobalManager.LastAreaCount < PlayerPrefs.GetInt("LastClearedArea")){
			if (PlayerPrefs.HasKey(transform.parent.gameObject.name)){
				// The saved time is keyed by the parent object's name, which EnterStage also uses
				// as the stage name.
				float time = PlayerPrefs.GetFloat(transform.parent.gameObject.name);
				// The checks overwrite in rising order, so the highest threshold met wins.
				// Example: with Star1 to Star3 at 10, 20 and 30, a time of 25 ends on
				// starSprites[1]. A time at or below Star1 keeps the existing sprite.
				if (time > GlobalManager.Star1){
					gameObject.transform.parent.GetChild(2).GetComponent<UnityEngine.UI.Image>().sprite = starSprites[0];
				}
				if (time >= GlobalManager.Star2){
					gameObject.transform.parent.GetChild(2).GetComponent<UnityEngine.UI.Image>().sprite = starSprites[1];
				}
				if (time >= GlobalManager.Star3){
					gameObject.transform.parent.GetChild(2).GetComponent<UnityEngine.UI.Image>().sprite = starSprites[2];
				}
			}
		}else if (GlobalManager.LastAreaCount == PlayerPrefs.GetInt("LastClearedArea")){
			if (stageIndex <= PlayerPrefs.GetInt("LastClearedStage")){
				if (PlayerPrefs.HasKey(transform.parent.gameObject.name)){
					float time = PlayerPrefs.GetFloat(transform.parent.gameObject.name);
					if (time > GlobalManager.Star1){
						gameObject.transform.parent.GetChild(2).GetComponent<UnityEngine.UI.Image>().sprite = starSprites[0];
					}
					if (time >= GlobalManager.Star2){
						gameObject.transform.parent.GetChild(2).GetComponent<UnityEngine.UI.Image>().sprite = starSprites[1];
					}
					if (time >= GlobalManager.Star3){
						gameObject.transform.parent.GetChild(2).GetComponent<UnityEngine.UI.Image>().sprite = starSprites[2];
					}
				}
			}else{
				// Locked look: sibling children 1 and 2 (2 holds the star image) are hidden and
				// child 3 is shown; judge then marks the stage as locked.
				gameObject.transform.parent.GetChild(1).gameObject.SetActive(false);
				gameObject.transform.parent.GetChild(2).gameObject.SetActive(false);
				gameObject.transform.parent.GetChild(3).gameObject.SetActive(true);
				judge = true;
			}
		}else{
			gameObject.transform.parent.GetChild(1).gameObject.SetActive(false);
			gameObject.transform.parent.GetChild(2).gameObject.SetActive(false);
			gameObject.transform.parent.GetChild(3).gameObject.SetActive(true);
			judge = true;
		}
	}

	//StageSelectSceneから選んだレベルを実行する
	public void SelectStageNum () {
		SoundManager.Instance.PlaySE(10);
		EnterStage();
	}

	//StageSelectCanvasのStageDetailを表示させる＋初期化
	void EnterStage() {
		stageName = transform.parent.gameObject.name;
		GlobalManager.LastStageName = stageName;
		GlobalManager.LastStageIndex = stageIndex;
		GlobalManager.LastAreaIndex = areaIndex;
		GameObject.Find("Canvas").GetComponent<StageSelectCanvas>().SetStageDetail(stageName, true);
	}

	public void OnPointerDown(PointerEventData eventData){
		moveDrag = false;
	}

	public void OnPointerUp(PointerEventData eventData) {
		// moveDrag is cleared on press and set by OnBeginDrag, so a release counts as a tap only
		// if no drag began in between.
		if (!moveDrag){
			if (!judge){
				SelectStageNum();
			}else{
				SoundManager.Instance.PlaySE(11);
			}
		}
	}

	public void OnBeginDrag(PointerEventData eventData) {
		beginPos = eventData.position;
		moveDrag = true;

	}
	
	public void OnEndDrag(PointerEventData eventData) {
		endPos = eventData.position;
	}
}
