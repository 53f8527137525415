/*
 * Loads the voice volume into the attached Slider at start; OnChangeVolume stores the slider's
 * value back.
 */
using UnityEngine;
using UnityEngine.UI;

public class VoiceSlider : MonoBehaviour
{

    Slider slider;

    void Start()
    {
        slider = GetComponent<Slider>();
        slider.value = SoundVolume.Voice;

    }

    public void OnChangeVolume()
    {

        SoundVolume.SetVoice(slider.value);

    }
}
