/*
 * Runs the costume selection screen and saves the chosen costume in PlayerPrefs under
 * "PlayerCostume". On start it finds the detail panel and the costume list by child name, marks
 * the saved costume's button, and picks the background sprite. SetCostumeDetail turns a costume
 * name into a number through GetCostumeNum, which also fills the localized title and description,
 * and then shows either the locked view or the unlocked view. The saved value is 0 for none and 1
 * to 6 for Red, Blue, Green, Yellow, White and Purple. SaveCostume and ResetSelect act on the name
 * and number stored by the last SetCostumeDetail call, so that call has to come first.
 */
using UnityEngine;
using UnityEngine.UI;
using Localization;

public class StyleSceneCanvas : MonoBehaviour
{
	private GameObject costumeDetail;
	private GameObject detailTitle;
	private GameObject detailDesc;
	private GameObject detailSwitch;
	private GameObject costumeList;

	public GameObject background;
	public Sprite[] backgroundSprites;

	public GameObject detailImage;
	public GameObject lockDetail;
	public Sprite[] costumeSprites;
	public Sprite[] costumeLockSprites;

	/// <summary>
	/// These two fields hold the costume last opened in the detail panel, and SaveCostume and
	/// ResetSelect read them.
	/// </summary>
	private string costumeName;
	private int costumeNum;

	// Use this for initialization
	void Start () {
		FlurryManager.logEvent("CostumeScene");
		SoundManager.Instance.PlayBGM((int)BGM.START);

		// The lookups use exact child names and must come before SelectCostumeButton, which reads
		// costumeList.
		costumeDetail = gameObject.transform.FindChild("CostumeDetail").gameObject;
		detailTitle = costumeDetail.transform.FindChild("DetailTitle").gameObject;
		detailDesc = costumeDetail.transform.FindChild("DetailDesc").gameObject;
		detailSwitch = costumeDetail.transform.FindChild("DetailSwitch").gameObject;
		costumeList = gameObject.transform.FindChild("CostumeList").gameObject;

		SelectCostumeButton();

		// LastAreaCount is used directly as an index, so backgroundSprites needs an entry for
		// every area count the game can store.
		background.GetComponent<SpriteRenderer>().sprite = backgroundSprites[GlobalManager.LastAreaCount];

		// Only the title changes for Japanese: its size and font are replaced, and the description
		// keeps its defaults.
		if(Application.systemLanguage == SystemLanguage.Japanese)
		{
			detailTitle.GetComponent<Text>().fontSize = 110;
			detailTitle.GetComponent<Text>().font = FontManager.Instance.GetJapaneseFont();
		}
	}

	/**
	 * コスチューム詳細設定
	 */
	public void SetCostumeDetail(string name, bool lockJudge){
		costumeName = name;
		// GetCostumeNum returns 1 to 6 and fills the title and description texts even when the
		// locked view then hides them. For example, "Green" gives 3, and the sprite arrays below
		// are read at index 2.
		costumeNum = GetCostumeNum(costumeName);

		if(lockJudge){
			detailImage.GetComponent<Image>().sprite = costumeLockSprites[costumeNum - 1];
			// The locked and unlocked artwork use different sizes, 416x604 and 273x527, so the
			// size is set on every call.
			detailImage.GetComponent<RectTransform>().sizeDelta =  new Vector2(416,604);
			detailTitle.SetActive(false);
			detailDesc.SetActive(false);
			lockDetail.SetActive(true);
			detailSwitch.SetActive(false);
			SetLockText(costumeName);
		}else{
			detailImage.GetComponent<Image>().sprite = costumeSprites[costumeNum - 1];
			detailImage.GetComponent<RectTransform>().sizeDelta = new Vector2(273,527);
			detailTitle.SetActive(true);
			detailDesc.SetActive(true);
			lockDetail.SetActive(false);
			detailSwitch.SetActive(true);
		}

		//切り替えスイッチ設定
		if(costumeNum == PlayerPrefs.GetInt("PlayerCostume")){
			detailSwitch.GetComponent<Toggle>().isOn = true;
		}else{
			detailSwitch.GetComponent<Toggle>().isOn = false;
		}

		costumeDetail.SetActive(true);
	}

	/**
	 * コスチューム詳細を閉じる
	 */
	public void CloseCostumeDetail(){
		costumeDetail.SetActive(false);
	}

	/**
	 * コスチューム初期選択ボタン
	 */
	public void SelectCostumeButton(){
		// This local variable hides the field and holds the saved number, not the costume shown in
		// the panel.
		int costumeNum = PlayerPrefs.GetInt("PlayerCostume");

		//ボタン初期化
		for(int i = 0; i < costumeList.transform.childCount; i++)
		{
			costumeList.transform.GetChild(i).gameObject.GetComponent<CostumeButton>().SwitchToNotSelected();
		}

		//選択中コスチュームをセット
		switch(costumeNum)
		{
			case 1:
				costumeList.transform.GetChild(0).gameObject.GetComponent<CostumeButton>().SwitchToSelected();
				break;

			case 2:
				costumeList.transform.GetChild(1).gameObject.GetComponent<CostumeButton>().SwitchToSelected();
				break;

			case 3:
				costumeList.transform.GetChild(2).gameObject.GetComponent<CostumeButton>().SwitchToSelected();
				break;

			case 4:
				costumeList.transform.GetChild(3).gameObject.GetComponent<CostumeButton>().SwitchToSelected();
				break;

			case 5:
				costumeList.transform.GetChild(4).gameObject.GetComponent<CostumeButton>().SwitchToSelected();
				break;

			case 6:
				costumeList.transform.GetChild(5).gameObject.GetComponent<CostumeButton>().SwitchToSelected();
				break;

			default:
				break;
		}
	}

