/*
 * Back button that swaps the continue modal out for the game-over modal, with a close sound.
 */
using UnityEngine;

public class ContinueBack : MonoBehaviour {


    public void OnClick()
    {
        SoundManager.Instance.PlaySE((int)SE.TUTORIAL_CLOSE);
        MyCanvas.SetActive("ContinueModal",false);

        MyCanvas.SetActive("GameOverModal",true);
    }
}
