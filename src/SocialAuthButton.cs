/*
 * Starts sign-in through the SocialUtility singleton and closes the modal at once. The callback
 * switches the social button only when sign-in succeeds.
 */
using UnityEngine;

public class SocialAuthButton : MonoBehaviour {

	public GameObject socialButton;
	public GameObject socialModal;

	public void OnClick () {
		SingletonMonoBehaviour<SocialUtility>.Instance.Authenticate(new SocialUtility.onComplete(onCompleteAuthenticate));
		socialModal.SetActive(false);
	}

	public void onCompleteAuthenticate(bool success) {
		if (success) {
			socialButton.GetComponent<SocialButton>().SwitchButton();
		}
	}
}
