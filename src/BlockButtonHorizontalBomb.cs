using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Encyclopedia button for the horizontal bomb. The picture and title are shared with the vertical
/// bomb, and only the description key differs.
/// </summary>
public class BlockButtonHorizontalBomb : MonoBehaviour {
		GameObject canvas;
		int imageId;
		string title;
		string desc = "(HORIZONTAL)";

		// Use this for initialization
		void Start () {
				// Canvas Object．
				canvas = GameObject.Find("Canvas");
				// The dimming in Start depends on the key "Stage1-2".
				if(!PlayerPrefs.HasKey("Stage1-2")) {
						gameObject.GetComponent<Image>().color = new Color (1f, 1f, 1f, 0.6f);
				}
				imageId = 5;
				title = Localization.LocalizeLanguage.Get("BrickBook:TitleBomb");
				desc = Localization.LocalizeLanguage.Get("BrickBook:DescBombHorizontal");
		}

		public void OnClick() {
				// Whether the click opens the detail depends on the same key "Stage1-2".
				if(!PlayerPrefs.HasKey("Stage1-2")) {
						SoundManager.Instance.PlaySE(11);
				} else {
						SoundManager.Instance.PlaySE(10);
						// Callback CanvasScriptを呼び出し.
						canvas.GetComponent<BlockBookCanvas>().SetDetail(imageId, title, desc);
				}
		}
}
