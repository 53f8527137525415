/*
 * Picks a jump particle pool by the saved costume number and places one instance from it at this
 * object, parented so the particle follows it.
 */
using UnityEngine;

public class JumpParticle : MonoBehaviour {

	int costumeInt;
	GameObjectPool pool;
	
	void SetParticle(){
		costumeInt = PlayerPrefs.GetInt("PlayerCostume");
		switch(costumeInt){
		case 0:
			pool = GameObjectPool.GetPool("JumpNormal");
			break;
		case 1:
			pool = GameObjectPool.GetPool("JumpHero");
			break;
		case 2:
			pool = GameObjectPool.GetPool("JumpMarin");
			break;
		case 3:
			pool = GameObjectPool.GetPool("JumpSavanna");
			break;
		case 4:
			pool = GameObjectPool.GetPool("JumpAngel");
			break;
		case 5:
			pool = GameObjectPool.GetPool("JumpProtect");
			break;
		case 6:
			pool = GameObjectPool.GetPool("JumpJoker");
			break;
		// Unknown costume numbers use the same pool as costume 0.
		default:
			pool = GameObjectPool.GetPool("JumpNormal");
			break;
		}
		Transform jumpParticle = pool.GetInstance(this.gameObject.transform.position);
		jumpParticle.transform.parent = this.transform;
	}
}
