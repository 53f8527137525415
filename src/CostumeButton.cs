/*
 * Moves the shared waku frame onto this button when it is selected and hides it when it is
 * deselected.
 */
using UnityEngine;

public class CostumeButton : MonoBehaviour {

    public GameObject waku;

	public void SwitchToSelected()
    {
        waku.SetActive(true);
        waku.transform.position = gameObject.transform.position; 
    }

    public void SwitchToNotSelected()
    {
        waku.SetActive(false);
    }
}
