/// <summary>
/// Indices into SoundManager's music clips.
/// </summary>
public enum BGM {
	START = 0
};
