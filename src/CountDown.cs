/*
 * Counts whole seconds down from num, set to 1 at Start, using accumulated frame time, then starts
 * the game on the Canvas and deactivates itself.
 */
using UnityEngine;

public class CountDown : MonoBehaviour {

    private GameObject canvas;

    private float timer;
    private int num;

	// Use this for initialization
	void Start () {
        canvas = GameObject.Find("Canvas");
        num = 1;
	}
	
	// Update is called once per frame
	void Update () {

        //1以上の数はここでタイマー発動.
        if( num > 0)
        {
            timer += Time.deltaTime;

            if( timer >= 1)
            {
                num --;
                timer = 0f;
            }

        }
        else if( num == 0)
        {
            // False is the only value CanvasManager.SetGameStart acts on: it shows the start
            // banner and schedules the real start.
            canvas.SendMessage("SetGameStart", false);
            gameObject.SetActive(false);
        }
	}
}
