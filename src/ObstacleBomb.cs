/*
 * Runs the chain explosion of a block laid out in a grid of five vertical lines, and the explosion
 * spreads outward one block per step. Start works out the block's line from its x position and its
 * height slot from its y offset under the manager object. It also sets the cursors that the step
 * methods move outward. Explode is called from ObstacleParts.DestroyMethod once the block has been
 * hidden. For each enabled direction it first turns off the colliders in the blast path, then
 * starts a repeating step method every 0.1 s. Each step destroys the next block outward or replays
 * an effect on a hidden one. A block destroyed this way goes through DestroyMethod too, so a bomb
 * reached by the wave sets off its own explosion.
 */
using UnityEngine;

//爆発するオブジェクトの処理を行うクラス
public class ObstacleBomb : MonoBehaviour {

  /// <summary>
  /// Each flag is checked separately in Explode, so several can be on at once. This one runs both
  /// the horizontal and the vertical wave from the same block.
  /// </summary>
  public bool isHVBomb = false; //縦横二方向に爆発するかどうか
  public bool isHBomb = false; //横方向に爆発するかどうか
  public bool isVBomb = false; //縦方向に爆発するかどうか
  /// <summary>
  /// Strikes along the four diagonals, one more step out on each tick.
  /// </summary>
  public bool isCrossBomb = false; //ななめ方向に爆発するかどうか
  public bool isSurroundBomb = false; //周囲に爆発するかどうか

  /// <summary>
  /// This is the grandparent of the block. Its children 0 to 4 are the five lines, and child i of a
  /// line is treated as the block in height slot i.
  /// </summary>
  private GameObject obstacleManager;
  private GameObject bombLine;
  private int bombIndex; //爆発する障害物の列数
  private int lineIndex; //爆発する障害物の行数
  private int bombCount;//列の数
  /// <summary>
  /// These are the diagonal cursors for ExplodeObstacleCross. The first holds the slot reached
  /// going up and the second the slot reached going down, and both start one slot away from
  /// bombIndex.
  /// </summary>
  private int higherBombIndex; 
  private int lowerBombIndex;
  /// <summary>
  /// These are the line cursors moving right and left. ExplodeObstacleHorizontal and
  /// ExplodeObstacleCross both move them.
  /// </summary>
  private int higherLineIndex;
  private int lowerLineIndex;
  /// <summary>
  /// These are the vertical wave's own cursors. They start one slot above and one slot below the
  /// bomb in its own line.
  /// </summary>
  private int verticalHighObstacleIndex;
  private int verticalLowObstacleIndex;

  private string particleType;

  /// <summary>
  /// This is the pool of bomb effects, replayed over blocks that are already hidden when the wave
  /// reaches them.
  /// </summary>
  private GameObjectPool pool;

  void Start () {
    // DestroyMethod reads these types, so this block's own destruction shows the bomb effect
    // instead of the default one.
    this.gameObject.GetComponent<ObstacleParts>().changeParticleType("ParticleBomb");
    this.gameObject.GetComponent<ObstacleParts>().changeEffectType("EffectBomb");
    //子アイテムは親オブジェクトが生成された状態でないと座標が代入できない（親アイテムの生成位置+子オブジェクすべての配置座標となるため）のでStartで記述
    Vector3 obstaclePosition = this.gameObject.transform.position;
    // The hierarchy is manager, then line, then block. The switch below only works if the five
    // lines sit at x = -36, -18, 0, 18 and 36.
    obstacleManager = this.gameObject.transform.parent.parent.gameObject;
    // The x position is rounded to the nearest whole unit and matched against the five line
    // positions spaced 18 apart; any other x leaves lineIndex at 0.
    switch(Mathf.RoundToInt(obstaclePosition.x)) { //声がぴったり-18とかになんなくて90度誤差がおこる… のでswitch文
      case -36: //lineIndexを取得
        lineIndex = 0;
      break;
      case -18: //lineIndexを取得
        lineIndex = 1;
      break;
      case 0: //lineIndexを取得
        lineIndex = 2;
      break;
      case 18: //lineIndexを取得
        lineIndex = 3;
      break;
      case 36: //lineIndexを取得
        lineIndex = 4;
      break;
      default:
        print("incollect");
      break;
    }
    //bombIndexを取得
    int diffY = Mathf.RoundToInt(obstaclePosition.y - obstacleManager.transform.position.y);
    // Blocks are stacked 9 units apart, going downward from the manager, and integer division
    // gives the slot. For example, a block 27 below the manager gives diffY = -27 and bombIndex =
    // 3.
    bombIndex = diffY/(-9);
    bombLine = obstacleManager.transform.GetChild(lineIndex).gameObject; //爆発した障害物の行数を取得
    // This count caps the downward vertical cursor and the collider loop of the vertical wave.
    bombCount = bombLine.transform.childCount; //入っている障害物の数
    // For example, with bombIndex 3 the vertical cursors start at 2 and 4. With lineIndex 2 the
    // line cursors start at 3 and 1.
    verticalHighObstacleIndex = bombIndex - 1;
    verticalLowObstacleIndex = bombIndex + 1;
    higherBombIndex = bombIndex - 1;
    lowerBombIndex = bombIndex + 1;
    higherLineIndex = lineIndex + 1;
    lowerLineIndex = lineIndex - 1;
    // Fetched once here and used by every step method.
    pool = GameObjectPool.GetPool("EffectBomb"); //effectPoolを取得
  }

