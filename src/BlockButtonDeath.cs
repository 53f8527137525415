/*
 * Brick book button for image 15, gated on the PlayerPrefs key "Stage5-1". Locked buttons are
 * dimmed to 0.6 alpha and a click plays sound 11 only.
 */
using UnityEngine;
using UnityEngine.UI;
using Localization;

public class BlockButtonDeath : MonoBehaviour
{
		private GameObject canvas;
		private int imageId;
		private string title;
		private string desc;
	
		// Use this for initialization
		void Start ()
		{
				canvas = GameObject.Find("Canvas");
				if (!PlayerPrefs.HasKey("Stage5-1")) {
						this.gameObject.GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.6f);
				}

				imageId = 15;
				// Localized text is fetched once here and reused on each click.
				title = LocalizeLanguage.Get("BrickBook:TitleDeath");
				desc = LocalizeLanguage.Get("BrickBook:DescDeath");
		}
	
		public void OnClick ()
		{
				if (!PlayerPrefs.HasKey("Stage5-1")) {
						SoundManager.Instance.PlaySE(11);
						return;
				}

				// Unlocked: sound 10, then the detail panel opens.
				SoundManager.Instance.PlaySE(10);
				canvas.GetComponent<BlockBookCanvas>().SetDetail(imageId, title, desc);
		}
}
