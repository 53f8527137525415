using UnityEngine;

namespace Example {
	/// <summary>
	/// The persistent managers, as the first scene of a build holds them: each on its own object, made
	/// only when the running game has none yet (they keep themselves alive across loads).
	/// </summary>
	public static class Managers {
		public static void Ensure(){
			if(Object.FindObjectOfType(typeof(GlobalManager)) == null){
				GameObject go = SceneKit.Obj("GlobalManager", null, "DontDestroyManager");
				go.AddComponent<GlobalManager>();
				go.AddComponent<DontDestroyManager>();
			}
			if(Object.FindObjectOfType(typeof(SoundManager)) == null){
				SoundManager sound = SceneKit.Obj("SoundManager", null, "SoundManager").AddComponent<SoundManager>();
				sound.BGM = SceneKit.Clips("BGM", 4);
				sound.SE = SceneKit.Clips("SE", 22);
				sound.Voice = SceneKit.Clips("Voice", 7);
				sound.LoopSE = SceneKit.Clips("LoopSE", 1);
			}
			if(Object.FindObjectOfType(typeof(FadeManager)) == null) SceneKit.Obj("FadeManager").AddComponent<FadeManager>();
			if(Object.FindObjectOfType(typeof(ScoreRanking)) == null) SceneKit.Obj("ScoreRanking").AddComponent<ScoreRanking>();
			if(Object.FindObjectOfType(typeof(FontManager)) == null)
				SceneKit.Obj("FontManager").AddComponent<FontManager>().JapaneseFont = SceneKit.Font("JapaneseFont");
			if(Object.FindObjectOfType(typeof(SocialUtility)) == null) SceneKit.Obj("SocialUtility").AddComponent<SocialUtility>();
			if(Object.FindObjectOfType(typeof(AdmobManager)) == null) SceneKit.Obj("AdmobManager").AddComponent<AdmobManager>();
		}
	}
}
