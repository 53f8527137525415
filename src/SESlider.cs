/*
 * Binds a slider to the sound-effect volume. It starts from the stored SoundVolume.SE, and every
 * change goes back through SetSE.
 */
using UnityEngine;
using UnityEngine.UI;

public class SESlider : MonoBehaviour {

	private Slider slider;
	// Use this for initialization
	void Start () {
		slider = GetComponent<Slider>();
		slider.value = SoundVolume.SE;
	}
	
	public void OnChangeVolume () {
	
		SoundVolume.SetSE(slider.value);

	}
}
