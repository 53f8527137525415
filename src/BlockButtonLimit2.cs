/*
 * Brick book entry for image 1, gated by "Stage1-1". It shows the normal title with the second
 * normal description and dims the button until that key is saved in PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;
public class BlockButtonLimit2 : MonoBehaviour {
		GameObject canvas;
		int imageId;
		string title;
		string desc;

		// Use this for initialization
		void Start () {
				// Canvas Object．
				canvas = GameObject.Find("Canvas");
				if(!PlayerPrefs.HasKey("Stage1-1")) {
						gameObject.GetComponent<Image>().color = new Color (1f, 1f, 1f, 0.6f);
				}
				imageId = 1;
				title = Localization.LocalizeLanguage.Get("BrickBook:TitleNormal");
				desc = Localization.LocalizeLanguage.Get("BrickBook:DescNormal2");
		}

		/// <summary>
		/// While the key is missing, effect 11 plays and no detail opens. Once the key exists,
		/// effect 10 plays before the detail is shown.
		/// </summary>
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
