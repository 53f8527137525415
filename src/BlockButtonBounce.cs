/*
 * Brick book button for image 3, gated on the PlayerPrefs key "Stage5-1". Locked buttons show at
 * 0.6 alpha and answer clicks with sound 11.
 */
using UnityEngine;
using UnityEngine.UI;
using Localization;

public class BlockButtonBounce : MonoBehaviour
{
		private GameObject canvas;
		private int imageId;
		private string title;
		private string desc;

		// Use this for initialization
		void Start ()
		{
				// The canvas found here must carry BlockBookCanvas for OnClick to work.
				canvas = GameObject.Find("Canvas");
				if (!PlayerPrefs.HasKey("Stage5-1")) {
						this.gameObject.GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.6f);
				}

				imageId = 3;
				title = LocalizeLanguage.Get("BrickBook:TitleBound");
				desc = LocalizeLanguage.Get("BrickBook:DescBound");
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
