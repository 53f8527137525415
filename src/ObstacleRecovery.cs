/*
 * Makes this obstacle a recovery pickup. At start it sets its particle and effect types. When the
 * player touches it outside speed-up, it plays sounds, messages any attached slow or light effect,
 * and resets the player.
 */
using UnityEngine;

public class ObstacleRecovery : MonoBehaviour {

	// Use this for initialization
	void Start () {
		gameObject.GetComponent<ObstacleParts>().changeParticleType("ParticleMerit");
		gameObject.GetComponent<ObstacleParts>().changeEffectType("EffectRecovery");
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnCollisionEnter2D(Collision2D c){
		if (c.gameObject.tag == "Player" && !Player.SPEED_UP){
			SoundManager.Instance.PlaySE(12);
			SoundManager.Instance.PlayVoice(4);
			// Each child lookup runs only while its flag is set, so FindChild is asked for an
			// effect only when one should be attached.
			if (Player.LIGHT_DOWN){ c.gameObject.transform.FindChild("LightDown(Clone)").SendMessage("SetParentIsManager"); }
			if (Player.SLOW_DOWN){ c.gameObject.transform.FindChild("SlowDown(Clone)").SendMessage("SetParentIsManager"); }
			// Player.Recovery restores gravity and force and clears the SLOW_DOWN, LIGHT_DOWN and
			// BOUNCE flags, so the flag checks above must come first.
			c.gameObject.SendMessage("Recovery");
		}
	}
}
