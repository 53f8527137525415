/*
 * A harmful block that darkens the view: on the first harmful hit it sets Player.LIGHT_DOWN and
 * attaches a pooled overlay to the player.
 */
using UnityEngine;

//プレイヤーにあたるとライトが暗くなるオブジェクトの処理を行うクラス
public class ObstacleLightDown : MonoBehaviour {

  GameObjectPool pool;

  // Use this for initialization
  void Start () {
    this.gameObject.GetComponent<ObstacleParts>().changeParticleType("ParticleDemerit");
    this.gameObject.GetComponent<ObstacleParts>().changeEffectType("EffectLightDown");
    pool = GameObjectPool.GetPool("LightDown"); //poolを取得
  }

  private void OnCollisionEnter2D(Collision2D c) {
    if(c.gameObject.tag == "Player") { //プレイヤーと衝突したなら
      if(!Player.SPEED_UP) {
        if(this.gameObject.GetComponent<ObstacleParts>().GetAttribute() == -1){ //害のあるオブジェクトなら
          SoundManager.Instance.PlaySE(4);
          SoundManager.Instance.PlayVoice(5);
          // Player.LIGHT_DOWN is static, so while it is set, later hits on any such block only
          // play sounds and add no second overlay. Nothing in this class clears the flag.
          if(!Player.LIGHT_DOWN) {
            Player.LIGHT_DOWN = true;
            Transform instance = pool.GetInstance(c.gameObject.transform.position); //poolから暗転用背景を取得（poolはplayerに持たせようかと思ったけど、細かい数値の管理を考えて好きに参照できる状態にしておく）
            // Parenting the overlay to the player makes it follow the player's movement.
            instance.transform.parent = c.gameObject.transform; //表示座標を調整するのを簡単にするためにplayerの子もしくはplayerにする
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