	/**
	 * 選択中コスチュームを解除
	 */
	public void ResetSelect(){
		// The choice is cleared only when the panel shows the saved costume. The saved value then
		// becomes 0 and every button is unselected.
		if(costumeNum == PlayerPrefs.GetInt("PlayerCostume")){
			PlayerPrefs.SetInt("PlayerCostume",0);

			//ボタン初期化
			for(int i = 0; i < costumeList.transform.childCount; i++)
			{
				costumeList.transform.GetChild(i).gameObject.GetComponent<CostumeButton>().SwitchToNotSelected();
			}
		}
	}

	/**
	 * 選択中コスチューム保存
	 */
	public void SaveCostume(){
		// The numbers here follow the same name order as GetCostumeNum, and an unrecognised name
		// saves 0. The buttons are not redrawn here.
		switch(costumeName){
		case "Red":
			PlayerPrefs.SetInt("PlayerCostume",1);
			break;
		case "Blue":
			PlayerPrefs.SetInt("PlayerCostume",2);
			break;
		case "Green":
			PlayerPrefs.SetInt("PlayerCostume",3);
			break;
		case "Yellow":
			PlayerPrefs.SetInt("PlayerCostume",4);
			break;
		case "White":
			PlayerPrefs.SetInt("PlayerCostume",5);
			break;
		case "Purple":
			PlayerPrefs.SetInt("PlayerCostume",6);
			break;
		default:
			PlayerPrefs.SetInt("PlayerCostume",0);
			break;
		}
	}

	/**
	 * コスチュームナンバー取得
	 */
	public int GetCostumeNum(string name){
		switch(name){
		case "Red":
			detailTitle.GetComponent<Text>().text = LocalizeLanguage.Get("CostumeChange:TitleHero");
			detailDesc.GetComponent<Text>().text = LocalizeLanguage.Get("CostumeChange:DescHero");
			return 1;
		case "Blue":
			detailTitle.GetComponent<Text>().text = LocalizeLanguage.Get("CostumeChange:TitleMarin");
			detailDesc.GetComponent<Text>().text = LocalizeLanguage.Get("CostumeChange:DescMarin");
			return 2;
		case "Green":
			detailTitle.GetComponent<Text>().text = LocalizeLanguage.Get("CostumeChange:TitleSavanna");
			detailDesc.GetComponent<Text>().text = LocalizeLanguage.Get("CostumeChange:DescSavanna");
			return 3;
		case "Yellow":
			detailTitle.GetComponent<Text>().text = LocalizeLanguage.Get("CostumeChange:TitleAngel");
			detailDesc.GetComponent<Text>().text = LocalizeLanguage.Get("CostumeChange:DescAngel");
			return 4;
		case "White":
			detailTitle.GetComponent<Text>().text = LocalizeLanguage.Get("CostumeChange:TitleProtect");
			detailDesc.GetComponent<Text>().text = LocalizeLanguage.Get("CostumeChange:DescProtect");
			return 5;
		case "Purple":
			detailTitle.GetComponent<Text>().text = LocalizeLanguage.Get("CostumeChange:TitleJoker");
			detailDesc.GetComponent<Text>().text = LocalizeLanguage.Get("CostumeChange:DescJoker");
			return 6;
		default:
			return 0;
		}
	}

	/**
	 * ロック時テキストセット
	 */
	public void SetLockText(string name){
		// A lock message is written only for the six known names; any other name leaves the
		// previous text in place.
		switch(name){
		case "Red":
			lockDetail.GetComponent<Text>().text = LocalizeLanguage.Get("CostumeChange:LockHero");
			break;
		case "Blue":
			lockDetail.GetComponent<Text>().text = LocalizeLanguage.Get("CostumeChange:LockMarin");
			break;
		case "Green":
			lockDetail.GetComponent<Text>().text = LocalizeLanguage.Get("CostumeChange:LockSavanna");
			break;
		case "Yellow":
			lockDetail.GetComponent<Text>().text = LocalizeLanguage.Get("CostumeChange:LockAngel");
			break;
		case "White":
			lockDetail.GetComponent<Text>().text = LocalizeLanguage.Get("CostumeChange:LockProtect");
			break;
		case "Purple":
			lockDetail.GetComponent<Text>().text = LocalizeLanguage.Get("CostumeChange:LockJoker");
			break;
		default:
			break;
		}
	}
}
