/*
 * Pooled arrow: it is active on start, and AnimationFinish returns its transform to the "Arrow"
 * pool.
 */
using UnityEngine;

public class Arrow : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
        gameObject.SetActive(true);
	}
    private void AnimationFinish()
    {
        GameObjectPool pool = GameObjectPool.GetPool("Arrow");
        pool.ReleaseInstance(this.gameObject.transform);
    }
}
