/*
 * Sets up the brick book screen. Start logs the scene, plays the start BGM, finds the Detail
 * panel's image, title and description children by name, and picks a background by
 * GlobalManager.LastAreaCount. The BlockButton scripts call SetDetail to fill and show that panel,
 * so Start must run first.
 */
using UnityEngine;
using UnityEngine.UI;

public class BlockBookCanvas : MonoBehaviour
{
		private GameObject BrickDetail;
		private GameObject BrickImage;
		private GameObject BrickTitle;
		private GameObject BrickDesc;

		public GameObject background;
		public Sprite[]	blockSprites;
		public Sprite[] backgroundSprites;

		// Use this for initialization
		void Start ()
		{	
				FlurryManager.logEvent ("BrickScene");

				SoundManager.Instance.PlayBGM((int)BGM.START);

				BrickDetail = this.gameObject.transform.FindChild ("Detail").gameObject;
				BrickImage = BrickDetail.transform.FindChild("BlockImage").gameObject;
				BrickTitle = BrickDetail.transform.FindChild("BlockTitle").gameObject;
				BrickDesc = BrickDetail.transform.FindChild("BlockDescription").gameObject;

				// エリアに応じた背景を設定
				background.GetComponent<SpriteRenderer> ().sprite = backgroundSprites [GlobalManager.LastAreaCount];
		}
	
		/// <summary>
		/// imageId indexes blockSprites. Only the title gets the Japanese font; the description
		/// keeps its own.
		/// </summary>
		public void SetDetail(int imageId, string title, string desc)
		{
				BrickImage.GetComponent<Image>().sprite = blockSprites[imageId];
				BrickTitle.GetComponent<Text>().text = title;
				if(Application.systemLanguage == SystemLanguage.Japanese) {
						BrickTitle.GetComponent<Text>().font = FontManager.Instance.GetJapaneseFont();
				}
				BrickDesc.GetComponent<Text>().text = desc;

				BrickDetail.SetActive(true);
		}
}
