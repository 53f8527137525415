using UnityEngine;

public class BackGroundAnimation : MonoBehaviour {
    
    Animator animator;

	// Use this for initialization
	void Start () {
        animator = GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () {
        // The animator stops while time is paused (timeScale 0) and runs at normal speed
        // otherwise.
        if(Time.timeScale != 0.0f)
        {
            animator.speed = 1.0f;
        }
        else
        {
            animator.speed = 0.0f;
        }

        // Each floor sits 160 units above the previous one: floor 1 is at y 0 and floor 3 at y
        // 320.
        transform.position = new Vector2(0, (GlobalManager.CurrentFloor - 1) * 160);
	}

}
