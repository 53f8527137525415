/*
 * A bomb obstacle: when the player touches it, it destroys the active obstacles in the block of
 * cells around it. Its parent's parent holds one child per lane, and each lane holds its obstacles
 * in row order. Start works out the bomb's lane from its rounded x and its row from its y relative
 * to that parent. ExplodeSurround checks the cells above and below in the bomb's own lane, plus
 * the same row and the rows above and below in each neighbouring lane. It skips any index outside
 * a lane's child count and never targets the bomb's own cell. Hit bombs are told to Explode, so
 * chains spread, and the exploded flag keeps any bomb from going off twice.
 */
using UnityEngine;

public class SurroundBomb : MonoBehaviour {

    //障害物が存在するレーンインデックス
    private int lineIndex;

    //障害物行のインデックス
    private int bombIndex;

    //爆弾が存在するラインの障害物数
    private int bombCount;

    //爆弾が存在するライン
    private GameObject bombExistLine;
    //ラインをまとめる親
    private GameObject obstacleManager;

    //破壊対象の障害物
    private GameObject targetObstacle;

    //上下の障害物インデックスと左右のラインインデックス
    private int verticalHighObstacleIndex;
    /// <summary>
    /// These neighbour indexes are worked out once in Start from the starting position. For
    /// example, a bomb 33 units below the manager is in row 3, so rows 2 and 4 are checked.
    /// </summary>
    private int verticalLowObstacleIndex;
    private int higherLineIndex;
    private int lowerLineIndex;


    //爆発エフェクト用のプール
    private GameObjectPool pool;

    // Set on the first explosion, so the neighbouring bombs it sets off cannot set it off again.
    private bool exploded;

    // Use this for initialization
    void Start () {

        // プールを取得する
        this.pool = GameObjectPool.GetPool("Explode");

        //このオブジェクトの座標を取得
        Vector3 thisObjectPos = gameObject.transform.position;
        //get obstacleManager
        obstacleManager = gameObject.transform.parent.parent.gameObject;

        //x座標からlineIndexを特定する
        switch (Mathf.RoundToInt(thisObjectPos.x))
        {
            // Lanes sit 22 units apart at x = -44..44; x is rounded to the nearest whole unit to
            // match a case.
            case -44:
                lineIndex = 0;
                break;

            case -22:
                lineIndex = 1;
                break;

            case 0:
                lineIndex = 2;
                break;

            case 22:
                lineIndex = 3;
                break;

            case 44:
                lineIndex = 4;
                break;

            default:
                // Any other x leaves lineIndex at 0 and only prints a message.
                print("incollect");
                break;
        }

        //obstacleManagerからの相対Y座標
        float thisPosRelativePosY = thisObjectPos.y - obstacleManager.transform.position.y;
        //-11で割って行インデックスにする
        bombIndex = Mathf.RoundToInt(thisPosRelativePosY) / -11;

        //爆弾が存在するラインを取得
        bombExistLine = obstacleManager.transform.GetChild(lineIndex).gameObject;
        //ラインの障害物数
        bombCount = bombExistLine.transform.childCount;

        //自分より一つ高いインデックス
        verticalHighObstacleIndex = bombIndex - 1;
        //自分より一つ低いインデックス
        verticalLowObstacleIndex = bombIndex + 1;
        //次の行(大)
        higherLineIndex = lineIndex + 1;
        //次の行(小)
        lowerLineIndex = lineIndex - 1;
    }

    // Update is called once per frame
    void Update () {
	}
	void OnCollisionEnter2D(Collision2D c){
		if(c.gameObject.tag=="Player"){
			Explode ();
		}
	}

	/// <summary>
	/// Reached both from the player collision and through SendMessage from another bomb's
	/// DestroyTargetObstacle.
	/// </summary>
	void Explode(){
        if (exploded) return;
        exploded = true;
        ExplodeSurround();
    }

