using UnityEngine;

public class SampleExplode : MonoBehaviour {

	public GameObject Explode;
	int expNum = 0;
	
	// Use this for initialization
	void Start () {
		// Spawns every 0.3 s without end, each one 20 units further right.
		InvokeRepeating("InstantiateExplode", 0.0f, 0.3f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	private void InstantiateExplode(){
		Instantiate(Explode, new Vector3( expNum * 20 ,0,0),Quaternion.identity);
		expNum++;
	}
}
