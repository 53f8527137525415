/*
 * Brick book entry: Start dims this button unless PlayerPrefs has "Stage4-1" and loads its
 * localized title and description, and OnClick then sends image 12 with that text to the
 * BlockBookCanvas on "Canvas".
 */
using UnityEngine;
using UnityEngine.UI;
public class BlockButtonDeductTime : MonoBehaviour {
		GameObject canvas;
		int imageId;
		string title;
		string desc;

		// Use this for initialization
		void Start () {
				// Canvas Object．
				canvas = GameObject.Find("Canvas");
				if(!PlayerPrefs.HasKey("Stage4-1")) {
						gameObject.GetComponent<Image>().color = new Color (1f, 1f, 1f, 0.6f);
				}
				imageId = 12;
				title = Localization.LocalizeLanguage.Get("BrickBook:TitleReduction");
				desc = Localization.LocalizeLanguage.Get("BrickBook:DescReduction");
		}

		public void OnClick() {
				// The key is read again on each click, so a key saved after Start makes the click
				// work while the button stays dimmed.
				if(!PlayerPrefs.HasKey("Stage4-1")) {
						SoundManager.Instance.PlaySE(11);
				} else {
						SoundManager.Instance.PlaySE(10);
						// Callback CanvasScriptを呼び出し.
						canvas.GetComponent<BlockBookCanvas>().SetDetail(imageId, title, desc);
				}
		}
}
