/*
 * An invisible block that, on any collision, plays a sound and a pooled effect. If the colliding
 * object is well above it, the block pushes that object sideways toward x = 0.
 */
using UnityEngine;

//あたり判定があるが見えない障害物の処理を行うクラス
public class ObstacleNot : MonoBehaviour {

  GameObjectPool pool;
  Transform effect;

  // Use this for initialization
  void Start () {
    this.gameObject.GetComponent<ObstacleParts>().changeEffectType("EffectNot");
    pool = GameObjectPool.GetPool("EffectNot");
  }

  private void OnCollisionEnter2D(Collision2D c) {
    SoundManager.Instance.PlaySE(8);
    effect = pool.GetInstance(this.gameObject.transform.position);
    effect.SendMessage("InstanceMethod",pool);
    float cy = c.gameObject.transform.position.y;
    float bx = this.gameObject.transform.position.x;
    float by = this.gameObject.transform.position.y;
    // The push only happens when the other object's y is more than 5.5 above the block's y.
    if(cy > by + 5.5f) {
      if(bx >= 0) {
        // Blocks at x >= 0 push left with a force of (-250, 0). Blocks at x < 0 push right with
        // (250, 0).
        c.gameObject.GetComponent<Rigidbody2D>().AddForce(new Vector2(-0.5f,0)*500f);
      }
      else {
        c.gameObject.GetComponent<Rigidbody2D>().AddForce(new Vector2(0.5f,0)*500f);
      }
    }

  }
}
