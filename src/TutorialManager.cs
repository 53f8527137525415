/*
 * Shows a four-page tutorial whose page index is the static tutorialInt, set to 0 in Start. Update
 * redraws the current page every frame: the image, the localized title and description, the page
 * text, the arrows, the animation on page 1 and the evaluation panel on page 4. The arrow buttons
 * change the index through SetNextTutorial and SetPreTutorial. Those methods don't check bounds,
 * so the index stays within 0 to 3 only because page 1 hides the left arrow and page 4 hides the
 * right arrow. CloseTutorial hides the panel and shows the game's Ready, timer and point objects,
 * and OpenTutorial hides them.
 */
using UnityEngine;
using UnityEngine.UI;
using Localization;

public class TutorialManager : MonoBehaviour {
	public Sprite[] tutorialSprites;
	public static int tutorialInt;

	private GameObject tutorialTitle;
	private GameObject tutorialImage;
	private GameObject tutorialAnimation;
	private GameObject tutorialDescription;
	private GameObject tutorialLeft;
	private GameObject tutorialPageNum;
	private GameObject tutorialRight;
	private GameObject tutorialEvaluation;
	public GameObject Ready;
    public GameObject Timer;
    public GameObject TimerNum0;
    public GameObject TimerNum1;
    public GameObject TimerNum2;
    public GameObject point;


	// Use this for initialization
	void Start () {
		tutorialInt = 0;
		// Each page element is found by its exact child name.
		tutorialTitle = transform.FindChild("TutorialTitle").gameObject;
		tutorialImage = transform.FindChild("TutorialImage").gameObject;
		tutorialAnimation = transform.FindChild("TutorialAnimation").gameObject;
		tutorialDescription = transform.FindChild("TutorialDescription").gameObject;
		tutorialLeft = transform.FindChild("TutorialLeft").gameObject;
		tutorialPageNum = transform.FindChild("TutorialPageNum").gameObject;
		tutorialRight = transform.FindChild("TutorialRight").gameObject;
		tutorialEvaluation = transform.FindChild("TutorialEvaluation").gameObject;
	}
	
	// Update is called once per frame
	void Update () {
		// tutorialSprites needs entries for indexes 0 to 3. The sprite is set even on page 4,
		// where the image is hidden.
		tutorialImage.GetComponent<Image>().sprite = tutorialSprites[tutorialInt];

		switch(tutorialInt)
		{
			case 0:
				tutorialTitle.GetComponent<Text>().text = LocalizeLanguage.Get("Tutorial:Title1");
				tutorialAnimation.SetActive(true);
				tutorialDescription.GetComponent<Text>().text = LocalizeLanguage.Get("Tutorial:Desc1");
				tutorialLeft.SetActive(false);
				tutorialPageNum.GetComponent<Text>().text = "1/4";
				tutorialRight.SetActive(true);
				break;

			case 1:
				tutorialTitle.GetComponent<Text>().text = LocalizeLanguage.Get("Tutorial:Title2");
				tutorialAnimation.SetActive(false);
				tutorialDescription.GetComponent<Text>().text = LocalizeLanguage.Get("Tutorial:Desc2");
				tutorialLeft.SetActive(true);
				tutorialPageNum.GetComponent<Text>().text = "2/4";
				tutorialRight.SetActive(true);
				break;

			// Page 3 shows the image again and hides the evaluation panel, which undoes page 4
			// when the player steps back.
			case 2:
				tutorialEvaluation.SetActive(false);
				tutorialImage.SetActive(true);
				tutorialTitle.GetComponent<Text>().text = LocalizeLanguage.Get("Tutorial:Title3");
				tutorialAnimation.SetActive(false);
				tutorialDescription.GetComponent<Text>().text = LocalizeLanguage.Get("Tutorial:Desc3");
				tutorialLeft.SetActive(true);
				tutorialPageNum.GetComponent<Text>().text = "3/4";
				tutorialRight.SetActive(true);
				break;

			case 3:
				tutorialEvaluation.SetActive(true);
				tutorialImage.SetActive(false);
				tutorialTitle.GetComponent<Text>().text = LocalizeLanguage.Get("Tutorial:Title4");
				tutorialAnimation.SetActive(false);
				// Page 4 shows the evaluation panel in place of a description, so the text is
				// blanked.
				tutorialDescription.GetComponent<Text>().text = "";
				tutorialLeft.SetActive(true);
				tutorialPageNum.GetComponent<Text>().text = "4/4";
				tutorialRight.SetActive(false);
				break;
		}
	}

	public void SetNextTutorial(){
		tutorialInt ++;
	}

	public void SetPreTutorial(){
		tutorialInt --;
	}

	public void CloseTutorial(){
		gameObject.SetActive(false);
		Ready.SetActive(true);
        Timer.SetActive(true);
        TimerNum0.SetActive(true);
        TimerNum1.SetActive(true);
        TimerNum2.SetActive(true);
        point.SetActive(true);
    }

	/// <summary>
	/// Only hides the game objects; it does not show this panel or reset the page.
	/// </summary>
	public void OpenTutorial(){
		Ready.SetActive(false);
        Timer.SetActive(false);
        TimerNum0.SetActive(false);
        TimerNum1.SetActive(false);
        TimerNum2.SetActive(false);
        point.SetActive(false);
    }
}
