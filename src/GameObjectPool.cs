using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Keeps the instances of one prefab for reuse. Pools are found by their prefab's name.
/// </summary>
public class GameObjectPool : MonoBehaviour {

	public GameObject prefab;

	private static List<GameObjectPool> pools = new List<GameObjectPool>();
	private List<Transform> instances = new List<Transform>();

	void Awake () {
		pools.Add(this);
	}

	public static GameObjectPool GetPool(string name){
		// Pools of earlier scenes are destroyed with them.
		pools.RemoveAll(p => p == null);
		foreach(GameObjectPool pool in pools){
			if(pool.prefab.name == name){
				return pool;
			}
		}
		return null;
	}

	/// <summary>
	/// Reuses an inactive instance or makes a new one, places and activates it.
	/// </summary>
	public Transform GetInstance(Vector3 position){
		Transform instance = null;
		// Instances parented to a destroyed object are gone too.
		instances.RemoveAll(t => t == null);
		foreach(Transform t in instances){
			if(!t.gameObject.activeSelf){
				instance = t;
				break;
			}
		}
		if(instance == null){
			instance = (Instantiate(prefab, position, prefab.transform.rotation) as GameObject).transform;
			instances.Add(instance);
		}
		instance.position = position;
		instance.gameObject.SetActive(true);
		instance.SendMessage("OnPoolCreate", this, SendMessageOptions.DontRequireReceiver);
		return instance;
	}

	/// <summary>
	/// Deactivates the instance for reuse; its parent stays as it is.
	/// </summary>
	public void ReleaseInstance(Transform instance){
		instance.SendMessage("OnPoolRelease", null, SendMessageOptions.DontRequireReceiver);
		instance.gameObject.SetActive(false);
	}
}
