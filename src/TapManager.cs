using UnityEngine;

public class TapManager : MonoBehaviour {
    //タップエフェクトのプール
    private GameObjectPool pool;
    // Use this for initialization
    void Start () {
        //プールを取得
        this.pool = GameObjectPool.GetPool("EffectTap");
    }

    // Update is called once per frame
    void Update () {
        // Mouse button 0 also fires for the first touch on mobile.
        if (Input.GetMouseButtonDown(0))
        {
            //座標を取得
            Vector3 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            //エフェクトをプールから取得
            Transform f = pool.GetInstance(new Vector3(mousePos.x, mousePos.y, 0));
            //初期化
            f.SendMessage("InstanceMethod", pool); 
        }
    }
}
