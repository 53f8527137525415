/*
 * Shows the loaded scene's name as a UI label, with Stage upper-cased.
 */
using UnityEngine;

public class StageName : MonoBehaviour {

	// Use this for initialization
	void Start () {
		string name = Application.loadedLevelName;
		name = name.Replace("Stage", "STAGE");
		GetComponent<UnityEngine.UI.Text>().text = name;
	}

}
