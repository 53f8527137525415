/*
 * On the title screen, logs a title event and a one-time first-launch event, starts the menu
 * music, and sets LastClearedStage and LastClearedArea to 0 when absent.
 */
using UnityEngine;

public class StartCanvas : MonoBehaviour {

	// Use this for initialization
	void Start () {
		FlurryManager.logEvent("Title");
		if(!PlayerPrefs.HasKey("_Once_Title"))
		{
			PlayerPrefs.SetInt("_Once_Title", 1);
			FlurryManager.logEvent("_Once_Title");

		}
		SoundManager.Instance.PlayBGM((int)BGM.START);
		if(!PlayerPrefs.HasKey("LastClearedStage"))
		{
			PlayerPrefs.SetInt("LastClearedStage", 0);
		}
		if(!PlayerPrefs.HasKey("LastClearedArea"))
		{
			PlayerPrefs.SetInt("LastClearedArea", 0);
		}
	}
	
	// Update is called once per frame
	void Update () {
	}
}
