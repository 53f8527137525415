/*
 * Turns presses on this UI object into drawn lines. A press creates a line from the lineRenderer
 * prefab and sends it the start position, and a release sends the end position to the newest line.
 * The GlobalManager parameter "num" sets how many lines can exist. With 1, each press deletes the
 * previous line. With 2, the newer line becomes the second one and the older second line is
 * deleted. Both handlers do nothing after game over or while Player.SPEED_UP is set.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class TouchManager : MonoBehaviour,IPointerDownHandler,IPointerUpHandler {
    public GameObject lineRenderer;
    private GameObject CurrentLine;
	private GameObject CurrentLine2;
	private GameObject canvas;

	// Use this for initialization
	void Start () {
		canvas = GameObject.Find ("Canvas");
	}
		
	
	public void OnPointerDown(PointerEventData pointerEventData){
		if (canvas.GetComponent<CanvasManager>().GetGameOverJudge()){
			return;
		}
		if (Player.SPEED_UP)
		{
			return;
		}

		if ((int)GlobalManager.GetParameter()["num"] == 1){
			if(CurrentLine){
				CurrentLine.SendMessage ("DeleteLineRenderer");
			}

			// LineRenderer.prefabから新しいゲームオブジェクトを作成する
			CurrentLine = Instantiate (lineRenderer, transform.position, Quaternion.identity) as GameObject;
			// 開始位置を設定する
			CurrentLine.SendMessage ("SetStartPos",pointerEventData.position);

		}else if ((int)GlobalManager.GetParameter()["num"]== 2){
		    // When both slots are full, the oldest line is deleted, the current line moves to the
		    // second slot, and a new line takes its place.
		    if(CurrentLine && CurrentLine2){
			    CurrentLine2.SendMessage ("DeleteLineRenderer");
				CurrentLine2 = CurrentLine;
			    CurrentLine = Instantiate (lineRenderer, transform.position, Quaternion.identity) as GameObject;

			}else if(CurrentLine && !CurrentLine2){
				CurrentLine2 = CurrentLine;
			    CurrentLine = Instantiate (lineRenderer, transform.position, Quaternion.identity) as GameObject;
			}else if(!CurrentLine && CurrentLine2){
				CurrentLine = Instantiate (lineRenderer, transform.position, Quaternion.identity) as GameObject;
			}else{
			    CurrentLine = Instantiate (lineRenderer, transform.position, Quaternion.identity) as GameObject;
			}
			CurrentLine.SendMessage ("SetStartPos",pointerEventData.position);
		}
	
    }

    public void OnPointerUp(PointerEventData pointerEventData){
		if (canvas.GetComponent<CanvasManager>().GetGameOverJudge()){
			return;
		}
		if (Player.SPEED_UP)
		{
			return;
		}

		// While Line.DrawEnd is false, a release only sets it to true and sends no end position.
		if (!Line.DrawEnd)
		{
			Line.DrawEnd = true;
			return;
		}
        if(CurrentLine){
			CurrentLine.SendMessage ("SetEndPos",pointerEventData.position);
        }  
    }
}
