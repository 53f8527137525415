/*
 * Brick book entry gated by the PlayerPrefs key "Stage1-1". Without the key, Start dims the button
 * and a click plays effect 11. With it, a click plays effect 10 and shows image 14 with the
 * localized special title.
 */
using UnityEngine;
using UnityEngine.UI;
public class BlockButtonFever : MonoBehaviour {
		GameObject canvas;
		int imageId;
		string title;
		string desc;

		// Use this for initialization
		void Start () {
				// Canvas Object．
				canvas = GameObject.Find("Canvas");
				if(!PlayerPrefs.HasKey("Stage1-1")) {
						// Alpha 0.6 keeps the white tint but makes the button partly transparent.
						gameObject.GetComponent<Image>().color = new Color (1f, 1f, 1f, 0.6f);
				}
				imageId = 14;
				title = Localization.LocalizeLanguage.Get("BrickBook:TitleSpecial");
				desc = string.Empty;
		}

		public void OnClick() {
				if(!PlayerPrefs.HasKey("Stage1-1")) {
						SoundManager.Instance.PlaySE(11);
				} else {
						SoundManager.Instance.PlaySE(10);
						// Callback CanvasScriptを呼び出し.
						canvas.GetComponent<BlockBookCanvas>().SetDetail(imageId, title, desc);
				}
		}
}
