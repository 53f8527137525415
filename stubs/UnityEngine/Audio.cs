// Stand-in for the Unity engine (UnityEngine): AudioSource and AudioClip; nothing is heard, each started clip
// is printed as `play <clip name>` and plays for its length in game time.
namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length = 1f; // seconds (settable here: there is no sound data)
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool loop;
		bool playing;
		double start;

		public bool isPlaying { get { return playing && clip != null && (loop || Time.now - start < clip.length); } }

		public void Play()
		{
			if (clip == null) return;
			playing = true;
			start = Time.now;
			EngineHost.Print("play " + clip.name);
		}

		public void Stop() { playing = false; }
	}
}
