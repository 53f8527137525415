/*
 * Arrow button for a ScrollManager: each click sends it the next count and the direction.
 */
using UnityEngine;
using UnityEngine.UI;

public class MoveClick : MonoBehaviour
{

    public GameObject touch;

    // ^^ScrollView自体のオブジェクト^^vv

    public bool judge;

    public void OnClick()
    {
        // When judge is true the count steps up by one; when false it steps down.
        if (judge)
        {
            touch.SendMessage("SetNextCount", touch.GetComponent<ScrollManager>().GetCount() + 1);
        }
        else
        {
            touch.SendMessage("SetNextCount", touch.GetComponent<ScrollManager>().GetCount() - 1);
        }
        touch.SendMessage("SetMoveLeft", judge);
    }

}
