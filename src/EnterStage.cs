using UnityEngine;

/// <summary>
/// Stops the BGM and fades into the last selected stage.
/// </summary>
public class EnterStage : MonoBehaviour {

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void OnClick()
    {
        SoundManager.Instance.PlaySE(10);
        SoundManager.Instance.StopBGM();

        SingletonMonoBehaviour<FadeManager>.Instance.LoadLevel(GlobalManager.LastStageName, 0.5f);
    }
}
