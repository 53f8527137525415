/*
 * Writes the area label into this Text, e.g. LastAreaCount 2 gives "AREA3", or "AREAEX" for the
 * extra area.
 */
using UnityEngine;
using UnityEngine.UI;

public class AreaName : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
        string str = "AREA" + (GlobalManager.LastAreaCount + 1);
		if(GlobalManager.LastAreaIndex == (int)GlobalManager.Area.AREAEX){
			str = "AREAEX";	
		}
		GetComponent<Text>().text = str;
	}
}
