/*
 * Makes a start image pulse between full and 70% opacity every 0.7 s; a click plays a sound and
 * fades to stage select.
 */
using UnityEngine;
using UnityEngine.UI;

public class StartScene : MonoBehaviour {

	private Image startImage;
	private bool judge;
	private float timer;
	
	void Start () 
	{
		startImage = gameObject.GetComponent<Image>();
		judge = false;
		timer = 0.0f;
	}
	
	void Update () 
	{
		timer += Time.deltaTime;
		if(timer >= 0.7f){
			// Resetting to 0 drops any overshoot past 0.7 s.
			timer = 0;
			judge = !judge;
			if(!judge){
				startImage.color = new Color(1, 1, 1, 1);
			}else{
				startImage.color = new Color(1, 1, 1, 0.7f);
			}
		}
	}

	public void OnClick(){
		SoundManager.Instance.PlaySE(10);
		FadeManager.Instance.LoadLevel("StageSelect", 0.5f);
	}
}
