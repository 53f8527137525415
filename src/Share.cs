/*
 * Shares a result. A click requests a fresh screenshot and builds a message from the stage name,
 * the score, the localized costume title and a fixed hashtag. A coroutine then waits until the
 * screenshot file exists before passing the message and image to SocialConnector.Share.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.IO;
using Localization;

public class Share : MonoBehaviour {
	public GameObject stageName;
	public GameObject scoreNum;

	/// <summary>
	/// The coroutine polls this path, so it must match where the screenshot call writes image.png.
	/// </summary>
	private string imagePath
	{
		get{ return Application.persistentDataPath + "/image.png";}
	}

public void OnClick () {
		SoundManager.Instance.PlaySE(10);
		// The capture is written asynchronously under persistentDataPath, so the last one is removed
		// first and sharing waits for the new file.
		File.Delete(imagePath);
		Application.CaptureScreenshot("image.png");
		string message;
		string name = stageName.GetComponent<Text>().text;
		// Example: a score label of 1200 gives SCORE1200, with no space.
		string score = "SCORE" + scoreNum.GetComponent<Text>().text;
		string costume;
		int costumeInt = PlayerPrefs.GetInt("PlayerCostume");
		// Unknown costume values fall back to the normal title, the same way Player picks its
		// start effect.
		switch (costumeInt){
		case 0:
			costume = LocalizeLanguage.Get("CostumeChange:TitleNormal");
			break;
		case 1:
			costume = LocalizeLanguage.Get("CostumeChange:TitleHero");
			break;
		case 2:
			costume = LocalizeLanguage.Get("CostumeChange:TitleMarin");
			break;
		case 3:
			costume = LocalizeLanguage.Get("CostumeChange:TitleSavanna");
			break;
		case 4:
			costume = LocalizeLanguage.Get("CostumeChange:TitleAngel");
			break;
		case 5:
			costume = LocalizeLanguage.Get("CostumeChange:TitleProtect");
			break;
		case 6:
			costume = LocalizeLanguage.Get("CostumeChange:TitleJoker");
			break;
		default:
			costume = LocalizeLanguage.Get("CostumeChange:TitleNormal");
			break;
		}

		// One item per line: stage name, score, costume title, then the hashtag.
		message = name + "\n" + score + "\n"
			+ costume + "\n"
			+ "#BRICKCRASH!!";
		
		StartCoroutine(ShareWhenCaptured(message));
	}

	IEnumerator ShareWhenCaptured(string message) {
		// Checks once per frame and shares only after the file has appeared.
		while (!File.Exists(imagePath)) {
			yield return null;
		}
		SocialConnector.Share(message, string.Empty, imagePath);
	}

}