  /// <summary>
  /// Only plays a sound on contact with the player. The block's own reaction is left to
  /// ObstacleParts.
  /// </summary>
  private void OnCollisionEnter2D(Collision2D c) {
    if(c.gameObject.tag == "Player") { //幽霊状態じゃないなら
      if(!Player.SPEED_UP) {
        SoundManager.Instance.PlaySE(1);
      }
    }
  }

  /// <summary>
  /// Every branch begins the same way. It sends ReleaseMethod to a neighbour found within 1 unit by
  /// a short raycast, turns off the colliders in its path, then schedules the step method. The
  /// first tick comes after 0.1 s and the next ones every 0.1 s.
  /// </summary>
  public void Explode() {
    if(isHBomb) { //横に爆発する
        // The direction vector only sets the direction, because the cast length is 1 unit. The
        // position check skips a hit on this block itself.
        RaycastHit2D bombHitR = Physics2D.Raycast(transform.position, new Vector2(18.0f, 0.0f), 1.0f);
        if(bombHitR && bombHitR.collider.gameObject.transform.position != this.transform.position) {
          bombHitR.collider.gameObject.SendMessage("ReleaseMethod"); //あたり判定なくす
        }

        RaycastHit2D bombHitL = Physics2D.Raycast(transform.position, new Vector2(-18.0f, 0.0f), 1.0f);
        if(bombHitL && bombHitL.collider.gameObject.transform.position != this.transform.position) {
          bombHitL.collider.gameObject.SendMessage("ReleaseMethod"); //あたり判定なくす
        }

        // Colliders along the row are turned off at once so the player cannot land on blocks still
        // waiting for their wave. A line with no block at this height is skipped.
        for(int i=0;i<5;i++){
          GameObject line = obstacleManager.transform.GetChild(i).gameObject;
          if(line.transform.childCount <= bombIndex) continue;
          GameObject targetObstacle = line.transform.GetChild(bombIndex).gameObject;
          targetObstacle.GetComponent<BoxCollider2D>().enabled = false;
        }
        // Each tick moves the horizontal wave one line further left and right.
        this.InvokeRepeating("ExplodeObstacleHorizontal",0.1f,0.1f);
    }

    // The vertical wave stays inside this block's own line.
    if(isVBomb) {
        RaycastHit2D bombHitU = Physics2D.Raycast(transform.position, new Vector2(0.0f, 9.0f), 1.0f);
        if(bombHitU && bombHitU.collider.gameObject.transform.position != this.transform.position) {
          bombHitU.collider.gameObject.SendMessage("ReleaseMethod"); //あたり判定なくす
        }

        RaycastHit2D bombHitD = Physics2D.Raycast(transform.position, new Vector2(0.0f, -9.0f), 1.0f);
        if(bombHitD && bombHitD.collider.gameObject.transform.position != this.transform.position) {
          bombHitD.collider.gameObject.SendMessage("ReleaseMethod"); //あたり判定なくす
        }
        // Turns off every collider in the line, this block's included, before the wave travels up
        // and down it.
        for(int i=0;i<bombCount;i++) {
          GameObject targetObstacle = bombLine.transform.GetChild(i).gameObject;
          targetObstacle.GetComponent<BoxCollider2D>().enabled = false;
        }
        // Each tick moves one slot further up and down the line.
        this.InvokeRepeating("ExplodeObstacleVertical",0.1f,0.1f);
    }

    // Does both the horizontal and the vertical steps in full. The two waves run at the same time,
    // because their repeating calls are scheduled independently.
    if(isHVBomb) {
        RaycastHit2D bombHitR = Physics2D.Raycast(transform.position, new Vector2(18.0f, 0.0f), 1.0f);
        if(bombHitR && bombHitR.collider.gameObject.transform.position != this.transform.position) {
          bombHitR.collider.gameObject.SendMessage("ReleaseMethod"); //あたり判定なくす
        }

        RaycastHit2D bombHitL = Physics2D.Raycast(transform.position, new Vector2(-18.0f, 0.0f), 1.0f);
        if(bombHitL && bombHitL.collider.gameObject.transform.position != this.transform.position) {
          bombHitL.collider.gameObject.SendMessage("ReleaseMethod"); //あたり判定なくす
        }

        for(int i=0;i<5;i++){
          GameObject line = obstacleManager.transform.GetChild(i).gameObject;
          if(line.transform.childCount <= bombIndex) continue;
          GameObject targetObstacle = line.transform.GetChild(bombIndex).gameObject;
          targetObstacle.GetComponent<BoxCollider2D>().enabled = false;
        }
        this.InvokeRepeating("ExplodeObstacleHorizontal",0.1f,0.1f);

        // The vertical half starts here, with its own neighbour raycasts and collider pass over
        // bombLine.
        RaycastHit2D bombHitU = Physics2D.Raycast(transform.position, new Vector2(0.0f, 9.0f), 1.0f);
        if(bombHitU && bombHitU.collider.gameObject.transform.position != this.transform.position) {
          bombHitU.collider.gameObject.SendMessage("ReleaseMethod"); //あたり判定なくす
        }

        RaycastHit2D bombHitD = Physics2D.Raycast(transform.position, new Vector2(0.0f, -9.0f), 1.0f);
        if(bombHitD && bombHitD.collider.gameObject.transform.position != this.transform.position) {
          bombHitD.collider.gameObject.SendMessage("ReleaseMethod"); //あたり判定なくす
        }
        for(int i=0;i<bombCount;i++) {
          GameObject targetObstacle = bombLine.transform.GetChild(i).gameObject;
          targetObstacle.GetComponent<BoxCollider2D>().enabled = false;
        }
        this.InvokeRepeating("ExplodeObstacleVertical",0.1f,0.1f);
    }

    if(isCrossBomb) {
        // The four casts point up-right, down-right, up-left and down-left, matching the 18 by 9
        // spacing of the grid.
        RaycastHit2D bombHit1 = Physics2D.Raycast(transform.position, new Vector2(18.0f, 9.0f), 1.0f);
        if(bombHit1 && bombHit1.collider.gameObject.transform.position != this.transform.position) {
          bombHit1.collider.gameObject.SendMessage("ReleaseMethod"); //あたり判定なくす
        }

        RaycastHit2D bombHit2 = Physics2D.Raycast(transform.position, new Vector2(18.0f, -9.0f), 1.0f);
        if(bombHit2 && bombHit2.collider.gameObject.transform.position != this.transform.position) {
          bombHit2.collider.gameObject.SendMessage("ReleaseMethod"); //あたり判定なくす
        }

        RaycastHit2D bombHit3 = Physics2D.Raycast(transform.position, new Vector2(-18.0f, 9.0f), 1.0f);
        if(bombHit3 && bombHit3.collider.gameObject.transform.position != this.transform.position) {
          bombHit3.collider.gameObject.SendMessage("ReleaseMethod"); //あたり判定なくす
        }

        RaycastHit2D bombHit4 = Physics2D.Raycast(transform.position, new Vector2(-18.0f, -9.0f), 1.0f);
        if(bombHit4 && bombHit4.collider.gameObject.transform.position != this.transform.position) {
          bombHit4.collider.gameObject.SendMessage("ReleaseMethod"); //あたり判定なくす
        }
        // Up to four steps along each diagonal. Child indices are checked against the block count
        // of the line being reached.
        for(int i=1;i<5;i++) {
          if(lineIndex-(i) >= 0) {
            GameObject line = obstacleManager.transform.GetChild(lineIndex-(i)).gameObject;
            // The lower bound guards slots above the top of the line. The upper bound guards lines
            // that are shorter than this one.
            if(bombIndex-(i) >= 0 && bombIndex-(i) < line.transform.childCount) {
              GameObject targetObstacle = line.transform.GetChild(bombIndex-(i)).gameObject;
              targetObstacle.GetComponent<BoxCollider2D>().enabled = false;
            }
            if(bombIndex+(i) < line.transform.childCount) {
              GameObject targetObstacle = line.transform.GetChild(bombIndex+(i)).gameObject;
              targetObstacle.GetComponent<BoxCollider2D>().enabled = false;
            }
          }
          if(lineIndex+(i) < 5) {
            GameObject line = obstacleManager.transform.GetChild(lineIndex+(i)).gameObject;
            if(bombIndex-(i) >= 0 && bombIndex-(i) < line.transform.childCount) {
              GameObject targetObstacle = line.transform.GetChild(bombIndex-(i)).gameObject;
              targetObstacle.GetComponent<BoxCollider2D>().enabled = false;
            }
            if(bombIndex+(i) < line.transform.childCount) {
              GameObject targetObstacle = line.transform.GetChild(bombIndex+(i)).gameObject;
              targetObstacle.GetComponent<BoxCollider2D>().enabled = false;
            }
          }
        }
        // Each tick moves one line sideways and one slot vertically on all four diagonals at once.
        this.InvokeRepeating("ExplodeObstacleCross",0.1f,0.1f);
    }

  }

