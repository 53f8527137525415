using UnityEngine;

/// <summary>
/// Returns the explosion to the Explode pool 0.2 s after Start.
/// </summary>
public class Explode : MonoBehaviour {

    private GameObjectPool pool;

    // Use this for initialization
    void Start () {
        pool = GameObjectPool.GetPool("Explode");
        // Start runs only once, so reused instances never schedule another release.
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
