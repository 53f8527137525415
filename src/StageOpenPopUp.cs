/*
 * Animates an unlock popup. SetAreaOpen or SetStageOpen fill its labels and call SetMove, which
 * jumps the popup 1000 units right and, after one second, tweens it back along a path with an
 * overshoot. Once it arrives, moveJudge lets a single click slide it 1000 units left and then
 * deactivate it.
 */
using UnityEngine;
using System.Collections;

public class StageOpenPopUp : MonoBehaviour {

	public GameObject button;
	public GameObject stageTitle;
	public GameObject stageNum;
	public GameObject areaTitle;
	public GameObject text;

	Hashtable table;
	private Vector3 currentPosition;
	private bool moveJudge;
	private bool touchJudge;

	// Use this for initialization
	void Start () {
		moveJudge = false;
		touchJudge = false;
		text.GetComponent<UnityEngine.UI.Text>().text = Localization.LocalizeLanguage.Get("Stage:TextStageOpen");

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void OnClick(){
		// Clicks are ignored until the entry tween finishes, and touchJudge blocks repeats while
		// the exit runs.
		if(!moveJudge){
			return;
		}

		if(touchJudge){
			return;
		}
		button.SetActive(true);
		touchJudge = true;
		SoundManager.Instance.PlaySE(10);
		// Uses the currentPosition saved in SetMove, so the exit starts from where the popup
		// rested.
		table = new Hashtable();
		
		Vector3[] pos = new Vector3[2];
		pos[0] = new Vector3(currentPosition.x + 50, currentPosition.y, currentPosition.z);
		pos[1] = new Vector3(currentPosition.x - 1000, currentPosition.y, currentPosition.z);
		
		table.Add("path", pos);	
		table.Add("time",1.0f);
		table.Add("oncomplete", "OnCompleteCallback2");
		table.Add("oncompletetarget", this.gameObject);
		table.Add("easetype",iTween.EaseType.easeOutCirc);
		iTween.MoveTo(this.gameObject, table);

	}

	public void SetAreaOpen(string title, string num){
		SetMove();
		areaTitle.SetActive(true);
		areaTitle.GetComponent<UnityEngine.UI.Text>().text = title + num;
	}

	public void SetStageOpen(string title, string num, string num2){
		SetMove();
		stageTitle.SetActive(true);
		stageTitle.GetComponent<UnityEngine.UI.Text>().text = title;
		stageNum.SetActive(true);
		stageNum.GetComponent<UnityEngine.UI.Text>().text = num + "-" + num2;
	}

	void SetMove(){
		button.SetActive(false);
		currentPosition = this.transform.position;
		table = new Hashtable();

		Vector3[] pos = new Vector3[2];
		pos[0] = new Vector3(currentPosition.x - 50, currentPosition.y, currentPosition.z);
		pos[1] = currentPosition;

		table.Add("path", pos);	
		table.Add("time",1.0f);
		table.Add("oncomplete", "OnCompleteCallback");
		table.Add("oncompletetarget", this.gameObject);
		table.Add("easetype",iTween.EaseType.easeOutCirc);

		// The table holds absolute targets built from currentPosition, so moving the object here
		// does not change where it lands.
		this.transform.position = new Vector3(currentPosition.x + 1000, currentPosition.y, currentPosition.z);
		// The one-second Invoke keeps the popup off-screen before SetHash starts the tween.
		Invoke("SetHash", 1.0f);
	}

	void SetHash(){
		iTween.MoveTo(this.gameObject, table);
	}

	void OnCompleteCallback(){
		moveJudge = true;
	}

	void OnCompleteCallback2(){
		moveJudge = false;
		this.gameObject.SetActive(false);
	}
}
