/*
 * Destroys this object when the OnAnimationFinish animation event fires.
 */
using UnityEngine;

public class Explosion : MonoBehaviour {

    //アニメーション用関数.
    void OnAnimationFinish()
    {
        Destroy(gameObject);
    }

}
