/*
 * Sets this Text from CostumeChange: plus costumeTitleValue, and uses FontManager's Japanese font
 * when the system language is Japanese.
 */
using UnityEngine;
using UnityEngine.UI;
using Localization;

public class CostumeTitle : MonoBehaviour {

    public string costumeTitleValue;

    // Use this for initialization
    void Start () {
        gameObject.GetComponent<Text>().text = LocalizeLanguage.Get("CostumeChange:"+costumeTitleValue);

        if( Application.systemLanguage == SystemLanguage.Japanese)gameObject.GetComponent<Text>().font = FontManager.Instance.GetJapaneseFont();
    }
}
