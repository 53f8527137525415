/*
 * Brick book button for image 6, gated on the PlayerPrefs key "Stage2-1". It shares the bomb title
 * key but uses its own description key.
 */
using UnityEngine;
using UnityEngine.UI;
using Localization;

public class BlockButtonCrossBomb : MonoBehaviour
{
		private GameObject canvas;
		private int imageId;
		private string title;
		private string desc;

		// Use this for initialization
		void Start ()
		{
				canvas = GameObject.Find("Canvas");
				// Locked: dimmed to 0.6 alpha; clicks only play sound 11.
				if (!PlayerPrefs.HasKey("Stage2-1")) {
						this.gameObject.GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.6f);
				}

				imageId = 6;
				title = LocalizeLanguage.Get("BrickBook:TitleBomb");
				desc = LocalizeLanguage.Get("BrickBook:DescBombCross2");
		}
	
		public void OnClick ()
		{
		
				if (!PlayerPrefs.HasKey("Stage2-1")) {
						SoundManager.Instance.PlaySE(11);
						return;
				}

				// Unlocked: sound 10, then the canvas shows the stored image and texts.
				SoundManager.Instance.PlaySE(10);
				canvas.GetComponent<BlockBookCanvas>().SetDetail(imageId, title, desc);
		}
}
