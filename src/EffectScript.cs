/*
 * Looks up the pool named by name and the Manager object; SetParentIsManager, sent by
 * DestroySecondLater, moves this object under Manager and releases it.
 */
using UnityEngine;

public class EffectScript : MonoBehaviour {

    private GameObject manager;
    private GameObjectPool pool;

    public string name;

	// Use this for initialization
	void Start () {
        manager = GameObject.Find("Manager");
        pool = GameObjectPool.GetPool(name);
	}

    private void SetParentIsManager()
    {
        gameObject.transform.parent = manager.transform;
        pool.ReleaseInstance(gameObject.transform);
    }
}
