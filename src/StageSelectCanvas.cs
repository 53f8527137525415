/*
 * Drives the stage select screen. Start plays music, shows a pending costume popup once, and loads
 * the saved costume into the bunny image. Update makes the bunny blink at random intervals.
 * TapObject plays a voice and toggles an alternate sprite for the default costume. SetStageDetail
 * fills the detail panel from saved scores and costume records.
 */
using UnityEngine;

public class StageSelectCanvas : MonoBehaviour {

	public Sprite[] starSprites;
	public GameObject star;

	public GameObject stageDetail;
	public GameObject stageNum;
	public GameObject highScore;

	public GameObject costumeOpenPopUp;
	public GameObject Bunny;
	public Sprite[] bunnySprites;
	public Sprite[] bunnySprites2;
	public GameObject[] costumeSprites;

	/// <summary>
	/// Index into both bunny sprite arrays; 7 selects the alternate look used when CostumeJudge is
	/// 1.
	/// </summary>
	private int costumeInt;

	private float timer;
	/// <summary>
	/// Holds the seconds to wait (3, 4 or 5) while judge is false, and a blink pattern (0 or 1)
	/// while it is true.
	/// </summary>
	private int random;
	private bool judge;
	private float secondTimer;

	private int costumeJudge;

	void Start () {
		FlurryManager.logEvent("StageSelect");
		SoundManager.Instance.StopLoopSE();
		SoundManager.Instance.PlayBGM((int)BGM.START);

		if(!PlayerPrefs.HasKey("CostumeOpenFlag")){
			PlayerPrefs.SetInt("CostumeOpenFlag", 0);
			ScoreRanking.Instance.Initialize("ClearCompleted", "1,0,0,0,0,0,0");
		}
		// The flag is reset right after the popup is shown, so the popup appears once each time
		// the flag is set.
		if(PlayerPrefs.GetInt("CostumeOpenFlag") == 1){
			costumeOpenPopUp.SetActive(true);
			costumeOpenPopUp.transform.FindChild("Popup").gameObject.SendMessage("SetMove");
			PlayerPrefs.SetInt("CostumeOpenFlag", 0);
		}

		if(PlayerPrefs.HasKey("PlayerCostume")){
			costumeInt = PlayerPrefs.GetInt("PlayerCostume");
			GameObject.Find ("GlobalManager").SendMessage("SetCharacter", costumeInt);
			Bunny.GetComponent<UnityEngine.UI.Image>().sprite = bunnySprites[costumeInt];
		}else{
			Bunny.GetComponent<UnityEngine.UI.Image>().color = Color.white;
			PlayerPrefs.SetInt("PlayerCostume", 0);
			costumeInt = PlayerPrefs.GetInt("PlayerCostume");
			GameObject.Find("GlobalManager").SendMessage("SetCharacter", costumeInt);
		}

		costumeJudge = 0;
		if(PlayerPrefs.HasKey("CostumeJudge")){
			costumeJudge = PlayerPrefs.GetInt("CostumeJudge");
			// Only the default costume switches to sprite 7; other costumes ignore CostumeJudge.
			if(costumeInt == 0 && costumeJudge == 1){
				costumeInt = 7;
				Bunny.GetComponent<UnityEngine.UI.Image>().sprite = bunnySprites[costumeInt];
			}
		}

		timer = 0.0f;
		random = Random.Range(3,6);
		judge = false;
		secondTimer = 0.0f;
	}
	
