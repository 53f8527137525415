/*
 * Slide-in popup for an unlocked costume. SetMove stores the resting position, moves the popup
 * 1000 units right and, a second later, tweens it back past its spot by 20 units before it
 * settles. Clicks do nothing until that tween completes, and the first accepted click tweens it
 * out to the left. When the exit tween completes, the popup and its parent are deactivated.
 */
using UnityEngine;
using System.Collections;
using Localization;
using UnityEngine.UI;

public class CostumeOpenPopUp : MonoBehaviour {

    public GameObject title;
    public GameObject text;

    private Hashtable table;

    private Vector3 currentPosition;

    private bool moveJudge;
    private bool touchJudge;

    // Use this for initialization
    void Start () {
        moveJudge = false;
        touchJudge = false;

        title.GetComponent<Text>().text = LocalizeLanguage.Get("StageSelect:TitleCostumeOpen");
        text.GetComponent<Text>().text = LocalizeLanguage.Get("StageSelect:TextCostumeOpen");
    }

    public void OnClick()
    {
        // moveJudge blocks clicks during the slide-in, and touchJudge makes sure only one click
        // starts the exit.
        if( !moveJudge) return;
        if( touchJudge) return;
        touchJudge = true;

        SoundManager.Instance.PlaySE(10);

        table = new Hashtable();

        Vector3[] hash = new Vector3[2];
        // Nudges 20 units right, then leaves 1000 units left.
        hash[0] = new Vector3(currentPosition.x + 20, currentPosition.y, currentPosition.z);
        hash[1] = new Vector3(currentPosition.x - 1000, currentPosition.y , currentPosition.z);
        
        table.Add("path", hash);
        table.Add("time", 1f);
        table.Add("oncomplete", "OnCompleteCallback2");
        table.Add("oncompletetarget", gameObject);
        table.Add("easetype",iTween.EaseType.easeOutCirc);
        
        iTween.MoveTo(gameObject, table);

    }

    private void SetMove()
    {
        currentPosition = transform.position;

        table = new Hashtable();
        
        Vector3[] hash = new Vector3[2];
        hash[0] = new Vector3(currentPosition.x - 20, currentPosition.y, currentPosition.z);
        hash[1] = currentPosition;
        
        table.Add("path", hash);
        table.Add("time", 1f);
        table.Add("oncomplete", "OnCompleteCallback");
        table.Add("oncompletetarget", gameObject);
        table.Add("easetype",iTween.EaseType.easeOutCirc);

        // The tween is built from the saved spot before this jump, so it brings the popup back to
        // where it was.
        transform.position = new Vector3(currentPosition.x + 1000, currentPosition.y, currentPosition.z);

        // table is a field so SetHash can run the stored tween after the one-second delay.
        Invoke("SetHash",1f);
    }

    private void SetHash()
    {
        iTween.MoveTo(gameObject, table);

    }

    private void OnCompleteCallback()
    {
        moveJudge = true;
    }

    private void OnCompleteCallback2()
    {
        moveJudge = false;
        gameObject.SetActive(false);
        transform.parent.gameObject.SetActive(false);
    }
}
