/*
 * A pickup that starts fever: outside fever it sets Player.SPEED_UP, records the current floor on
 * the player and launches the player straight up. It destroys itself on any contact with the
 * player.
 */
using UnityEngine;

//フィーバータイムになるオブジェクト処理を行うクラス
public class ObstacleFever : MonoBehaviour {

  void Start () {
    this.gameObject.GetComponent<ObstacleParts>().changeEffectType("EffectFever");

  }

  // Update is called once per frame
  void Update () {

  }

  private void OnCollisionEnter2D(Collision2D c) {
    if(c.gameObject.tag == "Player") { //プレイヤーと衝突したなら
      Rigidbody2D playerRigidbody2D = c.gameObject.GetComponent<Rigidbody2D>();

      if(!Player.SPEED_UP) { //プレイヤーが幽霊状態でないなら
        SoundManager.Instance.PlaySE(17);
        SoundManager.Instance.PlaySE(3);
        SoundManager.Instance.PlayVoice(1);
        Player.SPEED_UP = true; //プレイヤーの状態をフィーバータイムにする

        // GlobalManager.CurrentFloor is recorded on the player before the launch.
        c.gameObject.SendMessage("SetCurrentFloor",GlobalManager.CurrentFloor); //フィーバー前の位置を記録
        playerRigidbody2D.velocity = Vector2.zero; //垂直方向の移動を止める
        // The sideways motion is dropped, and the vertical speed is set to Player.FEVER_FORCE.
        playerRigidbody2D.velocity = new Vector2(0.0f, Player.FEVER_FORCE); //急上昇させる
      }
      // Runs even during fever, so touching this pickup in fever removes it without restarting
      // fever.
      Destroy(this.gameObject);
    }
  }
}
