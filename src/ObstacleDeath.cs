/*
 * A block that ends the game when the player touches it while it is harmful, by sending
 * SetGameOver to the Canvas object found by name in Start.
 */
using UnityEngine;

//当たるとゲームオーバーになるオブジェクトの処理を行うクラス
public class ObstacleDeath : MonoBehaviour {

  GameObject canvas;

  // Use this for initialization
  void Start () {
    canvas = GameObject.Find("Canvas");
    this.gameObject.GetComponent<ObstacleParts>().changeParticleType("ParticleDemerit");
    this.gameObject.GetComponent<ObstacleParts>().changeEffectType("EffectDeath");
  }

  // Update is called once per frame
  void Update () {

  }

  private void OnCollisionEnter2D(Collision2D c) {
    if(c.gameObject.tag == "Player") { //プレイヤーと衝突したなら
      if(!Player.SPEED_UP) { 
        if(this.gameObject.GetComponent<ObstacleParts>().GetAttribute() == -1){ //害のあるオブジェクトなら
          SoundManager.Instance.PlaySE(18);
          // This sends true to the Canvas found by name in Start. If no object named Canvas
          // exists, the field is null here.
          canvas.SendMessage("SetGameOver",true);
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
