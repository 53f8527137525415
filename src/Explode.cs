using UnityEngine;

/// <summary>
/// Returns the explosion to the Explode pool 0.2 s after each spawn.
/// </summary>
public class Explode : MonoBehaviour {

    private GameObjectPool pool;

    // Use this for initialization
    void OnPoolCreate () {
        pool = GameObjectPool.GetPool("Explode");
        Invoke("DestroyParticle",0.2f);
	}
	
	// Update is called once per frame
	void Update () {
	}

    private void DestroyParticle()
    {
        pool.ReleaseInstance(transform);
    }
}
