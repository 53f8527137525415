/*
 * On a collision with an object tagged "Player", plays sound effect 0 and places an instance from
 * the "EffectNot" pool 10 units beside the player.
 */
using UnityEngine;

public class Wall : MonoBehaviour {
	private GameObjectPool pool;
	private Transform effect;

	// Use this for initialization
	void Start () {
		pool = GameObjectPool.GetPool ("EffectNot");
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnCollisionEnter2D(Collision2D c){
		if(c.gameObject.tag == "Player"){
			SoundManager.Instance.PlaySE(0);
			Vector3 pos;
			// Only an object named "WallLeft" offsets the effect by -10 on x; any other wall name
			// gets +10.
			if (gameObject.name == "WallLeft") {
				pos = new Vector3 (c.gameObject.transform.position.x - 10, c.gameObject.transform.position.y, 0);
			} else {
				pos = new Vector3 (c.gameObject.transform.position.x + 10, c.gameObject.transform.position.y, 0);
			}
			effect = pool.GetInstance (pos);
			// Hands the pool to the effect through its "InstanceMethod" receiver.
			effect.SendMessage ("InstanceMethod", pool);
		}
	}
}
