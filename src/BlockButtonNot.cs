/*
 * Brick book entry for image 16, gated by "Stage2-1". Start dims the button without the key and
 * loads the localized metal title and description, and OnClick passes them to BlockBookCanvas once
 * the key exists.
 */
using UnityEngine;
using UnityEngine.UI;
public class BlockButtonNot : MonoBehaviour {
		GameObject canvas;
		int imageId;
		string title;
		string desc;

		// Use this for initialization
		void Start () {
				// Canvas Object．
				canvas = GameObject.Find("Canvas");
				if(!PlayerPrefs.HasKey("Stage2-1")) {
						gameObject.GetComponent<Image>().color = new Color (1f, 1f, 1f, 0.6f);
				}
				imageId = 16;
			title = Localization.LocalizeLanguage.Get("BrickBook:TitleMetal");
				desc = Localization.LocalizeLanguage.Get("BrickBook:DescMetal");
		}

		/// <summary>
		/// The key is checked per click rather than cached, so the click response follows the
		/// current PlayerPrefs state.
		/// </summary>
		public void OnClick() {
				if(!PlayerPrefs.HasKey("Stage2-1")) {
						SoundManager.Instance.PlaySE(11);
						Debug.Log("hoge");
				} else {
						SoundManager.Instance.PlaySE(10);
						// Callback CanvasScriptを呼び出し.
						canvas.GetComponent<BlockBookCanvas>().SetDetail(imageId, title, desc);
				}
		}
}
