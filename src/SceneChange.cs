/*
 * Plays a click sound and asks the FadeManager singleton to load the scene in name over 0.5
 * seconds.
 */
using UnityEngine;

public class SceneChange : MonoBehaviour {

	public string name;

	// SceneChangeを実行する
	public void SetSceneChange(){
		SoundManager.Instance.PlaySE(10);
		SingletonMonoBehaviour<FadeManager>.Instance.LoadLevel(name, 0.5f);
	}
}