	// Update is called once per frame
	void Update () {
	
		if(!judge){
			timer += Time.deltaTime;
		}else{
			secondTimer += Time.deltaTime;
			// Pattern 0 shows the second sprite for 0.2 s. Pattern 1 is a double blink: it shows
			// the second sprite, switches back at 0.1 s, shows it again at 0.2 s and ends at 0.3
			// s.
			if(random == 0){
				if(secondTimer >= 0.2f){
					judge = false;
					secondTimer = 0.0f;
					Bunny.GetComponent<UnityEngine.UI.Image>().sprite = bunnySprites[costumeInt];
					random = Random.Range(3,6);
				}
			}else if(random == 1){
				if(secondTimer >= 0.3f){
					judge = false;
					secondTimer = 0.0f;
					Bunny.GetComponent<UnityEngine.UI.Image>().sprite = bunnySprites[costumeInt];
					random = Random.Range(3,6);
				}else if(secondTimer >= 0.2f){
					Bunny.GetComponent<UnityEngine.UI.Image>().sprite = bunnySprites2[costumeInt];
				}else if(secondTimer >= 0.1f){
					Bunny.GetComponent<UnityEngine.UI.Image>().sprite = bunnySprites[costumeInt];
				}
			}
		}

		if(timer >= random && !judge){
			random = Random.Range(0, 2);
			judge = true;
			Bunny.GetComponent<UnityEngine.UI.Image>().sprite = bunnySprites2[costumeInt];
			timer = 0.0f;
		}
	}


	public void TapObject(){
		int i = 4;
		// Picks a voice from 0 to 6 and rejects 0 and 5, so only 1 to 4 and 6 are played.
		do{
			i = Random.Range(0, 7);
		} while(i == 0 || i == 5);
		SoundManager.Instance.PlayVoice(i);
		
		if(PlayerPrefs.GetInt("PlayerCostume") == 0){
			if(PlayerPrefs.HasKey("CostumeJudge")){
				// The toggle acts only when a CostumeJudge key already exists; without one, the
				// tap just plays a voice.
				if(PlayerPrefs.GetInt("CostumeJudge") == 0){
					PlayerPrefs.SetInt("CostumeJudge", 1);
					costumeInt = 7;
					Bunny.GetComponent<UnityEngine.UI.Image>().sprite = bunnySprites[costumeInt];
				}else{
					PlayerPrefs.SetInt("CostumeJudge", 0);
					costumeInt = PlayerPrefs.GetInt("PlayerCostume");
					Bunny.GetComponent<UnityEngine.UI.Image>().sprite = bunnySprites[costumeInt];
				}
			}
		}
	}

	public void SetStageDetail(string name, bool b){
		string num = name.Replace("Stage", string.Empty);
		stageNum.GetComponent<UnityEngine.UI.Text>().text = num;
		highScore.GetComponent<UnityEngine.UI.Text>().text = "Not Cleared";
		float number;
		if(PlayerPrefs.HasKey(name)){
			number = PlayerPrefs.GetFloat(name);
			if(number != 0){
				// The score is rounded to one decimal and multiplied by ten, so 12.34 shows as
				// 123pt.
				highScore.GetComponent<UnityEngine.UI.Text>().text = float.Parse(number.ToString("f1"))*10 + "pt";
			}
		}else{
			number = 0;
		}
		star.GetComponent<UnityEngine.UI.Image>().sprite = starSprites[0];
		// Each threshold overwrites the previous sprite, so the highest one passed wins. Star1
		// needs a strictly greater score; Star2 and Star3 accept equal.
		if(number > GlobalManager.Star1){
			star.GetComponent<UnityEngine.UI.Image>().sprite = starSprites[1];
		}
		if(number >= GlobalManager.Star2){
			star.GetComponent<UnityEngine.UI.Image>().sprite = starSprites[2];
		}
		if(number >= GlobalManager.Star3){
			star.GetComponent<UnityEngine.UI.Image>().sprite = starSprites[3];
		}

		for(int i = 0; i < costumeSprites.Length; i++){
			costumeSprites[i].GetComponent<UnityEngine.UI.Image>().color = new Color(1,1,1,1);
			// Costume icons whose entry in this stage's ClearCostume record is 0 are dimmed to 40%
			// alpha.
			if(ScoreRanking.Instance.GetRanking("ClearCostume"+name)[i] == 0){
				costumeSprites[i].GetComponent<UnityEngine.UI.Image>().color = new Color(1,1,1,0.4f);
			}
		}
		
		stageDetail.SetActive(b);
	}

	public void NotStageDetail(){
		stageDetail.SetActive(false);
	}
}