  /// <summary>
  /// Every call handles one block above and one block below, then moves each cursor one step
  /// further out. Example: with bombIndex 3 and bombCount 6, the first call hits slots 2 and 4, the
  /// second hits 1 and 5, and the third only hits 0. Once both cursors are out of range, later
  /// calls do nothing.
  /// </summary>
  private void ExplodeObstacleVertical() { //縦に障害物を破壊
    //上の処理
    if(verticalHighObstacleIndex >= 0) { //爆発より上に障害物が存在するなら
      GameObject targetObstacle = bombLine.transform.GetChild(verticalHighObstacleIndex).gameObject;
      // A hidden block only replays the bomb effect, so the wave still shows through slots that
      // were already cleared.
      if(targetObstacle.activeSelf) { //見えている障害物なら
        DestroyTargetObstacle(targetObstacle);
      }
      else { //爆発によって破壊された＆見えていない障害物ならエフェクトのみ取得して爆発
        Transform effect = pool.GetInstance(targetObstacle.transform.position);
        effect.SendMessage("InstanceMethod",pool);
      }
      // Releases the next block up ahead of the wave, 1 unit beyond the block just handled.
      RaycastHit2D bombHitU = Physics2D.Raycast(targetObstacle.transform.position, new Vector2(0.0f, 9.0f), 1.0f);
      if(bombHitU && bombHitU.collider.gameObject.transform.position != targetObstacle.transform.position) {
        bombHitU.collider.gameObject.SendMessage("ReleaseMethod"); //あたり判定なくす
      }
      verticalHighObstacleIndex -= 1; //次の障害物を指定
    }

    //下の処理
    if(verticalLowObstacleIndex < bombCount) { //爆発より下に障害物が存在するなら
      GameObject targetObstacle = bombLine.transform.GetChild(verticalLowObstacleIndex).gameObject;
      if(targetObstacle.activeSelf) { //見えてる障害物なら
        DestroyTargetObstacle(targetObstacle);
      }
      else { //爆発によって破壊された＆見えていない障害物ならエフェクトのみ取得して爆発
        Transform effect = pool.GetInstance(targetObstacle.transform.position);
        effect.SendMessage("InstanceMethod",pool);
      }
      RaycastHit2D bombHitD = Physics2D.Raycast(targetObstacle.transform.position, new Vector2(0.0f, -9.0f), 1.0f);
      if(bombHitD && bombHitD.collider.gameObject.transform.position != targetObstacle.transform.position) {
        bombHitD.collider.gameObject.SendMessage("ReleaseMethod"); //あたり判定なくす
      }
      verticalLowObstacleIndex += 1; //次の障害物を指定
    }
  }

