/*
 * Brick book button for image 9, locked until the PlayerPrefs key "Stage5-1" exists. While locked
 * it is dimmed to 0.6 alpha and a click plays sound 11 only.
 */
using UnityEngine;
using UnityEngine.UI;
using Localization;

public class BlockButtonBarrier : MonoBehaviour
{
		private GameObject canvas;
		private int imageId;
		private string title;
		private string desc;

		// Use this for initialization
		void Start ()
		{
				// The object named "Canvas" must carry BlockBookCanvas for OnClick to work.
				canvas = GameObject.Find("Canvas");
				if (!PlayerPrefs.HasKey("Stage5-1")) {
						this.gameObject.GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.6f);
				}


				imageId = 9;

				title = LocalizeLanguage.Get("BrickBook:TitleBarrier");
				desc = LocalizeLanguage.Get("BrickBook:DescBarrier");
		}
	
		public void OnClick ()
		{
				if (!PlayerPrefs.HasKey("Stage5-1")) {
						SoundManager.Instance.PlaySE(11);
						return;
				}

				// Unlocked clicks play sound 10 and open the detail panel.
				SoundManager.Instance.PlaySE(10);
				canvas.GetComponent<BlockBookCanvas>().SetDetail(imageId, title, desc);
		}
}
