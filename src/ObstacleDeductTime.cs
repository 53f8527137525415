/*
 * A harmful block that, on contact with the player outside fever and without a barrier, plays a
 * hit sound and voice and sends its detectTime to the Timer object's DeductTimerTime method.
 */
using UnityEngine;

//特定のオブジェクトにあたると残り時間が加算されるオブジェクトの処理を行うクラス
public class ObstacleDeductTime : MonoBehaviour {

  /// <summary>
  /// This is the value sent to DeductTimerTime. ObstacleIncrementTime sends -10 to the same method.
  /// </summary>
  public int detectTime = 10; //増える時間（秒単位）
  GameObject Timer;

  // Use this for initialization
  void Start () {
    this.Timer = GameObject.Find("Timer");
    this.gameObject.GetComponent<ObstacleParts>().changeEffectType("EffectDetectTime");
    this.gameObject.GetComponent<ObstacleParts>().changeParticleType("ParticleDemerit");

  }

  private void OnCollisionEnter2D(Collision2D c) {
    if(c.gameObject.tag == "Player") { //プレイヤーと衝突したなら
      if(!Player.SPEED_UP) {
        if(this.gameObject.GetComponent<ObstacleParts>().GetAttribute() == -1){ //害のあるオブジェクトなら
          if(!Player.BARRIER) {  //バリア中はダメージ食らわない
            SoundManager.Instance.PlaySE(4);
            SoundManager.Instance.PlayVoice(5);
            Timer.SendMessage("DeductTimerTime",detectTime); //残り時間を加算する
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
