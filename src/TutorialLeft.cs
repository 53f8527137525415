/*
 * Tutorial left arrow: plays the arrow sound and moves the parent's TutorialManager back one page.
 */
using UnityEngine;

public class TutorialLeft : MonoBehaviour {

	private GameObject tutorialManager;

	// Use this for initialization
	void Start () {
		tutorialManager = transform.parent.gameObject;
	}
	
	public void OnClick(){
		SoundManager.Instance.PlaySE((int)SE.TUTORIAL_ARROW);
		tutorialManager.GetComponent<TutorialManager>().SetPreTutorial();
	}
}
