using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Encyclopedia button for the vertical bomb. It shares picture slot logic and the TitleBomb title
/// with the horizontal bomb.
/// </summary>
public class BlockButtonVerticalBomb : MonoBehaviour {
		GameObject canvas;
		int imageId;
		string title;
		string desc;

		// Use this for initialization
		void Start () {
				// Canvas Object．
				canvas = GameObject.Find("Canvas");
				// The dimming depends on the key "Stage1-2".
				if(!PlayerPrefs.HasKey("Stage1-2")) {
						gameObject.GetComponent<Image>().color = new Color (1f, 1f, 1f, 0.6f);
				}
				imageId = 4;
				title = Localization.LocalizeLanguage.Get("BrickBook:TitleBomb");
				desc = Localization.LocalizeLanguage.Get("BrickBook:DescBombVertical");
		}

		public void OnClick() {
				// The click response depends on the same key "Stage1-2".
				if(!PlayerPrefs.HasKey("Stage1-2")) {
						SoundManager.Instance.PlaySE(11);
				} else {
						SoundManager.Instance.PlaySE(10);
						// Callback CanvasScriptを呼び出し.
						canvas.GetComponent<BlockBookCanvas>().SetDetail(imageId, title, desc);
				}
		}
}
