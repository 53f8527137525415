/*
 * Shared volume levels; SoundManager applies them to its sources every frame.
 */
using UnityEngine;

public class SoundVolume{
	public static float BGM, Voice, SE;

	public static void SetBGM(float bgm){
		BGM = bgm;
	}

	public static void SetVoice(float voice){
		Voice = voice;
	}

	public static void SetSE(float se){
		SE = se;
	}
}