    void ExplodeSurround()
    {
        //真上にObstacle
        if (verticalHighObstacleIndex >= 0)
        {
            // A bomb in row 0 gets an upper index of -1, and the guard above skips this lookup.
            targetObstacle = bombExistLine.transform.GetChild(verticalHighObstacleIndex).gameObject;
            if (targetObstacle.activeSelf)
            {
                DestroyTargetObstacle(targetObstacle);
            }
        }
        //真下にObstacle
        if (verticalLowObstacleIndex < bombCount)
        {
            // The lower cell is checked against bombCount, the lane's child count read once in
            // Start.
            targetObstacle = bombExistLine.transform.GetChild(verticalLowObstacleIndex).gameObject;
            if (targetObstacle.activeSelf)
            {
                DestroyTargetObstacle(targetObstacle);
            }
        }
        //一つ下のラインがあれば同じ行とその上下
        if (lowerLineIndex >= 0)
        {
            // Lane 0 has no lower lane, so this block runs only for lanes 1 to 4.
            GameObject lowerLine = obstacleManager.transform.GetChild(lowerLineIndex).gameObject;
            if (bombIndex < lowerLine.transform.childCount)
            {
                targetObstacle = lowerLine.transform.GetChild(bombIndex).gameObject;
                if (targetObstacle.activeSelf)
                {
                    DestroyTargetObstacle(targetObstacle);
                }
            }
            // The upper row needs both bounds because it can be -1. The lower row only needs the
            // upper bound because it is at least 1.
            if (verticalHighObstacleIndex >= 0 && verticalHighObstacleIndex < lowerLine.transform.childCount)
            {
                targetObstacle = lowerLine.transform.GetChild(verticalHighObstacleIndex).gameObject;
                if (targetObstacle.activeSelf)
                {
                    DestroyTargetObstacle(targetObstacle);
                }
            }
            if (verticalLowObstacleIndex < lowerLine.transform.childCount)
            {
                targetObstacle = lowerLine.transform.GetChild(verticalLowObstacleIndex).gameObject;
                if (targetObstacle.activeSelf)
                {
                    DestroyTargetObstacle(targetObstacle);
                }
            }
        }
        //一つ上のラインがあれば同じ行とその上下
        if (higherLineIndex <= 4)
        {
            // Lanes run 0 to 4, so a bomb in lane 4 has no higher lane to check.
            GameObject higherLine = obstacleManager.transform.GetChild(higherLineIndex).gameObject;
            if (bombIndex < higherLine.transform.childCount)
            {
                targetObstacle = higherLine.transform.GetChild(bombIndex).gameObject;
                if (targetObstacle.activeSelf)
                {
                    DestroyTargetObstacle(targetObstacle);
                }
            }
            if (verticalHighObstacleIndex >= 0 && verticalHighObstacleIndex < higherLine.transform.childCount)
            {
                targetObstacle = higherLine.transform.GetChild(verticalHighObstacleIndex).gameObject;
                if (targetObstacle.activeSelf)
                {
                    DestroyTargetObstacle(targetObstacle);
                }
            }
            if (verticalLowObstacleIndex < higherLine.transform.childCount)
            {
                targetObstacle = higherLine.transform.GetChild(verticalLowObstacleIndex).gameObject;
                if (targetObstacle.activeSelf)
                {
                    DestroyTargetObstacle(targetObstacle);
                }
            }
        }
    }

    /// <summary>
    /// Callers pass only active obstacles. A bomb is told to Explode before it receives
    /// DestroyMethod, so its own neighbours are handled first. Each destroyed cell gets an effect
    /// from the pool at its position.
    /// </summary>
    void DestroyTargetObstacle(GameObject targetObstacle)
    {
        //連鎖する爆弾が見つかったらまた爆発するように
        if (targetObstacle.tag == "ObstacleBomb")
        {
            // コールされる側のメソッドを呼び出す
            targetObstacle.SendMessage("Explode");

        }
        //障害物を消す
        targetObstacle.SendMessage("DestroyMethod");
        //爆発エフェクトはプールからGETしたら良い
        this.pool.GetInstance(targetObstacle.transform.position);
    }

}
