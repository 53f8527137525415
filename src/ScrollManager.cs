/*
 * Runs the area-select screen. It shows one stage panel at a time, lights the matching tower floor
 * and moves a marker to it. A move slides the current panel off vertically; OnCompleteCallback
 * then switches count to the value last passed to SetNextCount and swaps the panel, background and
 * lights. The new panel is parked off to one side, and SetHash2 later slides it to the resting x.
 * moveJudge and showDetail block new moves, and the chosen area is saved in
 * GlobalManager.LastAreaCount.
 */
using UnityEngine;
using System.Collections;

public class ScrollManager : MonoBehaviour {

	public GameObject[] stages;
	public GameObject moveArea;
	public GameObject currentFloor;	//今地面にいるオブジェクト取得用(プレイヤーとは切り離す為に別の者)
	public GameObject[] floors;	//プレイヤーが移動する登場人物
	public GameObject tower;

	public GameObject backGround;
	public Sprite[] backGrounds;

	public GameObject left;
	public GameObject right;

	Vector2 beginPos;
	Vector2 endPos;

	int count = 0;
	int nextCount = 0;
	Vector3 iniPos;
	Vector3 movePos;	//右側初期地点
	bool moveLeft;
	bool moveJudge;
	string stageName;
	Hashtable table;
	Hashtable table2;
	Hashtable table3;
	int stageLength;

	bool showDetail;

	// Use this for initialization
	void Start () {
		// Restores the last viewed area; floors, stages and backGrounds all need an entry at that
		// index.
		count = GlobalManager.LastAreaCount;
		nextCount = count;
		currentFloor.GetComponent<RectTransform>().position = floors[count].GetComponent<RectTransform>().position;
		// Stage 0's position is where panels rest; moveArea's position gives the off-screen offset
		// used for slides.
		iniPos = stages[0].GetComponent<RectTransform>().position;
		movePos = moveArea.GetComponent<RectTransform>().position;
		moveLeft = false;

		stages[count].SetActive(true);
		tower.SendMessage("SetLightUp", count);

		moveJudge = false;

		table = new Hashtable();
		table2 = new Hashtable();
		table3 = new Hashtable();

		SetBackGround();

		// The last panel is reachable only after the extra area is cleared. With 5 stages,
		// stageLength is 4 once it is cleared and 3 otherwise, and count may go up to stageLength.
		if (PlayerPrefs.GetInt("LastClearedArea") == (int)GlobalManager.Area.AREAEX){
			stageLength = stages.Length - 1;
		}else{
			stageLength = stages.Length - 2;
		}

		showDetail = false;

		ValidateArrow();

	}
	
	//次に行くステージを表示する
	void OnCompleteCallback () {
		// The old panel is hidden before SetFloor changes count, so the panel shown next is the
		// one at the new index.
		stages[count].SetActive(false);

		SetFloor();

		stages[count].SetActive(true);
		SetBackGround();

		stages[count].SendMessage("SetPos");
		// The new panel waits on the side it enters from: -movePos.x when moving left, movePos.x
		// otherwise, both at the resting height.
		if (moveLeft){
			stages[count].GetComponent<RectTransform>().position = new Vector3(-movePos.x, iniPos.y, 0f);
		}else{
			stages[count].GetComponent<RectTransform>().position = new Vector3(movePos.x, iniPos.y, 0f);
		}

		GlobalManager.LastAreaCount = count;
	}

	void OnCompleteCallback2 () {
		stages[count].SendMessage("MoveIn");
	}
	
	/// <summary>
	/// Locks input, then tweens the current panel's y to 1.2 times moveArea's y (negated when
	/// moving left) over 0.2 s, calling OnCompleteCallback on this object when done.
	/// </summary>
	void SetHash () {
		SoundManager.Instance.PlaySE((int)SE.TUTORIAL_ARROW);
		moveJudge = true;
		table.Clear();
		table.Add("time", 0.2f);
		if (moveLeft){
			table.Add("y", -movePos.y*1.2f);
		}else{
			table.Add("y", movePos.y*1.2f);
		}
		table.Add("oncomplete", "OnCompleteCallback");
		table.Add("oncompletetarget", gameObject);
		iTween.MoveTo(stages[count], table);
	}

	void SetHash2 () {
		table2.Clear();
		table2.Add("time", 0.2f);
		table2.Add("x", iniPos.x);
		table2.Add("oncomplete", "OnCompleteCallback2");
		table2.Add("oncompletetarget", gameObject);
		iTween.MoveTo(stages[count], table2);
	}

	//左か右に移動するとき
	void SetMoveLeft(bool judge){
		if (moveJudge == true || showDetail == true){
			return;
		}
		//左に進む
		if (judge == true){
			if(count < stageLength){
				moveLeft = judge;
				SetHash();
			}
		//右に進む
		}else{
			if(count > 0){
				moveLeft = judge;
				SetHash();
			}
		}
	}

	void SetNextCount(int nextCount){
		this.nextCount = nextCount;
	}

	public int GetCount(){
		return count;
	}

	/// <summary>
	/// The lights move from the old index to the new one, the floor marker glides over 0.5 s, and
	/// the arrows are checked again.
	/// </summary>
	void SetFloor(){
		tower.SendMessage("SetLightDown", count);
		count = nextCount;
		tower.SendMessage("SetLightUp", count);

		table3.Clear();
		table3.Add("time", 0.5f);
		table3.Add("position", floors[count].transform.position);
		iTween.MoveTo (currentFloor, table3);
		ValidateArrow();
	}

	/// <summary>
	/// left is hidden at the top index and right at index 0, matching the limits in SetMoveLeft.
	/// </summary>
	void ValidateArrow(){
		if (count >= stageLength){
			left.SetActive(false);
		}else{
			left.SetActive(true);
		}
		if (count <= 0){
			right.SetActive(false);
		}else{
			right.SetActive(true);
		}
	}

	/// <summary>
	/// SetHash sets moveJudge to true; this message is the only code here that clears it.
	/// </summary>
	void SetMoveJudge(bool judge){
		moveJudge = judge;
	}

	void SetBackGround(){
		backGround.GetComponent<SpriteRenderer>().sprite = backGrounds[count];
	}

	void SetShowDetail(bool judge){
		showDetail = judge;
	}
}
