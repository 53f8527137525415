/*
 * Counts down the time limit and draws it with three digit images for ones, tens and tenths. A new
 * game starts at 100; on continue it starts at GlobalManager.CurrentTime, raised to at least 30.
 * Each frame, unless the canvas's start judge is true or the timer has stopped, it subtracts the
 * frame time, rounds to one decimal, stores the result in GlobalManager.CurrentTime and redraws.
 * The timer stops when the canvas reports game over, or when the rounded value drops below 0.01,
 * in which case it sends SetGameOver. The looping alert sound plays while 0 < time <= 10 and
 * checkAlert is set.
 */
using UnityEngine;
using UnityEngine.UI;

public class Timer : MonoBehaviour {

	private float initialTime;
	public static bool checkAlert;

	private float num;
	private float sendNum;
	private GameObject canvas;
	private Animator[] animators;
	private bool judge;
	private Vector3 initialScale;
	public GameObject[] nums;
	public Sprite[] numSprites;

	// Use this for initialization
	void Start () {
		initialTime = 100f;
		judge = false;

		if (GlobalManager.isContinue){
			num = GlobalManager.CurrentTime;

            if (num < 30)
            {
                num = 30;
            }

			// Digits use the same arithmetic as SetTime: 37.4 shows ones 7, tens 3, and tenths
			// from 374 % 100 % 10 = 4.
			float ones = num % 10;
			nums[0].GetComponent<Image>().sprite = numSprites[(int)ones];

			float tens = num / 10;
			if (num >= 10){
				nums[1].SetActive(true);
				// Tens is capped at 9, so a value of 100 would show 9 tens rather than needing a
				// fourth digit.
				if ((int)tens > 9){
					tens = 9;
				}
				nums[1].GetComponent<Image>().sprite = numSprites[(int)tens];
			}else{
				nums[1].SetActive(false);
			}

			float tenths; 
			float timeInTenths = float.Parse(num.ToString("f1")) * 10;
			tenths = (timeInTenths % 100) % 10;
			nums[2].GetComponent<Image>().sprite = numSprites[(int)tenths];
		}else{
			// A new game shows 9, 9, 9 instead of drawing digits from 100.
			num = initialTime;
			nums[0].GetComponent<Image>().sprite = numSprites[9];
			nums[1].GetComponent<Image>().sprite = numSprites[9];
			nums[2].GetComponent<Image>().sprite = numSprites[9];
		}

		canvas = GameObject.Find("Canvas");
        //アラートのチェックを可能にする
        checkAlert = true;
	}
	
	// Update is called once per frame
	void Update () {
		// judge latches once the timer has stopped, and nothing ever resets it.
		if (judge){
			return;
		}

		if (canvas.GetComponent<CanvasManager>().GetGameStartJudge()){
			return;
		}
		
		// Time only counts down while it is positive, but the checks below run every frame.
		if (num > 0)
		{
			num -= Time.deltaTime;
			sendNum = float.Parse(num.ToString("f1"));
			GlobalManager.CurrentTime = sendNum;

			// 結果を表示
			SetTime(sendNum);
		}

		if (canvas.GetComponent<CanvasManager>().GetGameOverJudge()){
			judge = true;
			sendNum = float.Parse(num.ToString("f1"));
			GlobalManager.CurrentTime = sendNum;
			// 結果を表示
			SetTime(sendNum);
		}else if ( sendNum < 0.01f ){
			judge = true;
			GlobalManager.CurrentTime = 0;
			SetTime(0);
			canvas.SendMessage("SetGameOver", true);
		}
	}

	private void SetTime(float num){
		// Every other case stops the loop, so the alert ends as soon as the time leaves the 0 to
		// 10 range or checkAlert is cleared.
		if (num <= 10 && num !=0 && checkAlert == true){
			SoundManager.Instance.PlayLoopSE(0);
		}else {
			SoundManager.Instance.StopLoopSE();
		}

		float ones = num % 10;
		nums[0].GetComponent<Image>().sprite = numSprites[(int)ones];

		float tens = num / 10;
		if (num >= 10){
			nums[1].SetActive(true);
			if ((int)tens > 9){
				tens = 9;
			}
			nums[1].GetComponent<Image>().sprite = numSprites[(int)tens];
		}else{
			nums[1].SetActive(false);
		}

		float tenths; 
		float timeInTenths = num * 10;
		tenths = (timeInTenths % 100) % 10;
		
		nums[2].GetComponent<Image>().sprite = numSprites[(int)tenths];
	}

    // タイマーのマイナス
    private void DeductTimerTime(int deductVal)
    {
        // A negative deductVal adds time. Results below 0 become 0, and results above 100 are
        // capped and drawn as 9, 9, 9.
        num -= deductVal;
        // A deduction past zero leaves no time, so the next Update times out.
        if (num < 0f)
        {
            num = 0f;
            sendNum = 0f;
        }
        // 最大値の判定
        if (num > 100f)
        {
            // 最大値を設定
            num = 100f;
            nums[0].GetComponent<Image>().sprite = numSprites[9];
			nums[1].GetComponent<Image>().sprite = numSprites[9];
			nums[2].GetComponent<Image>().sprite = numSprites[9];
        }
        else {
			SetTime(num);
		}
    }

	/// <summary>
	/// Returns the unrounded remaining time.
	/// </summary>
	public float GetNum(){
		return num;
	}
}
