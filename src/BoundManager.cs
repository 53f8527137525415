using UnityEngine;

/// <summary>
/// Holds a single play-area boundary vector that other scripts can read through GetBound.
/// </summary>
public class BoundManager : MonoBehaviour {

		Vector3 bound;

  	// Use this for initialization
  	void Start () {
		    // Until the boundary is set, GetBound returns the zero vector.
		    bound = new Vector3 (0, 0, 0);
  	}

  	// Update is called once per frame
  	void Update () {
  	}

		void SetBound(Vector3 bound) {
				this.bound = bound;
		}

		public Vector3 GetBound() {
				return bound;
		}
}
