/*
 * A pickup that, on contact with the player outside fever, plays a sound and voice and sends its
 * detectTime of -10 to the Timer object's DeductTimerTime method.
 */
using UnityEngine;

//特定のオブジェクトにあたると残り時間が加算されるオブジェクトの処理を行うクラス
public class ObstacleIncrementTime : MonoBehaviour {

  public int detectTime = -10; //増える時間（秒単位）
  GameObject Timer;

  // Use this for initialization
  void Start () {
    this.Timer = GameObject.Find("Timer");
    this.gameObject.GetComponent<ObstacleParts>().changeEffectType("EffectIncrementTime");
    this.gameObject.GetComponent<ObstacleParts>().changeParticleType("ParticleMerit");

  }

  private void OnCollisionEnter2D(Collision2D c) {
    if(c.gameObject.tag == "Player") { //プレイヤーと衝突したなら
      if(!Player.SPEED_UP) {
        SoundManager.Instance.PlaySE(12);
        SoundManager.Instance.PlayVoice(4);
        Timer.SendMessage("DeductTimerTime",detectTime); //残り時間を加算する
      }
    }
  }
}
