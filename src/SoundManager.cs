/*
 * Plays all game audio from one object that persists across scenes. Awake adds a looping BGM
 * source, a looping sound-effect source, and 16 pooled sources each for one-shot effects and
 * voices. Volumes come from the static SoundVolume values, which are loaded from PlayerPrefs at
 * start and re-applied every frame, so changing SoundVolume is enough to change the volume. Clips
 * are chosen by index into the inspector arrays, and out-of-range indexes are ignored.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {
	protected static SoundManager instance;
	
	private AudioSource[] SEsources = new AudioSource[16];
	private AudioSource BGMsource;
	private AudioSource[] VoiceSources = new AudioSource[16];
	private AudioSource LoopSESource;
	
	public AudioClip [] BGM, SE, Voice, LoopSE;
	
	public static SoundManager Instance
	{
		get
		{
			if(instance == null)
			{
				// Finds the scene's instance on first access; if none exists it logs an error and
				// returns null.
				instance = (SoundManager)FindObjectOfType(typeof(SoundManager));
				if(instance == null)
				{
					Debug.LogError("SoundManager Instance Error");
				}
			}
			return instance;
		}
	}
	
	void Awake() 
	{
		GameObject [] objs = GameObject.FindGameObjectsWithTag("SoundManager");
		// The first object tagged SoundManager is kept; a duplicate destroys its GameObject, but
		// because Destroy is deferred the rest of Awake still runs.
		if ( objs.Length > 1 ) 
		{
			Destroy( this.gameObject );
		}
		else 
		{
			DontDestroyOnLoad( this.gameObject );
		}
		
		BGMsource = gameObject.AddComponent<AudioSource>();
		BGMsource.loop = true;
		
		SoundVolume.BGM = PlayerPrefs.GetFloat("BGM", 1.0f);
		BGMsource.volume = SoundVolume.BGM;
		
		for(int i = 0; i < SEsources.Length; i++)
		{
			SEsources[i] = gameObject.AddComponent<AudioSource>();
		}
		
		LoopSESource = gameObject.AddComponent<AudioSource>();
		LoopSESource.loop = true;
		
		SoundVolume.SE = PlayerPrefs.GetFloat("SE", 1.0f);
		foreach(AudioSource source in SEsources)
		{
			source.volume = SoundVolume.SE;
		}
		LoopSESource.volume = SoundVolume.SE;
		
		for(int i = 0; i < VoiceSources.Length; i++)
		{
			VoiceSources[i] = gameObject.AddComponent<AudioSource>();
		}
		
		SoundVolume.Voice = PlayerPrefs.GetFloat("Voice", 1.0f);
		foreach(AudioSource source in VoiceSources)
		{
			source.volume = SoundVolume.Voice;
		}
	}
	
	void Update()
	{
		BGMsource.volume = SoundVolume.BGM;
		foreach(AudioSource source in SEsources)
		{
			source.volume = SoundVolume.SE;
		}
		foreach(AudioSource source in VoiceSources)
		{
			source.volume = SoundVolume.Voice;
		}
		
		LoopSESource.volume = SoundVolume.SE;
	}
	
	public void PlayBGM(int index)
	{
		if (index < 0 || BGM.Length <= index) return;
		// Asking for the clip already loaded leaves it playing instead of restarting it.
		if (BGMsource.clip == BGM[index]) return;
		
		BGMsource.Stop();
		BGMsource.clip = BGM[index];
		BGMsource.Play();
	}
	
	public void StopBGM()
	{
		BGMsource.Stop();
		BGMsource.clip = null;
	}
	
	public void PlaySE(int index)
	{
		
		if (index < 0 || SE.Length <= index) return;
		
		// Uses the first idle source; when all 16 are busy the request is dropped silently.
		foreach(AudioSource source in SEsources)
		{
			if(!source.isPlaying)
			{
				source.clip = SE[index];
				source.Play();
				return;
			}
		}
	}
	
	public void PlayLoopSE(int index)
	{
		
		if (index < 0 || LoopSE.Length <= index) return;
		if (LoopSESource.clip == LoopSE[index]) return;
		
		LoopSESource.Stop();
		LoopSESource.clip = LoopSE[index];
		LoopSESource.Play();
	}
	
	public void StopSE()
	{
		foreach(AudioSource source in SEsources)
		{
			source.Stop();
			source.clip = null;
		}
	}
	
	public void StopLoopSE()
	{
		LoopSESource.Stop();
		LoopSESource.clip = null;
	}
	
	public void PlayVoice(int index)
	{
		
		if (index < 0 || Voice.Length <= index) return;
		
		foreach(AudioSource source in VoiceSources)
		{
			if(!source.isPlaying)
			{
				source.clip = Voice[index];
				source.Play();
				return;
			}
		}
	}
	
	public void StopVoice()
	{
		foreach(AudioSource source in VoiceSources)
		{
			source.Stop();
			source.clip = null;
		}
	}
	
	void OnApplicationFocus(bool focusStatus) {
		
        if (focusStatus) {
			
			// On regaining focus, picks music by scene: build index 3 or below gets BGM 0, a
			// finished game gets BGM 3, and any other scene gets BGM 1. PlayBGM skips the restart
			// if that clip is already set.
			if( Application.loadedLevel <= 3 ){
				PlayBGM(0);
			}else if(GlobalManager.GameFinish){
				PlayBGM(3);
			}else{
				PlayBGM(1);
			}
        }
    }
	
}
