/*
 * Fills this object's Text with the localized string Continue:ContinueText when it starts.
 */
using UnityEngine;
using Localization;
using UnityEngine.UI;

public class ContinueText : MonoBehaviour {

    // Use this for initialization
    void Start () {
        gameObject.GetComponent<Text>().text = LocalizeLanguage.Get("Continue:ContinueText");
    }
}
