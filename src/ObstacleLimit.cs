/*
 * A block with durability that loses the player's power in durability on each contact outside
 * fever, changes its sprite as it weakens, and makes its ObstacleParts breakable when durability
 * runs out.
 */
using UnityEngine;

//耐久数分衝突すると壊れるオブジェクトの処理を行うクラス
public class ObstacleLimit : MonoBehaviour {

  public int limit; //耐久数（2にしたら3回衝突すれば壊れる）
  /// <summary>
  /// Indexed by the remaining durability, so the array needs more entries than the highest limit
  /// used.
  /// </summary>
  public Sprite[] sp; //書き換える画像（耐久数に応じて表示が変化させる）
  GameObject text;
  GameObjectPool pool2;
  Transform effect;

  // Use this for initialization
  void Start () {
    this.gameObject.GetComponent<ObstacleParts>().changeEffectType("EffectLimit");
    // Only a starting limit of 2 or 3 sets a particle type. Any other value keeps the default.
    if(limit == 2) {
      this.gameObject.GetComponent<ObstacleParts>().changeParticleType("ParticleLimit2");
    }
    else if(limit == 3) {
      this.gameObject.GetComponent<ObstacleParts>().changeParticleType("ParticleLimit3");
    }
  }

  // Update is called once per frame
  void Update () {
  }

  /// <summary>
  /// There is no tag check, so any colliding object that isn't in fever counts as a hit.
  /// </summary>
  private void OnCollisionEnter2D(Collision2D c) {
    if(!Player.SPEED_UP) {
      int power = (int)GlobalManager.GetParameter()["power"]; //プレイヤーのパワー
      // Example: with limit 3 and power 1 the block drops to 2, plays SE 15 and shows sp[2]. With
      // power 3 it drops to 0 at once.
      limit -= power; //パワー分だけ耐久数を減らす
      if(limit == 2) {
        SoundManager.Instance.PlaySE(15);
      }
      else if(limit == 1) {
        SoundManager.Instance.PlaySE(16);
      }
      else if(limit <= 0) {
        SoundManager.Instance.PlaySE(7);
      }
      if(limit >= 1) { //耐久数が1以上なら
        this.GetComponent<SpriteRenderer>().sprite = sp[limit]; //体力に応じて障害物の画像を変更する

        GameObjectPool pool = GameObjectPool.GetPool("EffectLimitNotBreak");
        effect = pool.GetInstance(this.gameObject.transform.position);
        effect.SendMessage("InstanceMethod",pool);  //アウトプットするエフェクトを指定
      }
      if(limit <= 0) { //耐久数が0以下なら
        // This sets ObstacleParts.type to 0. ObstacleParts destroys any block whose type isn't -1
        // when something collides with it.
        this.gameObject.SendMessage("SwitchTypeZero");
      }
    }
  }
}