  /// <summary>
  /// Every call visits one line to the left and one to the right, at the same slot as the bomb. The
  /// cursor still advances when the line is too short to have a block at that height.
  /// </summary>
  private void ExplodeObstacleHorizontal() { //横の障害物を破壊
    //左の障害物を確認
    if(lowerLineIndex >= 0) { //爆発より左に列が存在するなら
      GameObject line = obstacleManager.transform.GetChild(lowerLineIndex).gameObject;
      // Equivalent to childCount > bombIndex. A line with fewer blocks is skipped.
      if(line.transform.childCount-1 >= bombIndex) { //爆発と同じ高さに障害物が存在するなら
        GameObject targetObstacle = line.transform.GetChild(bombIndex).gameObject;
        if(targetObstacle.activeSelf) { //見えている障害物なら
          DestroyTargetObstacle(targetObstacle);
        }
        else { //爆発によって破壊された＆見えていない障害物ならエフェクトのみ取得して爆発
          Transform effect = pool.GetInstance(targetObstacle.transform.position);
          effect.SendMessage("InstanceMethod",pool);
        }
        RaycastHit2D bombHitL = Physics2D.Raycast(targetObstacle.transform.position, new Vector2(-18.0f, 0.0f), 1.0f);
        if(bombHitL && bombHitL.collider.gameObject.transform.position != targetObstacle.transform.position) {
          bombHitL.collider.gameObject.SendMessage("ReleaseMethod"); //あたり判定なくす
        }
      }
      lowerLineIndex -= 1; //次の障害物を指定
    }

    //右の障害物を確認
    if(higherLineIndex <= 4) { //爆発より右に列が存在するなら
      GameObject line = obstacleManager.transform.GetChild(higherLineIndex).gameObject;
      if(line.transform.childCount-1 >= bombIndex) { //爆発と同じ高さに障害物が存在するなら
        GameObject targetObstacle = line.transform.GetChild(bombIndex).gameObject;
        if(targetObstacle.activeSelf) { //見えてる障害物なら
          DestroyTargetObstacle(targetObstacle);
        }
        else { //爆発によって破壊された＆見えていない障害物ならエフェクトのみ取得して爆発
          Transform effect = pool.GetInstance(targetObstacle.transform.position);
          effect.SendMessage("InstanceMethod",pool);
        }
        RaycastHit2D bombHitR = Physics2D.Raycast(targetObstacle.transform.position, new Vector2(18.0f, 0.0f), 1.0f);
        if(bombHitR && bombHitR.collider.gameObject.transform.position != targetObstacle.transform.position) {
          bombHitR.collider.gameObject.SendMessage("ReleaseMethod"); //あたり判定なくす
        }
      }
      higherLineIndex += 1; //次の障害物を指定
    }
  }

