using UnityEngine;

public class DontDestroyManager : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Keeps the first tagged manager across scenes and destroys later duplicates.
	/// </summary>
	void Awake()
	{
		GameObject[] objs = GameObject.FindGameObjectsWithTag("DontDestroyManager");

		if (objs.Length > 1)
		{
			Destroy(gameObject);
		}else{
			DontDestroyOnLoad(gameObject);

		}
	}
}
