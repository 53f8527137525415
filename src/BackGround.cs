/*
 * Drives the background Animator from game state each frame. It sets a countdown flag while the
 * stage timer is in its last ten units and a fever flag while Player.SPEED_UP is on. Start picks
 * the countdown parameter for this area and finds the Timer under the Canvas.
 */
using UnityEngine;

public class BackGround : MonoBehaviour {

    GameObject canvas;
    GameObject timer;
    Animator animator;
    string countDownStr;

	// Use this for initialization
    void Start()
    {
        canvas = GameObject.Find("Canvas");
        timer = canvas.transform.FindChild("Timer").gameObject;
        animator = GetComponent<Animator>();

        // Area counts 0 to 6 map to SetCountDown1 to SetCountDown7, e.g. 3 gives SetCountDown4;
        // any other count falls back to SetCountDown1.
        switch (GlobalManager.LastAreaCount)
        {
            case 0:
                countDownStr = "SetCountDown1";
                break;

            case 1:
                countDownStr = "SetCountDown2";
                break;

            case 2:
                countDownStr = "SetCountDown3";
                break;

            case 3:
                countDownStr = "SetCountDown4";
                break;

            case 4:
                countDownStr = "SetCountDown5";
                break;

            case 5:
                countDownStr = "SetCountDown6";
                break;

            case 6:
                countDownStr = "SetCountDown7";
                break;

            default:
                countDownStr = "SetCountDown1";
                break;

        }
	}

	// Update is called once per frame
    void Update()
    {
        //残り時間表示
        if (!GlobalManager.CheckClear && Timer.checkAlert)
        {
            // A remaining value of 0 or above 10 clears the flag, and any other value, such as 7,
            // sets it. When the stage is cleared or the alert is off, the flag is always cleared.
            if (timer.GetComponent<Timer>().GetNum() == 0 ||
                timer.GetComponent<Timer>().GetNum() > 10)
            {
                animator.SetBool(countDownStr, false);
            }
            else if (timer.GetComponent<Timer>().GetNum() <= 10)
            {
                animator.SetBool(countDownStr, true);
            }
        }
        else
        {
            animator.SetBool(countDownStr, false);
        }

        //スピードアップ
        if (Player.SPEED_UP)
        {
            animator.SetBool("SetFever", true);
        }
        else
        {
            animator.SetBool("SetFever", false);
        }

    }
}
