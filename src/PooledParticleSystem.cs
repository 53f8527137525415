/*
 * Lets a pooled particle effect return itself. Creation stores the pool, shows the renderer and
 * restarts the particles; release stops, clears and hides them. Update releases the instance once
 * all particles have died while it is still visible.
 */
using UnityEngine;

[RequireComponent(typeof(ParticleSystem))]
public class PooledParticleSystem : MonoBehaviour {
	private GameObjectPool _pool;
	
	void OnPoolCreate(GameObjectPool pool) {
		_pool = pool;
		particleSystem.renderer.enabled = true;
		particleSystem.time = 0.0f;
		particleSystem.Clear(true);
		particleSystem.Play(true);
	}

	void OnPoolRelease() {
		particleSystem.Stop();
		particleSystem.time = 0.0f;
		particleSystem.Clear(true);
		particleSystem.renderer.enabled = false;
	}

	void Update() {
		// Checking renderer.enabled keeps an instance that was already released from being
		// released again on every frame.
		if (!particleSystem.IsAlive(true) && particleSystem.renderer.enabled) {
			_pool.ReleaseInstance(transform);
		}
	}
}
