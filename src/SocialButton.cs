/*
 * Shows the social menu button only when SocialUtility reports itself active, and otherwise hides
 * this object. When active it takes the Google Play icon and title and hides the Game Center
 * buttons and title. It then reads the sign-in state from SocialUtility through SwitchButton,
 * which shows either the sign-in or the sign-out button. SocialSignOut calls SwitchButton again
 * after signing out so the buttons match the new state. Clicking plays sound effect 10 and opens
 * the social modal.
 */
using UnityEngine;

public class SocialButton : MonoBehaviour {

	public GameObject socialModal;
	public GameObject googlePlayButton; //サインアウト用ボタン
	public GameObject googlePlayAuthButton; //サインイン用ボタン
	public GameObject gameCenterButton; //サインアウト用ボタン
	public GameObject gameCenterAuthButton; //サインイン用ボタン

    public GameObject gameCenterTitle;
    public GameObject googlePlayTitle;

    public Sprite gameCenterIcon;
    public Sprite googlePlayIcon;

	private bool authenticated;

	// Use this for initialization
	void Start () {
		if (SocialUtility.Instance.IsActive() == false) 
		{
			this.gameObject.SetActive(false);
			return;
		}

        // Needs an Image component on this same object; the 124 by 92 size is applied to that
        // Image's RectTransform.
        this.gameObject.GetComponent<UnityEngine.UI.Image>().sprite = googlePlayIcon;
        this.gameObject.GetComponent<UnityEngine.UI.Image>().rectTransform.sizeDelta = new Vector2(124, 92);
        gameCenterButton.SetActive(false);
        gameCenterAuthButton.SetActive(false);
        gameCenterTitle.SetActive(false);
        googlePlayTitle.SetActive(true);

		SwitchButton();
	}
	
	//サインアウトボタンかサインインボタンのどちらを使用するように切り替えます
	public void SwitchButton(){
        SwitchButtonAndroid();
	}

	private void SwitchButtonAndroid(){
		// If either button reference is unassigned, the buttons are left exactly as they are.
		if (googlePlayButton == null || googlePlayAuthButton == null) {
			return;
		}
		if (SocialUtility.Instance.IsAuthenticated () == false) {
			googlePlayAuthButton.SetActive (true);
			googlePlayButton.SetActive (false);
			authenticated = false;
		} else {
			googlePlayButton.SetActive(true);
			googlePlayAuthButton.SetActive (false);
			authenticated = true;
		}
	}

	private void SwitchButtonIOS(){
		if (gameCenterButton == null || gameCenterAuthButton == null) {
			return;
		}
		if (SocialUtility.Instance.IsAuthenticated () == false) {
			gameCenterAuthButton.SetActive (true);
			gameCenterButton.SetActive (false);
			authenticated = false;
		} else {
			gameCenterButton.SetActive (true);
			gameCenterAuthButton.SetActive (false);
			authenticated = true;
		}
	}

	public void OnClick(){
		SoundManager.Instance.PlaySE(10);
		socialModal.SetActive(true);
	}
}
