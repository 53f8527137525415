/// <summary>
/// Indices into SoundManager's sound effect clips.
/// </summary>
public enum SE {
	TUTORIAL_CLOSE = 11,
	TUTORIAL_ARROW = 21
};
