using UnityEngine;

/// <summary>
/// Plays the close sound and hides the detail object.
/// </summary>
public class ClosePopup : MonoBehaviour {

    public GameObject detail;

	// Use this for initialization
	void Start () {
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    public void OnClick()
    {
        SoundManager.Instance.PlaySE(11);
        detail.SetActive(false);
    }
}
