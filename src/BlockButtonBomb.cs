/*
 * Brick book button for image 7, locked until the PlayerPrefs key "Stage2-1" exists. While locked
 * it is dimmed and a click only plays sound 11.
 */
using UnityEngine;
using UnityEngine.UI;
using Localization;

public class BlockButtonBomb : MonoBehaviour
{
		private GameObject canvas;
		private int imageId;
		private string title;
		private string desc;

		// Use this for initialization
		void Start ()
		{
				canvas = GameObject.Find("Canvas");
				if (!PlayerPrefs.HasKey("Stage2-1")) {
						this.gameObject.GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.6f);
				}

				imageId = 7;
				title = LocalizeLanguage.Get("BrickBook:TitleBomb");
				// Text is looked up once here and reused on every click.
				desc = LocalizeLanguage.Get("BrickBook:DescBombCross");
		}
	
		public void OnClick ()
		{		
				if (!PlayerPrefs.HasKey("Stage2-1")) {
						SoundManager.Instance.PlaySE(11);
						return;
				}

				// Unlocked: sound 10, then the canvas shows this entry's detail.
				SoundManager.Instance.PlaySE(10);
				canvas.GetComponent<BlockBookCanvas>().SetDetail(imageId, title, desc);
		}
}
