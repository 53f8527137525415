/*
 * Pooled object that returns to its pool num seconds after play starts, or at once when the run
 * has ended.
 */
using UnityEngine;

public class DestroySecondLater : MonoBehaviour {

    public int num;

    private float startTime;

    private bool judge;

    private GameObject canvas;

	// Use this for initialization
	void OnPoolCreate () {
        judge = false;
        startTime = Time.time;
        canvas = GameObject.Find("Canvas");
    }
	
	// Update is called once per frame
	void Update () {

        //フロアが切り替わったタイミングで消えるように.
        if( !canvas.GetComponent<CanvasManager>().GetGameStartJudge() && canvas.GetComponent<CanvasManager>().GetGameOverJudge())
        {
            // After the start, a true gameOverJudge means the run ended by game over or clear, so
            // the object is sent back to its pool.
            gameObject.SendMessage("SetParentIsManager");
        } else if( !judge && !canvas.GetComponent<CanvasManager>().GetGameStartJudge() && !canvas.GetComponent<CanvasManager>().GetGameOverJudge())
        {
            // The timer starts on the first frame of play, so time before the start doesn't count.
            judge = true;
            startTime = Time.time;
        }

        if (!judge) return;

        if( Time.time - startTime > num)
        {
            // When an InitialBarrier instance expires, Player.BARRIER is set from whether a
            // Barrier clone shares its parent.
            if( gameObject.name == "InitialBarrier(Clone)")
            {
                if( transform.parent.FindChild("Barrier(Clone)"))
                {
                    Player.BARRIER = true;
                } else
                {
                    Player.BARRIER = false;
                }
            }
            gameObject.SendMessage("SetParentIsManager");
        }
	}
}
