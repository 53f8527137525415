/*
 * Each frame, sets the attached AudioSource's volume to the current SE volume.
 */
using UnityEngine;

public class VolumeChange : MonoBehaviour
{

    AudioSource audio;

    void Start()
    {
        audio = GetComponent<AudioSource>();
    }

    void Update()
    {

        audio.volume = SoundVolume.SE;


    }
}
