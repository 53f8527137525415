/*
 * Keeps one holder of a Japanese font alive across scene loads and hands the font out on request.
 */
using UnityEngine;

public class FontManager : SingletonMonoBehaviour<FontManager>
{
	public Font JapaneseFont;
	
	public void Awake()
	{
		if(this != Instance){
			Destroy(this);
			return;
		}
			
		DontDestroyOnLoad(gameObject);
	}
	
	public Font GetJapaneseFont(){
		return JapaneseFont;
	}
}
