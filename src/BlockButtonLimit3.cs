/*
 * Brick book entry for image 2, gated by "Stage2-1". It shares the normal title with the other
 * normal entries but loads the third normal description, and it dims the button until the key
 * exists.
 */
using UnityEngine;
using UnityEngine.UI;
public class BlockButtonLimit3 : MonoBehaviour {
		GameObject canvas;
		int imageId;
		string title;
		string desc;

		// Use this for initialization
		void Start () {
				// Canvas Object．
				canvas = GameObject.Find("Canvas");
				if(!PlayerPrefs.HasKey("Stage2-1")) {
						// Only alpha changes. Red, green and blue stay at 1, so the image keeps
						// its own colours and is just faded.
						gameObject.GetComponent<Image>().color = new Color (1f, 1f, 1f, 0.6f);
				}
				imageId = 2;
				title = Localization.LocalizeLanguage.Get("BrickBook:TitleNormal");
				desc = Localization.LocalizeLanguage.Get("BrickBook:DescNormal3");
		}

		public void OnClick() {
				if(!PlayerPrefs.HasKey("Stage2-1")) {
						SoundManager.Instance.PlaySE(11);
				} else {
						SoundManager.Instance.PlaySE(10);
						// Callback CanvasScriptを呼び出し.
						canvas.GetComponent<BlockBookCanvas>().SetDetail(imageId, title, desc);
				}
		}
}
