/*
 * Wraps the platform social API in a singleton that persists across scenes, activates Google Play
 * Games, tracks sign-in, and keeps a table of 50 achievements whose progress and unlock flags live
 * in PlayerPrefs. Awake activates the platform and records whether a user is already signed in.
 * Start builds the table and unlocks any achievement whose local conditions are already met.
 * Unlocks are saved locally and reported to the service only while authenticated, and a successful
 * report sets a remote flag. After a later successful sign-in, CheckRemoteAchievementState
 * re-sends every unlock that is saved locally but has no remote flag.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class SocialUtility : SingletonMonoBehaviour<SocialUtility> {

	/// <summary>
	/// Receives whether sign-in succeeded; Authenticate also passes false when the sign-in call
	/// throws.
	/// </summary>
	public delegate void onComplete(bool success);

	//アチーブメントの名称定義
	private const int ACHIEVEMENT_TYPE_NORMAL = 1;
	/// <summary>
	/// Type 1 is unlocked by its own counter, and type 2 by the global completion flag read in
	/// IsCompleted.
	/// </summary>
	private const int ACHIEVEMENT_TYPE_MASTER = 2;
	
	//ログイン状態
	private bool authenticated = false, checkedAuth = false;
	//アチーブメント登録タイミング
	private List<Achievement> achievements = null;
    //GooglePlayServiceを利用しないのであれば false
    private bool active = false;

	/// <summary>
	/// A duplicate destroys only this component, not its GameObject, and returns before any setup;
	/// the surviving instance is kept across scene loads.
	/// </summary>
	public void Awake(){
		if(this != SocialUtility.Instance)
		{
			Destroy(this);
			return;
		}
		
		DontDestroyOnLoad(this.gameObject);

		// active has to be true before InitGooglePlayServices runs, because that method returns
		// early while it is false.
		active = true;
		{
			InitGooglePlayServices();
		}
		if (active == false) 
		{
			return;
		}
        Debug.Log("active" + active);

        // If the platform already reports a signed-in local user, the flag is set here without
        // calling Authenticate.
        if (!Social.localUser.authenticated)
        {
            DebugText("not login");
        }
        else {
            authenticated = true;
            DebugText("already logined");
        }
	}

    private void InitGooglePlayServices()
    {
        DebugText("Active Google Play Service");
        if (active == false)
        {
            return;
        }
        // Activate makes Play Games the platform behind the static Social API, which the later
        // Social calls and the cast in SignOut depend on.
        GooglePlayGames.PlayGamesPlatform.DebugLogEnabled = true;
        GooglePlayGames.PlayGamesPlatform.Activate();
    }

	// Use this for initialization
	void Start () {
        // The table must exist before CheckUnlockAchievement indexes it; Authenticate's success
        // path walks the same list, so it depends on Start having run.
        SetUpAchievement();
        CheckUnlockAchievement();
	}

    private void SetUpAchievement()
    {
		// Fills 50 blank entries first, because the setup methods assign by index 0 to 49 and
		// would throw on a shorter list.
		achievements = new List<Achievement>();

		for(int i=0;i<50;i++){
			achievements.Add(new Achievement());
		}

        // Each SetUp call reads that achievement's saved progress and unlock flags from
        // PlayerPrefs under its key.
        SetUpAchievementJP();
	}

    private void SetUpAchievementJP()
    {
        // The arguments are the service key, the local id whose "_Completed" PlayerPrefs count
        // drives unlocking, the required count (1 for every entry), and the type.
        achievements[0].SetUp("YOUR_ACHIEVEMENT_ID_JP_00", "000", 1, ACHIEVEMENT_TYPE_NORMAL); //二階完走
        achievements[1].SetUp("YOUR_ACHIEVEMENT_ID_JP_01", "001", 1, ACHIEVEMENT_TYPE_NORMAL); //五階完走
        achievements[2].SetUp("YOUR_ACHIEVEMENT_ID_JP_02", "002", 1, ACHIEVEMENT_TYPE_NORMAL); //十階完走
        achievements[3].SetUp("YOUR_ACHIEVEMENT_ID_JP_03", "003", 1, ACHIEVEMENT_TYPE_NORMAL); //三十五階完走
        achievements[4].SetUp("YOUR_ACHIEVEMENT_ID_JP_04", "004", 1, ACHIEVEMENT_TYPE_NORMAL); //五十五階完走
        achievements[5].SetUp("YOUR_ACHIEVEMENT_ID_JP_05", "005", 1, ACHIEVEMENT_TYPE_NORMAL); //七十五階完走
        achievements[6].SetUp("YOUR_ACHIEVEMENT_ID_JP_06", "006", 1, ACHIEVEMENT_TYPE_NORMAL); //百階完走
        achievements[7].SetUp("YOUR_ACHIEVEMENT_ID_JP_07", "010", 1, ACHIEVEMENT_TYPE_NORMAL); //スピードアップスポットを一定数通過
        achievements[8].SetUp("YOUR_ACHIEVEMENT_ID_JP_08", "011", 1, ACHIEVEMENT_TYPE_NORMAL); 
        achievements[9].SetUp("YOUR_ACHIEVEMENT_ID_JP_09", "012", 1, ACHIEVEMENT_TYPE_NORMAL); //置き石の設置に一定数成功。
        achievements[10].SetUp("YOUR_ACHIEVEMENT_ID_JP_10", "013", 1, ACHIEVEMENT_TYPE_NORMAL);
        achievements[11].SetUp("YOUR_ACHIEVEMENT_ID_JP_11", "014", 1, ACHIEVEMENT_TYPE_NORMAL); //やきもちを一定数焼かれる。
        achievements[12].SetUp("YOUR_ACHIEVEMENT_ID_JP_12", "015", 1, ACHIEVEMENT_TYPE_NORMAL); //アイテムを一定数獲得
        achievements[13].SetUp("YOUR_ACHIEVEMENT_ID_JP_13", "016", 1, ACHIEVEMENT_TYPE_NORMAL); //アイテム使用に一定数成功
        achievements[14].SetUp("YOUR_ACHIEVEMENT_ID_JP_14", "020", 1, ACHIEVEMENT_TYPE_NORMAL); //邪魔者を一定数僻地へ左遷	
        achievements[15].SetUp("YOUR_ACHIEVEMENT_ID_JP_15", "021", 1, ACHIEVEMENT_TYPE_NORMAL); 
        achievements[16].SetUp("YOUR_ACHIEVEMENT_ID_JP_16", "022", 1, ACHIEVEMENT_TYPE_NORMAL);
        achievements[17].SetUp("YOUR_ACHIEVEMENT_ID_JP_17", "023", 1, ACHIEVEMENT_TYPE_NORMAL);
        achievements[18].SetUp("YOUR_ACHIEVEMENT_ID_JP_18", "024", 1, ACHIEVEMENT_TYPE_NORMAL); //特定のライバルに一定回数勝利
        achievements[19].SetUp("YOUR_ACHIEVEMENT_ID_JP_19", "025", 1, ACHIEVEMENT_TYPE_NORMAL); 
        achievements[20].SetUp("YOUR_ACHIEVEMENT_ID_JP_20", "026", 1, ACHIEVEMENT_TYPE_NORMAL);
        achievements[21].SetUp("YOUR_ACHIEVEMENT_ID_JP_21", "030", 1, ACHIEVEMENT_TYPE_NORMAL); //オフィス内で一定数 !? を出す。
        achievements[22].SetUp("YOUR_ACHIEVEMENT_ID_JP_22", "031", 1, ACHIEVEMENT_TYPE_NORMAL); //オフィス内で一定数 ？ を出す。
        achievements[23].SetUp("YOUR_ACHIEVEMENT_ID_JP_23", "032", 1, ACHIEVEMENT_TYPE_NORMAL);
        achievements[24].SetUp("YOUR_ACHIEVEMENT_ID_JP_24", "033", 1, ACHIEVEMENT_TYPE_NORMAL);
        achievements[25].SetUp("YOUR_ACHIEVEMENT_ID_JP_25", "034", 1, ACHIEVEMENT_TYPE_NORMAL);
        achievements[26].SetUp("YOUR_ACHIEVEMENT_ID_JP_26", "035", 1, ACHIEVEMENT_TYPE_NORMAL);
        achievements[27].SetUp("YOUR_ACHIEVEMENT_ID_JP_27", "036", 1, ACHIEVEMENT_TYPE_NORMAL);
        achievements[28].SetUp("YOUR_ACHIEVEMENT_ID_JP_28", "040", 1, ACHIEVEMENT_TYPE_NORMAL);
        achievements[29].SetUp("YOUR_ACHIEVEMENT_ID_JP_29", "041", 1, ACHIEVEMENT_TYPE_NORMAL);
        achievements[30].SetUp("YOUR_ACHIEVEMENT_ID_JP_30", "042", 1, ACHIEVEMENT_TYPE_NORMAL);
        achievements[31].SetUp("YOUR_ACHIEVEMENT_ID_JP_31", "043", 1, ACHIEVEMENT_TYPE_NORMAL);
        achievements[32].SetUp("YOUR_ACHIEVEMENT_ID_JP_32", "044", 1, ACHIEVEMENT_TYPE_NORMAL);
        achievements[33].SetUp("YOUR_ACHIEVEMENT_ID_JP_33", "045", 1, ACHIEVEMENT_TYPE_NORMAL);
        achievements[34].SetUp("YOUR_ACHIEVEMENT_ID_JP_34", "046", 1, ACHIEVEMENT_TYPE_NORMAL);
        achievements[35].SetUp("YOUR_ACHIEVEMENT_ID_JP_35", "050", 1, ACHIEVEMENT_TYPE_NORMAL);
        achievements[36].SetUp("YOUR_ACHIEVEMENT_ID_JP_36", "051", 1, ACHIEVEMENT_TYPE_NORMAL);
        achievements[37].SetUp("YOUR_ACHIEVEMENT_ID_JP_37", "052", 1, ACHIEVEMENT_TYPE_NORMAL);
        achievements[38].SetUp("YOUR_ACHIEVEMENT_ID_JP_38", "053", 1, ACHIEVEMENT_TYPE_NORMAL);
        achievements[39].SetUp("YOUR_ACHIEVEMENT_ID_JP_39", "054", 1, ACHIEVEMENT_TYPE_NORMAL);
        achievements[40].SetUp("YOUR_ACHIEVEMENT_ID_JP_40", "055", 1, ACHIEVEMENT_TYPE_NORMAL);
        achievements[41].SetUp("YOUR_ACHIEVEMENT_ID_JP_41", "056", 1, ACHIEVEMENT_TYPE_NORMAL);
        achievements[42].SetUp("YOUR_ACHIEVEMENT_ID_JP_42", "060", 1, ACHIEVEMENT_TYPE_NORMAL);
        achievements[43].SetUp("YOUR_ACHIEVEMENT_ID_JP_43", "061", 1, ACHIEVEMENT_TYPE_NORMAL);
        achievements[44].SetUp("YOUR_ACHIEVEMENT_ID_JP_44", "062", 1, ACHIEVEMENT_TYPE_NORMAL);
        achievements[45].SetUp("YOUR_ACHIEVEMENT_ID_JP_45", "063", 1, ACHIEVEMENT_TYPE_NORMAL);
        achievements[46].SetUp("YOUR_ACHIEVEMENT_ID_JP_46", "064", 1, ACHIEVEMENT_TYPE_NORMAL);
        achievements[47].SetUp("YOUR_ACHIEVEMENT_ID_JP_47", "065", 1, ACHIEVEMENT_TYPE_NORMAL);
        achievements[48].SetUp("YOUR_ACHIEVEMENT_ID_JP_48", "066", 1, ACHIEVEMENT_TYPE_NORMAL);
        // This last entry is the only master achievement; it unlocks from IsCompleted rather than
        // from its local id.
        achievements[49].SetUp("YOUR_ACHIEVEMENT_ID_JP_49", "099", 1, ACHIEVEMENT_TYPE_MASTER);
    }

    /// <summary>
    /// Uses the same layout as the JP table with a different key set; the local ids and types match
    /// entry for entry, so the same "_Completed" counters are read.
    /// </summary>
    private void SetUpAchievementAbroad()
    {
        achievements[0].SetUp("YOUR_ACHIEVEMENT_ID_ABROAD_00", "000", 1, ACHIEVEMENT_TYPE_NORMAL); //二階完走
        achievements[1].SetUp("YOUR_ACHIEVEMENT_ID_ABROAD_01", "001", 1, ACHIEVEMENT_TYPE_NORMAL); //五階完走
        achievements[2].SetUp("YOUR_ACHIEVEMENT_ID_ABROAD_02", "002", 1, ACHIEVEMENT_TYPE_NORMAL); //十階完走
        achievements[3].SetUp("YOUR_ACHIEVEMENT_ID_ABROAD_03", "003", 1, ACHIEVEMENT_TYPE_NORMAL); //三十五階完走
        achievements[4].SetUp("YOUR_ACHIEVEMENT_ID_ABROAD_04", "004", 1, ACHIEVEMENT_TYPE_NORMAL); //五十五階完走
        achievements[5].SetUp("YOUR_ACHIEVEMENT_ID_ABROAD_05", "005", 1, ACHIEVEMENT_TYPE_NORMAL); //七十五階完走
        achievements[6].SetUp("YOUR_ACHIEVEMENT_ID_ABROAD_06", "006", 1, ACHIEVEMENT_TYPE_NORMAL); //百階完走
        achievements[7].SetUp("YOUR_ACHIEVEMENT_ID_ABROAD_07", "010", 1, ACHIEVEMENT_TYPE_NORMAL); //スピードアップスポットを一定数通過
        achievements[8].SetUp("YOUR_ACHIEVEMENT_ID_ABROAD_08", "011", 1, ACHIEVEMENT_TYPE_NORMAL);
        achievements[9].SetUp("YOUR_ACHIEVEMENT_ID_ABROAD_09", "012", 1, ACHIEVEMENT_TYPE_NORMAL); //置き石の設置に一定数成功。
        achievements[10].SetUp("YOUR_ACHIEVEMENT_ID_ABROAD_10", "013", 1, ACHIEVEMENT_TYPE_NORMAL);
        achievements[11].SetUp("YOUR_ACHIEVEMENT_ID_ABROAD_11", "014", 1, ACHIEVEMENT_TYPE_NORMAL); //やきもちを一定数焼かれる。
        achievements[12].SetUp("YOUR_ACHIEVEMENT_ID_ABROAD_12", "015", 1, ACHIEVEMENT_TYPE_NORMAL); //アイテムを一定数獲得
        achievements[13].SetUp("YOUR_ACHIEVEMENT_ID_ABROAD_13", "016", 1, ACHIEVEMENT_TYPE_NORMAL); //アイテム使用に一定数成功
        achievements[14].SetUp("YOUR_ACHIEVEMENT_ID_ABROAD_14", "020", 1, ACHIEVEMENT_TYPE_NORMAL); //邪魔者を一定数僻地へ左遷	
        achievements[15].SetUp("YOUR_ACHIEVEMENT_ID_ABROAD_15", "021", 1, ACHIEVEMENT_TYPE_NORMAL);
        achievements[16].SetUp("YOUR_ACHIEVEMENT_ID_ABROAD_16", "022", 1, ACHIEVEMENT_TYPE_NORMAL);
        achievements[17].SetUp("YOUR_ACHIEVEMENT_ID_ABROAD_17", "023", 1, ACHIEVEMENT_TYPE_NORMAL);
        achievements[18].SetUp("YOUR_ACHIEVEMENT_ID_ABROAD_18", "024", 1, ACHIEVEMENT_TYPE_NORMAL); //特定のライバルに一定回数勝利
        achievements[19].SetUp("YOUR_ACHIEVEMENT_ID_ABROAD_19", "025", 1, ACHIEVEMENT_TYPE_NORMAL);
        achievements[20].SetUp("YOUR_ACHIEVEMENT_ID_ABROAD_20", "026", 1, ACHIEVEMENT_TYPE_NORMAL);
        achievements[21].SetUp("YOUR_ACHIEVEMENT_ID_ABROAD_21", "030", 1, ACHIEVEMENT_TYPE_NORMAL); //オフィス内で一定数 !? を出す。
        achievements[22].SetUp("YOUR_ACHIEVEMENT_ID_ABROAD_22", "031", 1, ACHIEVEMENT_TYPE_NORMAL); //オフィス内で一定数 ？ を出す。
        achievements[23].SetUp("YOUR_ACHIEVEMENT_ID_ABROAD_23", "032", 1, ACHIEVEMENT_TYPE_NORMAL);
        achievements[24].SetUp("YOUR_ACHIEVEMENT_ID_ABROAD_24", "033", 1, ACHIEVEMENT_TYPE_NORMAL);
        achievements[25].SetUp("YOUR_ACHIEVEMENT_ID_ABROAD_25", "034", 1, ACHIEVEMENT_TYPE_NORMAL);
        achievements[26].SetUp("YOUR_ACHIEVEMENT_ID_ABROAD_26", "035", 1, ACHIEVEMENT_TYPE_NORMAL);
        achievements[27].SetUp("YOUR_ACHIEVEMENT_ID_ABROAD_27", "036", 1, ACHIEVEMENT_TYPE_NORMAL);
        achievements[28].SetUp("YOUR_ACHIEVEMENT_ID_ABROAD_28", "040", 1, ACHIEVEMENT_TYPE_NORMAL);
        achievements[29].SetUp("YOUR_ACHIEVEMENT_ID_ABROAD_29", "041", 1, ACHIEVEMENT_TYPE_NORMAL);
        achievements[30].SetUp("YOUR_ACHIEVEMENT_ID_ABROAD_30", "042", 1, ACHIEVEMENT_TYPE_NORMAL);
        achievements[31].SetUp("YOUR_ACHIEVEMENT_ID_ABROAD_31", "043", 1, ACHIEVEMENT_TYPE_NORMAL);
        achievements[32].SetUp("YOUR_ACHIEVEMENT_ID_ABROAD_32", "044", 1, ACHIEVEMENT_TYPE_NORMAL);
        achievements[33].SetUp("YOUR_ACHIEVEMENT_ID_ABROAD_33", "045", 1, ACHIEVEMENT_TYPE_NORMAL);
        achievements[34].SetUp("YOUR_ACHIEVEMENT_ID_ABROAD_34", "046", 1, ACHIEVEMENT_TYPE_NORMAL);
        achievements[35].SetUp("YOUR_ACHIEVEMENT_ID_ABROAD_35", "050", 1, ACHIEVEMENT_TYPE_NORMAL);
        achievements[36].SetUp("YOUR_ACHIEVEMENT_ID_ABROAD_36", "051", 1, ACHIEVEMENT_TYPE_NORMAL);
        achievements[37].SetUp("YOUR_ACHIEVEMENT_ID_ABROAD_37", "052", 1, ACHIEVEMENT_TYPE_NORMAL);
        achievements[38].SetUp("YOUR_ACHIEVEMENT_ID_ABROAD_38", "053", 1, ACHIEVEMENT_TYPE_NORMAL);
        achievements[39].SetUp("YOUR_ACHIEVEMENT_ID_ABROAD_39", "054", 1, ACHIEVEMENT_TYPE_NORMAL);
        achievements[40].SetUp("YOUR_ACHIEVEMENT_ID_ABROAD_40", "055", 1, ACHIEVEMENT_TYPE_NORMAL);
        achievements[41].SetUp("YOUR_ACHIEVEMENT_ID_ABROAD_41", "056", 1, ACHIEVEMENT_TYPE_NORMAL);
        achievements[42].SetUp("YOUR_ACHIEVEMENT_ID_ABROAD_42", "060", 1, ACHIEVEMENT_TYPE_NORMAL);
        achievements[43].SetUp("YOUR_ACHIEVEMENT_ID_ABROAD_43", "061", 1, ACHIEVEMENT_TYPE_NORMAL);
        achievements[44].SetUp("YOUR_ACHIEVEMENT_ID_ABROAD_44", "062", 1, ACHIEVEMENT_TYPE_NORMAL);
        achievements[45].SetUp("YOUR_ACHIEVEMENT_ID_ABROAD_45", "063", 1, ACHIEVEMENT_TYPE_NORMAL);
        achievements[46].SetUp("YOUR_ACHIEVEMENT_ID_ABROAD_46", "064", 1, ACHIEVEMENT_TYPE_NORMAL);
        achievements[47].SetUp("YOUR_ACHIEVEMENT_ID_ABROAD_47", "065", 1, ACHIEVEMENT_TYPE_NORMAL);
        achievements[48].SetUp("YOUR_ACHIEVEMENT_ID_ABROAD_48", "066", 1, ACHIEVEMENT_TYPE_NORMAL);
        achievements[49].SetUp("YOUR_ACHIEVEMENT_ID_ABROAD_49", "099", 1, ACHIEVEMENT_TYPE_MASTER);
    }

	//Google Play Gamesにログインします
	public void Authenticate(onComplete callback = null){
		// When the platform is inactive this returns at once and never invokes the callback.
		if (active == false) 
		{
			return;
		}

		try{
			// The result arrives asynchronously. On success the flag is set and pending unlocks
			// are re-sent before the callback runs. checkedAuth becomes true only after the
			// callback returns, whether or not sign-in succeeded.
			Social.localUser.Authenticate((bool success) => {
				if(success == true)
				{
					authenticated = true;
					CheckRemoteAchievementState();
				}
				
				if(callback != null)
				{
					callback(success);
				}
				checkedAuth = true;
			});
		}catch(Exception){
			if(callback != null)
			{
				callback(false);
			}
			checkedAuth = true;
		}
	}

	//アチーブメント一覧画面を表示
	public void ShowAchievements(){
		// Checks the cached flag, not the platform's own user state.
		if(authenticated == false)
		{
			return;
		}
		Social.ShowAchievementsUI ();
		DebugText ("show achieve");
	}

	//Google Play Gamesアカウントからサインアウトします
	public void SignOut(){
		// Does nothing when not signed in; otherwise the active platform is cast to
		// PlayGamesPlatform, which InitGooglePlayServices activated.
		if(authenticated == false)
		{
			return;
		}
		((GooglePlayGames.PlayGamesPlatform)Social.Active).SignOut ();
		// Clearing the flag makes ShowAchievements, ShowLeaderboardUI and any further reports do
		// nothing until the next successful Authenticate.
		authenticated = false;
		DebugText ("not login");
	}

	//ステータス取得
	public bool IsAuthenticated()
	{
		return authenticated;
	}

	/// <summary>
	/// Becomes true once an Authenticate attempt finishes through its callback or its exception
	/// path; stays false if Authenticate returned early.
	/// </summary>
	public bool IsCheckedAuth()
	{
		return checkedAuth;
	}

	/// <summary>
	/// Holds the value set in Awake; SocialButton hides itself when this is false.
	/// </summary>
	public bool IsActive()
	{
		return active;
	}
	
	private void DebugText (string str) {
		Debug.Log(str);
	}
	
	/// <summary>
	/// Saves progress to PlayerPrefs whether or not the user is signed in, and reports it to the
	/// service only when signed in. A successful report stores a "_UnlockRemote" flag, so
	/// CheckRemoteAchievementState will not send that entry again.
	/// </summary>
	private void SetAchievementProgress(int id, int progress){
		if(id < 0 && achievements.Count <= id){
			return;
		}
		string key = achievements [id].key;
		achievements[id].Save(progress);
		if(authenticated == true)
		{
			// The callback captures id and key, so it updates the right entry whenever the report
			// completes.
			Social.ReportProgress (key, progress, (bool success) => {
				if (success == true) {
					DebugText ("achievement progress succeeded");
					PlayerPrefs.SetInt (key + "_UnlockRemote", 1);
					achievements[id].unlockedRemote = true;
				} else {
					DebugText ("achievement progress failed");
				}
			});
		}
	}

	private void UnlockAchievement(int id){
		// 100 means full completion on the service's percentage scale, so every unlock reports the
		// achievement as finished.
		SetAchievementProgress (id, 100);
	}

	/// <summary>
	/// Reads only the global "AllAchievementCompleted" flag, where 1 means complete; its default of
	/// 0 keeps the master achievement locked.
	/// </summary>
	private bool IsCompleted(){
		             //マスター条件がいらない 1 条件に変更
		return PlayerPrefs.GetInt("AllAchievementCompleted",0) == 1;
	}

	/// <summary>
	/// Entries already marked unlocked are skipped, so repeated calls do not report them again.
	/// Example: entry 7 has local id "010" and norma 1, so once PlayerPrefs "010_Completed" reaches
	/// 1 it is reported at 100 and flagged "_Unlock".
	/// </summary>
	private void CheckUnlockAchievement(){
		for (int i = 0; i < achievements.Count; i++) {
			Achievement temp = achievements[i];
			//通常アチーブメントはそのまま適用
			if(temp.type == ACHIEVEMENT_TYPE_NORMAL){
				if(temp.unlocked == false && temp.norma <= PlayerPrefs.GetInt(temp.localId + "_Completed", 0)){
					UnlockAchievement(i);
					achievements[i].unlocked = true;
					// SetUp reads this "_Unlock" flag back on the next launch, so the entry stays
					// unlocked even if its counter later drops.
					PlayerPrefs.SetInt(achievements[i].key + "_Unlock", 1);
				}
			//マスターアチーブメントは条件を満たしたとき
			}else if(temp.type == ACHIEVEMENT_TYPE_MASTER){
				if(temp.unlocked == false && IsCompleted()){
					UnlockAchievement(i);
					achievements[i].unlocked = true;
                    PlayerPrefs.SetInt(achievements[i].key + "_Unlock", 1);
				}
			}
			
		}
	}

	/// <summary>
	/// Re-runs the local unlock check; the conditions are read fresh from PlayerPrefs on each call.
	/// </summary>
	public void updateAchievement(){
		CheckUnlockAchievement ();
	}

	/// <summary>
	/// Runs after each successful sign-in. It re-sends entries that are unlocked locally but have
	/// no confirmed remote report, such as those unlocked while signed out or whose report failed.
	/// </summary>
	private void CheckRemoteAchievementState(){
		for (int i = 0; i < achievements.Count; i++) {
			Achievement temp = achievements[i];
			if(temp.unlockedRemote == false && temp.unlocked == true)
			{
				UnlockAchievement(i);
			}
		}
	}

    /// <summary>
    /// Like ShowAchievements, returns silently unless signed in.
    /// </summary>
    public void ShowLeaderboardUI()
    {
        if (authenticated == false)
        {
            return;
        }
        Social.ShowLeaderboardUI();
        DebugText("show leaderboard");
    }

    /// <summary>
    /// Per-achievement record. key is the service id and also the PlayerPrefs prefix for progress,
    /// "_Unlock" and "_UnlockRemote". localId is the prefix of the "_Completed" counter, and norma
    /// is the count that counter must reach.
    /// </summary>
    public class Achievement
    {
        public string key;
		public int progress;
		public int norma;
		public bool unlocked;
		public bool unlockedRemote;
		public int type;
        public string localId;

        public Achievement(){}

        /// <summary>
        /// Loads saved state for the key; any stored value other than 1 counts as not unlocked.
        /// </summary>
        public void SetUp(string _key,string _localId, int _norma, int _type)
        {
			key = _key;
			progress = PlayerPrefs.GetInt (key, 0);
			norma = _norma;
			int flag = PlayerPrefs.GetInt(key + "_Unlock", 0);
			if(flag == 1)
			{
				unlocked = true;
			}else{
				unlocked = false;
			}
			int flag2 = PlayerPrefs.GetInt(key + "_UnlockRemote", 0);
			if(flag2 == 1)
			{
				unlockedRemote = true;
			}else{
				unlockedRemote = false;
			}
			type = _type;
            localId = _localId;
        }

        /// <summary>
        /// Writes progress to PlayerPrefs under the bare key; the caller stores the unlock flags
        /// separately.
        /// </summary>
        public void Save(int _progress)
        {
            progress = _progress;
            PlayerPrefs.SetInt(key, progress);
        }
    }
}
