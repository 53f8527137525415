/*
 * Puts this object's particles at sorting order 10, using the legacy ParticleRenderer when present
 * and otherwise the ParticleSystem's renderer.
 */
using UnityEngine;

public class SortingLayer : MonoBehaviour {

	// Use this for initialization
	void Start () {
		if (GetComponent<ParticleRenderer>() != null) {
			GetComponent<ParticleRenderer>().renderer.sortingOrder = 10;
		} else if (GetComponent<ParticleSystem>() != null) {
			GetComponent<ParticleSystem>().renderer.sortingOrder = 10;
		}
	}
}
