/*
 * Brick book entry for image 0, gated by "Stage1-1". Start dims the button when the key is missing
 * and loads the localized normal title, which OnClick passes to BlockBookCanvas.
 */
using UnityEngine;
using UnityEngine.UI;
public class BlockButtonNormal : MonoBehaviour {
		GameObject canvas;
		int imageId;
		string title;
		string desc;

		// Use this for initialization
		void Start () {
				// Canvas Object．
				canvas = GameObject.Find("Canvas");
				// Dimming is decided once, here. If the key changes later, the colour stays as it
				// is.
				if(!PlayerPrefs.HasKey("Stage1-1")) {
						gameObject.GetComponent<Image>().color = new Color (1f, 1f, 1f, 0.6f);
				}
				imageId = 0;
				title = Localization.LocalizeLanguage.Get("BrickBook:TitleNormal");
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
