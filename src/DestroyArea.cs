/*
 * Trigger zone that asks Obstacle and ObstacleBomb objects to run their own DestroyMethod and
 * destroys ObstacleLayer objects outright, leaving other tags alone.
 */
using UnityEngine;

public class DestroyArea : MonoBehaviour {

    void OnTriggerEnter2D(Collider2D c)
    {
        if( c.gameObject.tag == "Obstacle" || c.gameObject.tag == "ObstacleBomb")
        {
            c.gameObject.SendMessage("DestroyMethod");
        } else if( c.gameObject.tag == "ObstacleLayer")
        {
            Destroy(c.gameObject);
        }
    }
}
