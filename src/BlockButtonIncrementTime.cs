/*
 * Brick book entry gated by "Stage4-1", the same key as the deduct-time entry, so both unlock
 * together. OnClick passes image 10 with the localized heal title and recover-time description to
 * BlockBookCanvas.
 */
using UnityEngine;
using UnityEngine.UI;
public class BlockButtonIncrementTime : MonoBehaviour {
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
				imageId = 10;
				title = Localization.LocalizeLanguage.Get("BrickBook:TitleHeal");
				desc = Localization.LocalizeLanguage.Get("BrickBook:DescRecoverTime");
		}

		/// <summary>
		/// Start must run first, because it fills canvas and the text that this method passes on.
		/// </summary>
		public void OnClick() {
				if(!PlayerPrefs.HasKey("Stage4-1")) {
						SoundManager.Instance.PlaySE(11);
				} else {
						SoundManager.Instance.PlaySE(10);
						// Callback CanvasScriptを呼び出し.
						canvas.GetComponent<BlockBookCanvas>().SetDetail(imageId, title, desc);
				}
		}
}
