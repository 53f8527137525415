using UnityEngine;

/// <summary>
/// Plays or stops the countdown sound on this object's AudioSource.
/// </summary>
public class CountDownManager : MonoBehaviour {

    private AudioSource source;

	// Use this for initialization
	void Start () {
        source = GetComponent<AudioSource>();

    }
	
	// Update is called once per frame
	void Update () {
	
	}

    public void SetCountDown(bool judge)
    {
        if( judge) source.Play();
        else source.Stop();
    }
}
