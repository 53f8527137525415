/*
 * Makes this obstacle slow the player. On contact outside speed-up, an attribute of -1 plays hit
 * sounds and applies one slowdown. Any other attribute only plays a sound, and only when a barrier
 * is up.
 */
using UnityEngine;

public class ObstacleSlowDown : MonoBehaviour {

	private GameObjectPool pool;

	void Start () {
		gameObject.GetComponent<ObstacleParts>().changeParticleType("ParticleDemerit");
		gameObject.GetComponent<ObstacleParts>().changeEffectType("EffectSlowDown");
		pool = GameObjectPool.GetPool("SlowDown");
	}

	void OnCollisionEnter2D(Collision2D c){
		if (c.gameObject.tag == "Player" && !Player.SPEED_UP){
			if (GetComponent<ObstacleParts>().GetAttribute() == -1){
				SoundManager.Instance.PlaySE(4);
				SoundManager.Instance.PlaySE(6);
				SoundManager.Instance.PlayVoice(5);
				// SLOW_DOWN stops stacking: a second hit while slowed plays the sounds but changes
				// nothing else. Player.Recovery later clears the flag and restores force and
				// gravity.
				if (!Player.SLOW_DOWN){
					Player.SLOW_DOWN = true;
					Player.playerForce = 50;
					c.gameObject.GetComponent<Rigidbody2D>().gravityScale = 0.02f;
					Transform slow = pool.GetInstance(c.gameObject.transform.position);
					// The pooled effect is parented to the player so it follows it.
					slow.transform.parent = c.gameObject.transform;
				}
			}else if (Player.BARRIER){
				SoundManager.Instance.PlaySE(19);
			}
		}	
	}
}
