/*
 * Brick book entry for image 8, gated by "Stage3-1". It uses the heal title with the
 * recover-status description and dims the button until that key is saved.
 */
using UnityEngine;
using UnityEngine.UI;
public class BlockButtonRecover : MonoBehaviour {
		GameObject canvas;
		int imageId;
		string title;
		string desc;

		// Use this for initialization
		void Start () {
				// Canvas Object．
				canvas = GameObject.Find("Canvas");
				// This is the same key as the light and slow-down entries, so all three unlock
				// together.
				if(!PlayerPrefs.HasKey("Stage3-1")) {
						gameObject.GetComponent<Image>().color = new Color (1f, 1f, 1f, 0.6f);
				}
				imageId = 8;
				title = Localization.LocalizeLanguage.Get("BrickBook:TitleHeal");
				desc = Localization.LocalizeLanguage.Get("BrickBook:DescRecoverStatus");
		}

		public void OnClick() {
				if(!PlayerPrefs.HasKey("Stage3-1")) {
						SoundManager.Instance.PlaySE(11);
				} else {
						SoundManager.Instance.PlaySE(10);
						// Callback CanvasScriptを呼び出し.
						canvas.GetComponent<BlockBookCanvas>().SetDetail(imageId, title, desc);
				}
		}
}
