using UnityEngine;

/// <summary>
/// Destroys objects once they are more than 400 units below the bottom of the camera view.
/// </summary>
public class DestroyObject : MonoBehaviour {

    private Vector2 min;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	public void Update () {

        min = Camera.main.ViewportToWorldPoint(new Vector2(0,0));

        if (gameObject.transform.position.y < min.y - 400)
        {
            Destroy(gameObject);
        }
	}
}