  private void ExplodeObstacleCross() {
    //左の障害物を確認
    if(lowerLineIndex >= 0) { //爆発より左に列が存在するなら
      GameObject line = obstacleManager.transform.GetChild(lowerLineIndex).gameObject;
      // Each line can hold a different number of blocks, so every slot is checked against the
      // count of the line being reached.
      int lowerColumn = line.transform.childCount; //列の数

      if(higherBombIndex >= 0 && higherBombIndex < lowerColumn) { //爆発より上に障害物が存在するなら
        GameObject targetObstacle = line.transform.GetChild(higherBombIndex).gameObject;
        if(targetObstacle.activeSelf) { //見えてる障害物なら
          DestroyTargetObstacle(targetObstacle);
        }
        else { //爆発によって破壊された＆見えていない障害物ならエフェクトのみ取得して爆発
          Transform effect = pool.GetInstance(targetObstacle.transform.position);
          effect.SendMessage("InstanceMethod",pool);
        }
        RaycastHit2D bombHitTL = Physics2D.Raycast(targetObstacle.transform.position, new Vector2(-18.0f, 9.0f), 1.0f);
        if(bombHitTL && bombHitTL.collider.gameObject.transform.position != targetObstacle.transform.position) {
          bombHitTL.collider.gameObject.SendMessage("ReleaseMethod"); //あたり判定なくす
        }
      }
      // Needs no lower bound check, because lowerBombIndex only grows from bombIndex + 1.
      if(lowerBombIndex < lowerColumn) { //爆発より下に障害物が存在するなら
        GameObject targetObstacle = line.transform.GetChild(lowerBombIndex).gameObject;
        if(targetObstacle.activeSelf) { //見えてる障害物なら
          DestroyTargetObstacle(targetObstacle);
        }
        else { //爆発によって破壊された＆見えていない障害物ならエフェクトのみ取得して爆発
          Transform effect = pool.GetInstance(targetObstacle.transform.position);
          effect.SendMessage("InstanceMethod",pool);
        }
        RaycastHit2D bombHitDL = Physics2D.Raycast(targetObstacle.transform.position, new Vector2(-18.0f, -9.0f), 1.0f);
        if(bombHitDL && bombHitDL.collider.gameObject.transform.position != targetObstacle.transform.position) {
          bombHitDL.collider.gameObject.SendMessage("ReleaseMethod"); //あたり判定なくす
        }
      }
    }
      //右の障害物を確認
    if(higherLineIndex <= 4) { //爆発より右に列が存在するなら
      GameObject line = obstacleManager.transform.GetChild(higherLineIndex).gameObject;
      int higherColumn = line.transform.childCount; //列の数

      if(higherBombIndex >= 0 && higherBombIndex < higherColumn) { //爆発より上に障害物が存在するなら
        GameObject targetObstacle = line.transform.GetChild(higherBombIndex).gameObject;
        if(targetObstacle.activeSelf) { //見えてる障害物なら
          DestroyTargetObstacle(targetObstacle);
        }
        else { //爆発によって破壊された＆見えていない障害物ならエフェクトのみ取得して爆発
          Transform effect = pool.GetInstance(targetObstacle.transform.position);
          effect.SendMessage("InstanceMethod",pool);
        }
        RaycastHit2D bombHitTR = Physics2D.Raycast(targetObstacle.transform.position, new Vector2(18.0f, 9.0f), 1.0f);
        if(bombHitTR && bombHitTR.collider.gameObject.transform.position != targetObstacle.transform.position) {
          bombHitTR.collider.gameObject.SendMessage("ReleaseMethod"); //あたり判定なくす
        }
      }
      if(lowerBombIndex < higherColumn) { //爆発より下に障害物が存在するなら
        GameObject targetObstacle = line.transform.GetChild(lowerBombIndex).gameObject;
        if(targetObstacle.activeSelf) { //見えてる障害物なら
          DestroyTargetObstacle(targetObstacle);
        }
        else { //爆発によって破壊された＆見えていない障害物ならエフェクトのみ取得して爆発
          Transform effect = pool.GetInstance(targetObstacle.transform.position);
          effect.SendMessage("InstanceMethod",pool);
        }
        RaycastHit2D bombHitDR = Physics2D.Raycast(targetObstacle.transform.position, new Vector2(18.0f, -9.0f), 1.0f);
        if(bombHitDR && bombHitDR.collider.gameObject.transform.position != targetObstacle.transform.position) {
          bombHitDR.collider.gameObject.SendMessage("ReleaseMethod"); //あたり判定なくす
        }
      }
    }
    // All four cursors advance on every call, even when a side or a slot was out of range. This
    // keeps the diagonals in step.
    higherLineIndex += 1; //次の障害物を指定
    lowerLineIndex -= 1; //次の障害物を指定
    higherBombIndex -= 1; //次の障害物を指定
    lowerBombIndex += 1; //次の障害物を指定

  }

  /// <summary>
  /// DestroyMethod hides the block and, if that block is a bomb too, calls its Explode, which is
  /// how explosions chain.
  /// </summary>
  private void DestroyTargetObstacle(GameObject targetObstacle) {
    targetObstacle.GetComponent<ObstacleParts>().changeEffectType("EffectBomb"); //エフェクトのタイプを変更
    targetObstacle.GetComponent<ObstacleParts>().DestroyMethod(); //破壊
  }
}
