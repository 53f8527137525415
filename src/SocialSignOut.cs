/*
 * Signs out, then refreshes the SocialButton's sign-in and sign-out buttons before closing the
 * social modal.
 */
using UnityEngine;

public class SocialSignOut : MonoBehaviour {

	public GameObject socialModal;
	public GameObject socialButton;

	public void OnClick(){
		SocialUtility.Instance.SignOut();
		socialButton.GetComponent<SocialButton>().SwitchButton();
		socialModal.SetActive(false);
	}
}
