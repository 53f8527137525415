/*
 * Brick book entry for image 11, gated by "Stage3-1". Start dims the button without the key and
 * loads the localized slow title and description, and OnClick passes them to BlockBookCanvas.
 */
using UnityEngine;
using UnityEngine.UI;
public class BlockButtonSlowDown : MonoBehaviour {
		GameObject canvas;
		int imageId;
		string title;
		string desc;

		// Use this for initialization
		void Start () {
				// Canvas Object．
				canvas = GameObject.Find("Canvas");
				if(!PlayerPrefs.HasKey("Stage3-1")) {
						gameObject.GetComponent<Image>().color = new Color (1f, 1f, 1f, 0.6f);
				}
				imageId = 11;
				title = Localization.LocalizeLanguage.Get("BrickBook:TitleSlow");
			desc = Localization.LocalizeLanguage.Get("BrickBook:DescSlow");
		}

		/// <summary>
		/// SetDetail gets the text loaded in Start, so it is localized once and not looked up again
		/// on each click.
		/// </summary>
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
