/*
 * Destroys this object when the OnAnimationFinish animation event fires.
 */
using UnityEngine;

public class DestroyEnemy : MonoBehaviour {

    void OnAnimationFinish()
    {
        Destroy(gameObject);
    }
}
