/*
 * The slider starts at the stored BGM volume, and OnChangeVolume writes each change back through
 * SoundVolume.SetBGM.
 */
using UnityEngine;
using UnityEngine.UI;

public class BGMSlider : MonoBehaviour
{
    Slider slider;
	// Use this for initialization
	void Start ()
    {
        slider = this.GetComponent<Slider>();
        slider.value = SoundVolume.BGM;
	}
	
    public void OnChangeVolume()
    {
        SoundVolume.SetBGM(slider.value);
        
	}
}
