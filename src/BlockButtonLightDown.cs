/*
 * Brick book entry for image 13, gated by "Stage3-1". Start dims the button when the key is
 * missing and loads the localized light title and description, which OnClick passes to
 * BlockBookCanvas.
 */
using UnityEngine;
using UnityEngine.UI;
public class BlockButtonLightDown : MonoBehaviour {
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
				imageId = 13;
				title = Localization.LocalizeLanguage.Get("BrickBook:TitleLight");
				desc = Localization.LocalizeLanguage.Get("BrickBook:DescLight");
		}

		/// <summary>
		/// Once the key exists, an active object named Canvas with a BlockBookCanvas is needed, or
		/// this call chain throws a null reference.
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
