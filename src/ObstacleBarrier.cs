/*
 * Pickup that gives the player a barrier. Start sets the particle and effect types on
 * ObstacleParts. When the player touches it and Player.SPEED_UP is not set, it plays sounds and
 * parents a pooled Barrier effect to the player.
 */
using UnityEngine;

public class ObstacleBarrier : MonoBehaviour {

    GameObjectPool pool;

    // Use this for initialization
    void Start () {
        gameObject.GetComponent<ObstacleParts>().changeParticleType("ParticleMerit");
        gameObject.GetComponent<ObstacleParts>().changeEffectType("EffectBarrier");
        pool = GameObjectPool.GetPool("Barrier");
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnCollisionEnter2D(Collision2D c)
    {

        if (c.gameObject.tag == "Player")
        {
   
            if (!Player.SPEED_UP)
            {
                SoundManager.Instance.PlaySE(12);
                SoundManager.Instance.PlayVoice(4);

                // An initial barrier on the player is replaced: BARRIER is set, a new effect is
                // attached and the first child of the initial barrier is hidden.
                if (c.gameObject.transform.FindChild("InitialBarrier(Clone)"))
                {
                    Player.BARRIER = true;
                    Transform effect = pool.GetInstance(c.gameObject.transform.position);
                    effect.transform.parent = c.gameObject.transform;
                    c.gameObject.transform.FindChild("InitialBarrier(Clone)").GetChild(0).gameObject.SetActive(false);
                }
                else if (!Player.BARRIER)
                {
                    Player.BARRIER = true;

                    Transform effect = pool.GetInstance(c.gameObject.transform.position);
                    effect.transform.parent = c.gameObject.transform;
                }
                
            }
        }
    }
}
