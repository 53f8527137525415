/*
 * Holds game-wide state in static fields and maps an area index to its stage scene names. The
 * single kept instance owns the parameter table, a set of float modifiers keyed by string. Start
 * and SetCharacter rebuild that table with defaults, and SetCharacter then raises some values for
 * the chosen character number. GetParameter returns the current dictionary, so a caller holding an
 * older reference will not see later rebuilds.
 */
using UnityEngine;
using System.Collections.Generic;

public class GlobalManager : SingletonMonoBehaviour<GlobalManager>{
	
	public enum Area {
		AREA1,
		AREA2,
		AREA3,
		AREA4,
		AREA5,
		AREA6,
		AREAEX
	};
	public static int LastAreaCount = 0;
	public static string LastStageName = "Stage1-1";
	public static int LastStageIndex = 0;
	public static int LastAreaIndex = 0;
	public static bool CheckClear = false;
	public static bool GameFinish = false;
	public static int CurrentFloor = 0;
	public static float CurrentTime = 0;
	public static bool isContinue = false;
	public static int Star1;
	public static int Star2 = 10;
	public static int Star3 = 30;
	
	private static Dictionary<string,float> parameter;
	
	/// <summary>
	/// Area 1 and any index outside the enum fall back to the Stage1 names; index 6 (AREAEX)
	/// returns three names, and every other area returns five.
	/// </summary>
	public static string[] GetStageNames(int index){
		string[] StageNames = {
			"Stage1-1",
			"Stage1-2",
			"Stage1-3",
			"Stage1-4",
			"Stage1-5"
		};
		switch(index){
		case (int)Area.AREA1:
			break;
		case (int)Area.AREA2:
			{
				string[] s = {
					"Stage2-1",
					"Stage2-2",
					"Stage2-3",
					"Stage2-4",
					"Stage2-5"
				};
				StageNames = s;
				break;
			}
		case (int)Area.AREA3:
			{
				string[] s = {
					"Stage3-1",
					"Stage3-2",
					"Stage3-3",
					"Stage3-4",
					"Stage3-5"
				};
				StageNames = s;
				break;
			}
		case (int)Area.AREA4:
			{
				string[] s = {
					"Stage4-1",
					"Stage4-2",
					"Stage4-3",
					"Stage4-4",
					"Stage4-5"
				};
				StageNames = s;
				break;
			}
		case (int)Area.AREA5:
			{
				string[] s = {
					"Stage5-1",
					"Stage5-2",
					"Stage5-3",
					"Stage5-4",
					"Stage5-5"
				};
				StageNames = s;
				break;
			}
		case (int)Area.AREA6:
			{
				string[] s = {
					"Stage6-1",
					"Stage6-2",
					"Stage6-3",
					"Stage6-4",
					"Stage6-5"
				};
				StageNames = s;
				break;
			}
		case (int)Area.AREAEX:
			{
				string[] s = {
					"StageEX-1",
					"StageEX-2",
					"StageEX-3"
				};
				StageNames = s;
				break;
			}
		}
		return StageNames;
	}
	
	public void Awake(){
		if(this != Instance){
			Destroy(this);
			return;
		}
			
		DontDestroyOnLoad(gameObject);
	}
	
	void SetCharacter(int num){
		
		// Resets every key to its default first, so one character's boosts never carry over to the
		// next; case 6 sets all five boosts together.
		Initialize();
		parameter["color"]=num;
		
		switch(num){
			case 0:
				break;
			case 1:
				parameter["power"]=2;
				break;
			case 2:
				parameter["length"]=2;
				break;
			case 3:
				parameter["num"]=2;
				break;
			case 4:
				parameter["gameOver"]=2;
				break;
			case 5:
				parameter["barrier"]=1;
				break;
			case 6:
				parameter["power"]=2;
				parameter["length"]=2;
				parameter["num"]=2;
				parameter["gameOver"]=2;
				parameter["barrier"]=1;
				break;
			default:
				break;
		}
	}
	
	void Start () {
		Initialize();
	}

	/// <summary>
	/// Each call replaces the dictionary with a new one, which is why Add does not fail on keys
	/// that already exist.
	/// </summary>
	void Initialize(){
		//パラメータを宣言
		parameter = new Dictionary<string,float>();
		
		//数値を入力
		parameter.Add("color",0);		//カラー
		parameter.Add("power",1);		//パワー
		parameter.Add("length",1);		//長さ
		parameter.Add("speed",1);		//スピード
		parameter.Add("num",1);			//数
		parameter.Add("gameOver",1);	//落ち
		parameter.Add("lightDown",0);	//光の減り
		parameter.Add("slowDown",0);	//スロウ
		parameter.Add("timeDown",0);	//残像の減り
		parameter.Add("alwaysLightDown",0);	//常時光の減り
		parameter.Add("barrier",0);		//バリア
	}
	
	/// <summary>
	/// Returns null until Initialize has run on the kept instance.
	/// </summary>
	public static Dictionary<string,float> GetParameter(){
		return parameter;
	}
}
