/*
 * A block that, when the harmful player hits it, plays a hit sound and voice, switches its own
 * ObstacleParts to the stronger bounce, and sets the shared Player.BOUNCE flag.
 */
using UnityEngine;

//当たると落下速度が遅くなるオブジェクトの処理を行うクラス
public class ObstacleBounce : MonoBehaviour {

  // Use this for initialization
  void Start () {
    this.gameObject.GetComponent<ObstacleParts>().changeEffectType("EffectBounce");

  }

  private void OnCollisionEnter2D(Collision2D c) {
    if(c.gameObject.tag == "Player") { //プレイヤーと衝突したなら
      if(!Player.SPEED_UP) {
        // GetAttribute turns -1 into 0 while the barrier is active, so under a barrier this branch
        // is skipped and the else branch plays the barrier sound.
        if(this.gameObject.GetComponent<ObstacleParts>().GetAttribute() == -1){ //害のあるオブジェクトなら
          if(!Player.BARRIER) {  //バリア中はダメージ食らわない
            SoundManager.Instance.PlaySE(13);
            SoundManager.Instance.PlayVoice(5);
            this.gameObject.SendMessage("ApplyBounciness2");
            // Player.BOUNCE is static. While it is set, any block's ObstacleParts applies the
            // stronger bounce on contact.
            Player.BOUNCE = true;
          }
        }
        else {
          if(Player.BARRIER) {
            SoundManager.Instance.PlaySE(19);
          }
        }
      }
    }
  }
}
