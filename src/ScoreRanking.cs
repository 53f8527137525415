/*
 * A persistent singleton that keeps a list of seven float flags as a comma-separated string in
 * PlayerPrefs, under a key the caller gives. GetRanking parses that string into a seven-slot
 * array. SaveRanking sets one slot to 1 and writes the whole list back, and Initialize overwrites
 * the raw string.
 */
using UnityEngine;
using System;

public class ScoreRanking : SingletonMonoBehaviour<ScoreRanking> {
	
	private int RANKING_NUM;
	private float[] ranking;
	
	/// <summary>
	/// A duplicate destroys only this component and leaves its GameObject; the first instance
	/// survives scene loads.
	/// </summary>
	public void Awake () {
		if (this != ScoreRanking.Instance) {  
			Destroy(this);
			return;
		}
		DontDestroyOnLoad(this.gameObject);
	}

	void Start () {
		//獲得したキャラクターの変数を記録するのに必要な為要注意
		RANKING_NUM = 7;
		ranking = new float[RANKING_NUM];
		for (int i = 0; i < ranking.Length; i ++){
			ranking[i] = 0;
		}
	}
	
	public void Initialize(string RANKING_PREF_KEY, string ranking_string) {
		PlayerPrefs.SetString(RANKING_PREF_KEY, ranking_string);
	}

	public float[] GetRanking (string RANKING_PREF_KEY) {
		string str = PlayerPrefs.GetString(RANKING_PREF_KEY);
		if (str.Length > 0){
			// Example: "0,1,0" fills slots 0 to 2 with 0, 1 and 0 and leaves slots 3 to 6 at 0.
			// Entries past the seventh are ignored.
			string[] str_array = str.Split(","[0]);
			ranking = new float[RANKING_NUM];
			for(int i = 0; i < str_array.Length && i < RANKING_NUM; i ++){
				ranking[i] = float.Parse(str_array[i]);
			}
		}else{
			// With no stored string, the existing array is zeroed and returned instead of a new
			// one.
			for (int i = 0; i < ranking.Length; i ++){
				ranking[i] = 0;
			}
		}
		return ranking;
	}

	public void SaveRanking(string RANKING_PREF_KEY, int num){
		ranking = GetRanking(RANKING_PREF_KEY);
		
		// num must be 0 to 6. A slot that is already 1 stays 1, so saving twice is harmless.
		ranking[num] = 1;
		string[] array = new string[RANKING_NUM];
		for (int i = 0; i < ranking.Length; i ++){
			array[i] = ranking[i].ToString();
		}
		string str = string.Join(",", array);
		PlayerPrefs.SetString(RANKING_PREF_KEY, str);
	}
}
