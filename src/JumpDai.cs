/*
 * Tints this object's particle color animation to match the saved costume. Start reads the costume
 * number and fills a five-step color ramp whose first and last entries are fully transparent, so
 * particles fade in and then out. The middle three colors come from the costume's case.
 */
using UnityEngine;

public class JumpDai : MonoBehaviour {
    int costumeInt;
    // Use this for initialization
    void Start () {
        costumeInt = PlayerPrefs.GetInt("PlayerCostume");
        Color[] color = new Color[5];
        color[0] = new Color32(0, 0, 0, 0);
        color[4] = new Color32(0, 0, 0, 0);
        // Costume numbers outside 0 to 6 leave the middle entries at Color's default of all zeros,
        // so the whole ramp is transparent.
        switch (costumeInt)
        {

            //ノーマル
            case 0:
                // The middle alphas rise 112, 125, 134 out of 255 in every case, so costumes
                // differ only in hue.
                color[1] = new Color32(255, 69, 188, 112);
                color[2] = new Color32(255, 144, 229, 125);
                color[3] = new Color32(69, 0, 50, 134);
                break;
            //マックス
            case 1:
                color[1] = new Color32(255, 0, 0, 112);
                color[2] = new Color32(255, 121, 0, 125);
                color[3] = new Color32(255, 90, 0, 134);
                break;
            //マリン
            case 2:
                color[1] = new Color32(69, 255, 117, 112);
                color[2] = new Color32(148, 144, 255, 125);
                color[3] = new Color32(0, 12, 69, 134);
                break;
            //サバンナ
            case 3:
                color[1] = new Color32(91, 159, 0, 112);
                color[2] = new Color32(98, 126, 0, 125);
                color[3] = new Color32(0, 111, 0, 134);
                break;
            //エンジェル
            case 4:
                color[1] = new Color32(241, 249, 165, 112);
                color[2] = new Color32(129, 109, 0, 125);
                color[3] = new Color32(107, 73, 0, 134);
                break;
            //シールド
            case 5:
                color[1] = new Color32(255, 255, 255, 112);
                color[2] = new Color32(255, 255, 255, 125);
                color[3] = new Color32(81, 81, 81, 134);
                break;
            //ジョーカー
            case 6:
                color[1] = new Color32(19, 0, 255, 112);
                color[2] = new Color32(208, 99, 255, 125);
                color[3] = new Color32(57, 8, 129, 134);
                break;

            default:
                break;
        } 
        this.GetComponent<ParticleAnimator>().colorAnimation = color;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
