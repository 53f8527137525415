/*
 * Game-over button that plays SE 10, hides the game-over modal and opens the continue modal
 * through MyCanvas.
 */
using UnityEngine;

public class ContinueButton : MonoBehaviour {

    private AdmobManager admobManager;

    // Use this for initialization
    void Start () {
        admobManager = GameObject.Find("Canvas").GetComponent<AdmobManager>();
    }

    //上のゲームオーバーのボタンを押したときに反応する関数
    public void OnClick()
    {
        SoundManager.Instance.PlaySE(10);
        MyCanvas.SetActive ("GameOverModal", false);

        MyCanvas.SetActive ("ContinueModal", true);
    }
}
