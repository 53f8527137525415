/*
 * Pooled effect that returns itself to its pool time seconds after InstanceMethod hands it the
 * pool.
 */
using UnityEngine;

public class DestroyEffect : DestroyObject {

    public float time;
    private GameObjectPool pool;

    void InstanceMethod(GameObjectPool pool)
    {
        this.pool = pool;
        Invoke("ReleaseMethod", time);
    }

    private void ReleaseMethod()
    {
        pool.ReleaseInstance(gameObject.transform);
    }
}
