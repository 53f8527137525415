/*
 * Opens the achievements screen, which does nothing unless signed in, and closes the modal.
 */
using UnityEngine;

public class SocialShowAchievement : MonoBehaviour {

	public GameObject socialModal;
	
	public void OnClick(){
		SocialUtility.Instance.ShowAchievements();
		socialModal.SetActive(false);
	}
}
