using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Cycles this Image through the first three sprites of tutorialImages, moving on every 0.75
/// seconds.
/// </summary>
public class TutorialAnimation : MonoBehaviour {

	public Sprite[] tutorialImages;
	private float time;
	private Image animationImage;
	private int animationInt;

	// Use this for initialization
	void Start () {
		time = 0.0f;
		animationInt = 0;
		animationImage = gameObject.GetComponent<Image>();
	}
	
	// Update is called once per frame
	void Update () {
		time += Time.deltaTime;

		//0.75秒ずつ画像をぐるぐるしてくよ！
		if(time >= 0.75f)
		{
			// Any time past 0.75 is thrown away on reset, so each step lasts at least 0.75
			// seconds.
			time = 0.0f;
			animationInt++;

			if(animationInt > 2)
			{
				animationInt = 0;
			}

			// The first change shows index 1, so index 0 appears only after the first wrap.
			animationImage.sprite = tutorialImages[animationInt];
		}
	}
}
