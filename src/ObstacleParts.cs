/*
 * Gives every obstacle its common collision response. It sets the player's velocity according to
 * the static player state (fever, slow-down or normal), destroys any block whose type isn't -1,
 * and hides a block the player has settled on top of. DestroyMethod shows a pooled effect, hides
 * the block and calls ObstacleBomb.Explode for bombs. The per-type scripts set the particle and
 * effect names beforehand through changeParticleType and changeEffectType. ObstacleLimit uses
 * SwitchTypeZero to make a block breakable.
 */
using UnityEngine;

public class ObstacleParts : MonoBehaviour {

  /// <summary>
  /// A value of -1 marks a harmful block. The per-type scripts read it only through GetAttribute.
  /// </summary>
  public int attribute;
  /// <summary>
  /// In this class, -1 means the block survives contact and any other value means it is destroyed.
  /// </summary>
  public int type; //0=使用可　1=使用不可
  GameObjectPool pool;
  GameObjectPool effectPool;
  public bool isBomb = false; //爆発するかどうか
  string particleType;
  string effectType;
  Transform particle;
  Transform effect;
  Vector2 blockScale;

  /// <summary>
  /// This is the downward speed set on a normal contact. ApplyBounciness2 replaces it with
  /// bounciness2.
  /// </summary>
  private float bounciness = 50.0f;
  private float bounciness2 = 120.0f;

  // Use this for initialization
  void Start () {
    // Read once in Start. OnCollisionStay2D uses it to find the block's top edge.
    blockScale = GetComponent<SpriteRenderer>().bounds.size;
  }

  // Update is called once per frame
  void Update () {
  }

  private void SetType(int type) {
    this.type = type;
  }

  public int GetType() {
    return type;
  }

  public int GetAttribute() {
    // The change sticks, so a harmful block touched during the barrier stays harmless after the
    // barrier ends.
    if(attribute == -1) { //害のある障害物だったら
      if(Player.BARRIER) { //バリア中である（バリアの効果時間中にその効果時間が過ぎる処理を行っている）
        attribute = 0; //属性を効果のある障害物に変更する
      }
    }
    return attribute;
  }

  private void OnCollisionEnter2D(Collision2D c) {
    // Player.BOUNCE is static, so once ObstacleBounce sets it, every block uses the stronger
    // bounce.
    if(Player.BOUNCE) {
      ApplyBounciness2();
    }
    Rigidbody2D pr = c.gameObject.GetComponent<Rigidbody2D>();
    if(Player.SPEED_UP) { //幽霊状態なら
      pr.velocity = new Vector2(0.0f, Player.FEVER_FORCE); //急上昇
      DestroyMethod();
    }
    else if(Player.SLOW_DOWN) { //減速状態なら
      // A harmful block only slows the player when the player is rising slower than 60. Other
      // blocks always set the fall speed to -10.
      if(this.type == -1) { //害がある障害物だったら
        if(pr.velocity.y < 60.0f) {
          pr.velocity = new Vector2(pr.velocity.x, -10.0f); //ゆっくり落下する
        }
      }
      else {
        pr.velocity = new Vector2(pr.velocity.x, -10.0f); //ゆっくり落下する
      }
    }
    else { //通常状態なら
      if(this.type == -1) { //害がある障害物だったら
        if(pr.velocity.y < 60.0f) {
          // Example: a player moving at (20, -80) leaves with (10, -50), or (10, -120) once the
          // stronger bounce is in use.
          pr.velocity = new Vector2(pr.velocity.x * 0.5f,-bounciness); //滑るように落下する
        }
      }
      else {
        pr.velocity = new Vector2(pr.velocity.x * 0.5f,-bounciness); //滑るように落下する
      }
    }



    // Only blocks whose type is -1 survive contact. All others are destroyed here, even when fever
    // already destroyed them above; DestroyMethod's active check makes that second call do
    // nothing.
    if(this.type == -1) { //触っても何事もない障害物だったら
      //破壊しない
    }
    else { //何かしらの効果がある障害物だったら
      DestroyMethod();
    }
  }


  private void OnCollisionStay2D(Collision2D c) { //ずっと当たり判定を受け続けていたら
    if(c.gameObject.tag == "Player") { //Playerにしか影響を受けない障害物に限る
      Vector2 playerScale = c.gameObject.GetComponent<SpriteRenderer>().bounds.size;
      if(Player.SPEED_UP) {
        Rigidbody2D pr = c.gameObject.GetComponent<Rigidbody2D>();
        pr.velocity = new Vector2(0.0f, Player.FEVER_FORCE); //急上昇
        DestroyMethod();
      }
      else if(c.gameObject.transform.position.y >= this.transform.position.y+blockScale.y/2+playerScale.y/3) { //Playerがブロックに重なっていたら
        this.gameObject.SetActive(false);
      }
    }

  }

  public void DestroyMethod() {
    // A hidden block is ignored, so repeated calls from collisions or a bomb wave act only once.
    if(this.gameObject.activeSelf) {
      if(particleType == null) {
        particleType = "ParticleNormal";
      }
      // The default sound plays only for blocks without their own effect type, and only outside
      // fever.
      if(effectType == null) {
        if(!Player.SPEED_UP) {
          SoundManager.Instance.PlaySE(5);
        }
        effectType = "EffectNormal";
      }
      if(Player.SPEED_UP) {
        effectType = "EffectFever";
      }

      OutputEffect();
      // The block is hidden before Explode runs, so the bomb's own slot is already inactive when
      // the wave is set up.
      this.gameObject.SetActive(false);

      if(isBomb) { //爆発オブジェクトだったら
        this.gameObject.GetComponent<ObstacleBomb>().Explode();
      }
    }
  }

  private void OutputEffect() {
    // The pool is looked up by the current effect name each time. This is why fever can swap in
    // EffectFever just before the call.
    effectPool = GameObjectPool.GetPool(effectType);
    effect = effectPool.GetInstance(this.gameObject.transform.position);
    effect.SendMessage("InstanceMethod",effectPool);
  }

  private void SwitchTypeZero() {
    // Once type is no longer -1, the next collision destroys the block.
    type = 0;
  }

  private void ApplyBounciness(float bounciness) {
    this.bounciness = bounciness;
  }

  private void ApplyBounciness2() {
    // Sent by ObstacleBounce, and called from OnCollisionEnter2D while Player.BOUNCE is set.
    this.bounciness = this.bounciness2;
  }

  /// <summary>
  /// Only stored here; the per-type scripts call it in their Start.
  /// </summary>
  public void changeParticleType(string type) {
    this.particleType = type;
  }

  public void changeEffectType(string type) {
    this.effectType = type;
  }

}
