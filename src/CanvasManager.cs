/*
 * Runs one play of a stage on its canvas. It puts the player and camera on the current floor and
 * keeps the player kinematic until the start banner has shown. It then watches the floor count and
 * ends the run either by a clear (floor past goalFloor) or by a game over, with a guard so only
 * one ending acts. On a clear it scores the time and compares it with the stored best time. It
 * blinks new costume and best-time markers from Update, records per-stage and per-area costume
 * clears through ScoreRanking, and moves the saved unlock frontier forward. Other objects read
 * gameStartJudge and gameOverJudge to tell which phase the run is in.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class CanvasManager : MonoBehaviour {

    /// <summary>
    /// Sprites for one, two and three stars, indexed 0 to 2 by SetStar1 to SetStar3.
    /// </summary>
    public Sprite[] starSprites;
    public GameObject stars;

    private GameObject gameStart;
    private GameObject gameClear;
    private GameObject gameOver;

    /// <summary>
    /// One sprite per floor, indexed by CurrentFloor - 1, so it needs at least goalFloor entries.
    /// </summary>
    public Sprite[] floorSprites;
    private GameObject floorGUI;

    private GameObject camera;
    private GameObject player;

    /// <summary>
    /// Best time saved for this stage, read once in Start; GetFloat gives 0 when the key is absent.
    /// </summary>
    private float bestTime;

    /// <summary>
    /// Both flags start true and DeleteGameStart clears both; gameOverJudge turns true again when
    /// either ending begins, so the pair marks before start, playing, and finished.
    /// </summary>
    private bool gameStartJudge;
    private bool gameOverJudge;

    private int goalFloor;
    public GameObject timeScore;
    public GameObject bestTimeScore;

    public GameObject tutorial;
    public GameObject stageOpen;

    /// <summary>
    /// Indexed by costume number, both by the worn costumeInt and by ClearMethod's walk over the
    /// seven-entry costume records.
    /// </summary>
    public GameObject[] costumeSprites;
    private int costumeInt;
    /// <summary>
    /// costumeClear starts the worn-costume blink in Update, and costumeCount counts its opaque
    /// phases.
    /// </summary>
    private bool costumeClear;
    private float costumeTime;
    private bool costumeJ;
    private int costumeCount;

    public GameObject bestTimeImage;
    /// <summary>
    /// Set by ClearMethod when this run becomes the best time, which starts the best-time blink.
    /// </summary>
    private bool bestTimeJudge;
    private float bestTimeTimer;
    private bool bestTimeJ;

    /// <summary>
    /// Time times ten, shown as points and sent with the clear event.
    /// </summary>
    private float resultPoint;

    void Start () {
        // _Enter_ is logged on every visit, while the _Once_ key in PlayerPrefs lets the second
        // event fire only on the first visit to this stage.
        FlurryManager.logEvent( "_Enter_" + GlobalManager.LastStageName);
        if( !PlayerPrefs.HasKey("_Once_" + GlobalManager.LastStageName)) {

            PlayerPrefs.SetInt( "_Once_" + GlobalManager.LastStageName, 1);
            FlurryManager.logEvent( "_Once_" + GlobalManager.LastStageName);
        }
        gameStart = gameObject.transform.FindChild("GameStart").gameObject;
        gameClear = gameObject.transform.FindChild("ResultModal").gameObject;
        gameOver = gameObject.transform.FindChild("GameOverModal").gameObject;
        floorGUI = gameObject.transform.FindChild("Floor").gameObject;

        player = GameObject.FindWithTag("Player");
        camera = GameObject.FindWithTag("MainCamera");
        bestTime = PlayerPrefs.GetFloat(GlobalManager.LastStageName);

        gameStartJudge = true;
        gameOverJudge = true;

        goalFloor = 10;

        // A fresh run restarts at floor 1 and leaves the floor image alone; a continue keeps the
        // current floor and shows its sprite.
        if( !GlobalManager.isContinue) GlobalManager.CurrentFloor = 1;
        else floorGUI.GetComponent<Image>().sprite = floorSprites[GlobalManager.CurrentFloor-1];

        // Each floor is 160 units tall: on floor 3 the camera sits at y 320 and the player at 315,
        // kinematic until DeleteGameStart frees it.
        player.transform.position = new Vector2(0, (GlobalManager.CurrentFloor-1) * 160 -5);
        player.GetComponent<Rigidbody2D>().isKinematic = true;
        camera.transform.position = new Vector3( 0, (GlobalManager.CurrentFloor-1) * 160, 0);
        // LastAreaCount 0 or 1 plays BGM 1, later areas BGM 2.
        if( GlobalManager.LastAreaCount < 2) SoundManager.Instance.PlayBGM(1);
        else SoundManager.Instance.PlayBGM(2);

        costumeClear = false;
        costumeInt = PlayerPrefs.GetInt("PlayerCostume");
        costumeTime = 0f;
        costumeJ = false;
        costumeCount = 0;

        bestTimeJudge = false;
        bestTimeTimer = 0f;
        bestTimeJ = false;

        // Only a fresh run of Stage1-1 opens the tutorial; SetGameStart acts only on false, so the
        // true call here does nothing and the start waits for the false call that CountDown sends.
        if( !GlobalManager.isContinue && Application.loadedLevelName == "Stage1-1") {
            tutorial.SetActive(true);
            tutorial.SendMessage("OpenTutorial");
        } else {
            SetGameStart(true);
        }
        //リザルトチェック用
        GlobalManager.GameFinish = false;
    }
	
	void Update () {

        // Fires every frame once the floor passes goalFloor (floor 11 of 10); the gameOverJudge
        // guard in SetClear lets only the first call act.
        if( GlobalManager.CurrentFloor > goalFloor) SetClear(true);

        // Every 0.2 s the worn costume icon flips between 40% and full alpha, starting opaque; the
        // fifth opaque phase ends it, nine flips or about 1.8 s after ClearMethod set
        // costumeClear, leaving it opaque.
        if( costumeClear)
        {
        costumeTime += Time.deltaTime;
        if( costumeTime >= 0.2f)
        {
            if( costumeJ)
            {
                costumeSprites[costumeInt].GetComponent<Image>().color = new Color(1f,1f,1f,0.4f);
            } else
            {
                costumeSprites[costumeInt].GetComponent<Image>().color = new Color(1f,1f,1f,1f);
                    costumeCount ++;
                    if( costumeCount == 5) costumeClear = false;
            }

            costumeTime = 0f;
            costumeJ = !costumeJ;
        }
        }

        // The best-time marker flips between hidden and visible every 0.5 s for as long as
        // bestTimeJudge stays set.
        if( bestTimeJudge)
        {
            bestTimeTimer += Time.deltaTime;
            if( bestTimeTimer >= 0.5f)
            {
                if( bestTimeJ) bestTimeImage.GetComponent<Image>().color = new Color(1f,1f,1f,0f);
                else bestTimeImage.GetComponent<Image>().color = new Color(1f,1f,1f,1f);

                bestTimeTimer = 0f;
                bestTimeJ = !bestTimeJ;
            }
        }
    }

    /// <summary>
    /// Shows the start banner, hides it 0.5 s later through DeleteGameStart and tells the player to
    /// set its sprite; a true argument does nothing.
    /// </summary>
    void SetGameStart(bool judge)
    {
        if( !judge) {
            gameStart.SetActive(true);
            Invoke("DeleteGameStart",0.5f);
            player.SendMessage("SetSprite", true);
        }
    }

    /// <summary>
    /// Ends the start phase: clearing both flags lets SetGameOver and SetClear act and starts
    /// DestroySecondLater timers, and the player is handed back to physics.
    /// </summary>
    private void DeleteGameStart() {
        gameStartJudge = false;
        gameOverJudge = false;
        gameStart.SetActive(false);
        SoundManager.Instance.PlayVoice(3);
        player.GetComponent<Rigidbody2D>().isKinematic = false;
    }

    /// <summary>
    /// Ignored before play starts and after an ending; otherwise spawns the GameOver effect,
    /// destroys the player and shows the modal 0.7 s later.
    /// </summary>
    private void SetGameOver(bool judge)
    {
        if( gameOverJudge) return;

        //ゲームオーバー演出
        GameObjectPool pool = GameObjectPool.GetPool("GameOver");
        Transform t = pool.GetInstance(gameObject.transform.position);
        // The pool is passed so the effect can release itself, as DestroyEffect.InstanceMethod
        // does.
        t.SendMessage("InstanceMethod", pool);

        Destroy(player);

        gameOverJudge = true;

        //フロートが初期化されていたとき（0f）保存.
        if( !PlayerPrefs.HasKey(GlobalManager.LastStageName)) PlayerPrefs.SetFloat(GlobalManager.LastStageName, 0f);

        SoundManager.Instance.PlayVoice(0);
        Invoke("GameOverMethod",0.7f);
        //リザルトチェック用
        GlobalManager.GameFinish = true;
    }

    private void GameOverMethod()
    {
        //ここのタイミングでBGM切り替え
        SoundManager.Instance.PlayBGM(3);
        SoundManager.Instance.StopLoopSE();
        Timer.checkAlert = false;
        gameOver.SetActive(true);

        //リザルトチェック用
        GlobalManager.CheckClear = false;
    }

    //クリア演出はここから
    private void SetClear( bool judge)
    {
        // Same guard as SetGameOver, so a clear can't follow a game over or repeat from Update.
        if( gameOverJudge) return;


        gameOverJudge = true;
        // The player is frozen upright and static before the clear effect plays.
        player.transform.rotation = new Quaternion(0, 0, 0, 0);
        player.GetComponent<Rigidbody2D>().isKinematic = true;
        player.SendMessage("SetSprite", false);

        //クリア演出
        GameObjectPool pool = GameObjectPool.GetPool("StageClearEffect");
        // y 1600 is the camera height of floor 11, (11 - 1) * 160, the floor that triggers the
        // clear.
        Transform t = pool.GetInstance(new Vector3(0,1600,0));
        t.SendMessage("InstanceMethod", pool);

        // Results appear one second after the clear effect starts.
        Invoke("ClearMethod",1);

        //リザルトチェック用
        GlobalManager.GameFinish = true;
    }

    //ここからはコーデを習得できたかなどのチェック.
    private void ClearMethod()
    {
        // 12.3 becomes 123pt; below, a larger time counts as the better result.
        resultPoint = GlobalManager.CurrentTime * 10;
        
        //フロリー報告.
        string flurryTitle = "_Clear_" + GlobalManager.LastStageName;
        Hashtable flurryTable = new Hashtable();
        flurryTable.Add ("type", costumeInt);
        flurryTable.Add ("point", resultPoint);
        FlurryManager.logEvent( flurryTitle, flurryTable);

        gameClear.SetActive(true);
        SoundManager.Instance.PlaySE(2);
        SoundManager.Instance.PlayVoice(2);
        SoundManager.Instance.PlayBGM(3);
        SoundManager.Instance.StopLoopSE();
        Timer.checkAlert = false;

        //リザルトチェック用
        GlobalManager.CheckClear = true;

        Text scoreText = timeScore.GetComponent<Text>();

        scoreText.text = resultPoint + "pt";

        scoreText = bestTimeScore.GetComponent<Text>();

        //ベストタイムとの比較.
        if( PlayerPrefs.HasKey(GlobalManager.LastStageName))
        {
            // The stored best stays only when it is strictly greater; an equal or larger time
            // replaces it and starts the best-time blink, and so does a first clear with no stored
            // key.
            if( bestTime > GlobalManager.CurrentTime)
            {
                // Shows the old best rounded to one decimal then scaled: 15.27 shows as 153pt, and
                // the stored value is left as it is.
                scoreText.text = float.Parse(bestTime.ToString("f1")) * 10 + "pt";
            } else
            {
                scoreText.text = resultPoint + "pt";
                PlayerPrefs.SetFloat(GlobalManager.LastStageName, GlobalManager.CurrentTime);
                bestTimeJudge = true;
            }
        } else
        {
            scoreText.text = resultPoint + "pt";
            PlayerPrefs.SetFloat(GlobalManager.LastStageName, GlobalManager.CurrentTime);
            bestTimeJudge = true;
        }

        GameObjectPool pool = GameObjectPool.GetPool("BestScoreEffect");
        Transform t = pool.GetInstance(new Vector3(0,1600,0));

        // Each star threshold met schedules its sprite 0.2 s apart; later calls overwrite the same
        // image, so the highest star reached ends up shown, each with its own sound.
        if (GlobalManager.CurrentTime > GlobalManager.Star1) Invoke("SetStar1", 0.2f);
        if (GlobalManager.CurrentTime >= GlobalManager.Star2) Invoke("SetStar2", 0.4f);
        if(GlobalManager.CurrentTime >= GlobalManager.Star3) Invoke("SetStar3", 0.6f);

        //エリアごとに、ステージごとにコスト保存.
        if( !PlayerPrefs.HasKey("ClearCostume"+GlobalManager.LastAreaIndex)) ScoreRanking.Instance.Initialize("ClearCostume"+GlobalManager.LastAreaIndex, "0,0,0,0,0,0,0");
        if( !PlayerPrefs.HasKey("ClearCostume"+GlobalManager.LastStageName)) ScoreRanking.Instance.Initialize("ClearCostume"+GlobalManager.LastStageName, "0,0,0,0,0,0,0");

        // Dims every costume still at zero for this stage; the check runs before SaveRanking is
        // called with costumeInt, so costumeClear is set when the worn costume was still zero for
        // this stage.
        for( int c = 0; c < costumeSprites.Length; c++)
        {
            if (ScoreRanking.Instance.GetRanking ("ClearCostume" + GlobalManager.LastStageName) [c] == 0) {
                costumeSprites[c].GetComponent<Image>().color = new Color(1f,1f,1f,0.4f);
                if( c == costumeInt) costumeClear = true;
            }
        }

        ScoreRanking.Instance.SaveRanking ("ClearCostume" + GlobalManager.LastStageName, costumeInt);

        // The worn costume is shown fully opaque whether or not the loop just dimmed it.
        costumeSprites[costumeInt].GetComponent<Image>().color = new Color(1f,1f,1f,1f);

        //エリアのコスチューム習得判定
        if (ScoreRanking.Instance.GetRanking ("ClearCostume" + GlobalManager.LastAreaIndex) [PlayerPrefs.GetInt("PlayerCostume")] == 0) {

            bool b = false;
            string[] names = GlobalManager.GetStageNames(GlobalManager.LastAreaIndex);

            for( int i = 0; names.Length > i; i++)
            {
                if (ScoreRanking.Instance.GetRanking ("ClearCostume" + names[i]) [PlayerPrefs.GetInt("PlayerCostume")] == 0) {
                    b = true;
                    break;
                }
            }

            if( !b)
            {
            ScoreRanking.Instance.SaveRanking("ClearCostume"+GlobalManager.LastAreaIndex, PlayerPrefs.GetInt("PlayerCostume"));
            Debug.Log( "Area" + (GlobalManager.LastAreaIndex + 1)+"コスチューム番号" + PlayerPrefs.GetInt("PlayerCostume") + "でクリア");
            // The key joins 0, the costume and the area index: costume 2 in area index 3 gives
            // 023_Completed.
            PlayerPrefs.SetInt("0"+PlayerPrefs.GetInt("PlayerCostume")+GlobalManager.LastAreaIndex+"_Completed", 1);
            SocialUtility.Instance.updateAchievement();
            //オールコンプリート
            if (ScoreRanking.Instance.GetRanking("ClearCompleted")[6] == 1)
            {
                bool flag = false;
                for (int j = 0; j < 7; j++) {
                    for (int Cpt = 0; Cpt < 7; Cpt++) {
                        if (ScoreRanking.Instance.GetRanking ("ClearCostume" + j) [Cpt] == 0) {
                            flag = true;
                            break;
                        }
                    }
                }
                if (!flag) {
                    FlurryManager.logEvent( "AllCostumeStageClear");
                    Debug.Log("全コスチュームでクリアしました");
                    PlayerPrefs.SetInt("CostumeJudge",0);
                    PlayerPrefs.SetInt ("AllAchievementCompleted", 1);


                }
            }
            }

        }

        //エリア解放と、エリア内でのステージ解放システム.
        bool areaJudge = false;
        bool costumeJudge = false;
        //解禁の順番が違うとおかしな挙動をするので気を付ける.
        
        //エリアが解放されていなかったとき
        if (PlayerPrefs.GetInt("LastClearedArea") != (int)GlobalManager.Area.AREAEX && ScoreRanking.Instance.GetRanking("ClearCompleted")[GlobalManager.LastAreaCount+1] == 0)
        {
            for (int i = 0 ; i < 5; i++)
            {
                string key = "Stage"+(GlobalManager.LastAreaCount+1)+"-" + (i + 1);

                if (!PlayerPrefs.HasKey(key)){
                    costumeJudge = true;
                    break;
                }

                float num = PlayerPrefs.GetFloat(key);
                if (num < GlobalManager.Star3){
                    costumeJudge= true;
                    break;
                }
            }

            //コスチュームポップアップの判定
            if (!costumeJudge) {
                PlayerPrefs.SetInt ("CostumeOpenFlag", 1);
                ScoreRanking.Instance.SaveRanking ("ClearCompleted", GlobalManager.LastAreaCount + 1);
            }
        }

        //エリアEXは、達人モード（すべてのエリアをやりこんで、すべてのコスチュームを獲得）していると解放.
        //すべてのコスチュームを習得したのでここから下 どうしてもここから下が処理されてしまうので、個々の基準を明確にするように気を付ける.
        if (PlayerPrefs.GetInt("LastClearedArea") == 5 && PlayerPrefs.GetInt("LastClearedStage") == 4)
        {
            for( int j = 0; j < 7; j++)
            {
                if (ScoreRanking.Instance.GetRanking ("ClearCompleted")[j] == 0)
                {
                    areaJudge = true;
                    break;
                }
            }

            //エリアが解放できているとき
            if( !areaJudge)
            {
                PlayerPrefs.SetInt("LastClearedArea",PlayerPrefs.GetInt("LastClearedArea") + 1);
                PlayerPrefs.SetInt("LastClearedStage",0);
                StageOpen("Stage","EX", "1");
            }
        } else  if( PlayerPrefs.GetInt("LastClearedArea") == GlobalManager.LastAreaCount)
        {
            //最終ステージでないとき
            if( PlayerPrefs.GetInt("LastClearedStage") != 4)
            {
                //解放状態と、クリアしたステージが一致していたとき（次のステージが解放された時 Clearedで解放とは逆で鍵が開いてない状態を指している点に注意）
                if (GlobalManager.LastStageIndex == PlayerPrefs.GetInt("LastClearedStage"))
                {
                    // In AREAEX the frontier stops at stage 2.
                    if( PlayerPrefs.GetInt("LastClearedArea") == (int)GlobalManager.Area.AREAEX && PlayerPrefs.GetInt("LastClearedStage") == 2)
                    {
                        
                    } else
                    {
                        // Moves the frontier up by one and shows it 1-based: clearing stage index
                        // 1 in area index 1 stores 2 and shows Stage 2-3.
                        PlayerPrefs.SetInt("LastClearedStage",GlobalManager.LastStageIndex+1);
                        StageOpen("Stage",(PlayerPrefs.GetInt("LastClearedArea") + 1).ToString(),(PlayerPrefs.GetInt("LastClearedStage") + 1).ToString());
                    }
                }
            }else
            {
              //最終ステージだったとき
              if( GlobalManager.LastStageIndex == PlayerPrefs.GetInt("LastClearedStage"))
                {
                    // Clearing stage index 4 moves the frontier to the first stage of the next
                    // area: from area index 1 it stores area 2, stage 0 and shows 3-1.
                    PlayerPrefs.SetInt("LastClearedArea",GlobalManager.LastAreaCount+1);
                    PlayerPrefs.SetInt("LastClearedStage",0);
                    StageOpen("Stage",(PlayerPrefs.GetInt("LastClearedArea") + 1).ToString(),(PlayerPrefs.GetInt("LastClearedStage") + 1).ToString());
                }
            }

        }
    }


    /// <summary>
    /// Each star method swaps the one stars image and plays SE 20, run in star order by the delays
    /// in ClearMethod.
    /// </summary>
    private void SetStar1()
    {
        stars.GetComponent<Image>().sprite = starSprites[0];
        SoundManager.Instance.PlaySE(20);
    }
    private void SetStar2()
    {
        stars.GetComponent<Image>().sprite = starSprites[1];
        SoundManager.Instance.PlaySE(20);
    }
    private void SetStar3()
    {
        stars.GetComponent<Image>().sprite = starSprites[2];
        SoundManager.Instance.PlaySE(20);
    }

    /// <summary>
    /// In AREAEX, Stage calls show the popup as AreaEx/EX and skip num2 "4"; other Stage calls pass
    /// their text through, and Area or AreaEX titles go to SetAreaOpen instead.
    /// </summary>
    private void StageOpen(string title, string num, string num2)
    {

        if( title == "Stage")
        {
            if( PlayerPrefs.GetInt("LastClearedArea") == (int)GlobalManager.Area.AREAEX)
            {
                if( num2 == "4")
                {
                } else
                {
                    stageOpen.SetActive(true);
                    stageOpen.GetComponent<StageOpenPopUp>().SetStageOpen("AreaEx", "EX", num2);
                }
            } else
            {
                stageOpen.SetActive(true);
                stageOpen.GetComponent<StageOpenPopUp>().SetStageOpen(title, num, num2);
            }
        } else if (title == "Area")
        {
            stageOpen.SetActive(true);
            stageOpen.GetComponent<StageOpenPopUp>().SetAreaOpen(title, num);
        } else if (title == "AreaEX")
        {
            stageOpen.SetActive(true);
            stageOpen.GetComponent<StageOpenPopUp>().SetAreaOpen(title, num);
        }
    }

    /// <summary>
    /// Moves up one floor; the sprite changes only up to goalFloor, and floor goalFloor + 1 is left
    /// for Update to turn into a clear.
    /// </summary>
    private void SetFloor()
    {
        GlobalManager.CurrentFloor ++;

        if( GlobalManager.CurrentFloor <= goalFloor) floorGUI.GetComponent<Image>().sprite = floorSprites[GlobalManager.CurrentFloor-1];

    }

    /// <summary>
    /// DestroySecondLater reads both flags to tell the start phase, play and the finished run
    /// apart.
    /// </summary>
    public bool GetGameStartJudge()
    {
        return gameStartJudge;
    }

    public bool GetGameOverJudge()
    {
        return gameOverJudge;
    }

    public GameObject GetFloorGUI()
    {
        return floorGUI;
    }
}
