/*
 * On click, sends SetShowDetail with true to the touch object.
 */
using UnityEngine;

public class DetailJudgeTrue : MonoBehaviour {
    public GameObject touch;

    void OnClick()
    {
        touch.SendMessage("SetShowDetail", true);
    }
}
