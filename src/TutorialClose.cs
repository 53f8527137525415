/*
 * Tutorial close button: plays the close sound and calls CloseTutorial on the TutorialManager of
 * its parent.
 */
using UnityEngine;

public class TutorialClose : MonoBehaviour {

	private GameObject tutorialManager;

	// Use this for initialization
	void Start () {
		tutorialManager = transform.parent.gameObject;
	}
	
	public void OnClick(){
		SoundManager.Instance.PlaySE((int)SE.TUTORIAL_CLOSE);
		tutorialManager.GetComponent<TutorialManager>().CloseTutorial();
	}
}
