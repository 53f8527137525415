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
        SoundManager.Instance.PlaySE((int)SE.TUTORIAL_CLOSE);
        detail.SetActive(false);
    }
}
