/*
 * Continue button: it plays SE 10, asks the AdmobManager found by name at Start to show an
 * interstitial, and hides pa.
 */
using UnityEngine;

public class Continue : MonoBehaviour {

    private AdmobManager admobManager;
    public GameObject pa;

    // Use this for initialization
    void Start () {
        admobManager = GameObject.Find("AdmobManager").GetComponent<AdmobManager>();
    }

    public void OnClick()
    {
        SoundManager.Instance.PlaySE(10);

        admobManager.SetShowInterstitial();
        pa.SetActive(false);
    }
}
