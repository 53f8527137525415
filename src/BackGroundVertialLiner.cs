/*
 * Scrolls a background line sprite upward at 30 units per second while time isn't paused. It fades
 * the line out near the top of the current floor's band and then asks the parent's
 * BackGroundLinerManager for a new position. Each floor spans 160 units, so all thresholds move
 * with GlobalManager.CurrentFloor.
 */
using UnityEngine;

public class BackGroundVertialLiner : MonoBehaviour
{
		private GameObject BackGroundLinerManager;
		private float posX, posY;
		private SpriteRenderer sprite;
		private float transValue;
		private int floorNum;

		// Use this for initialization
		void Start ()
		{
				this.BackGroundLinerManager = gameObject.transform.parent.gameObject;
				sprite = GetComponent<SpriteRenderer> ();
				this.transValue = 1;
				this.floorNum = 1;
		}
	
		// Update is called once per frame
		void Update ()
		{
				if (Time.timeScale != 0) {

						posX = transform.position.x;
						posY = transform.position.y;

						// On floor 2 this fade band starts at y > 200; alpha drops 0.1 per frame,
						// so it reaches 0 after ten frames there.
						if (posY > 40 + ((GlobalManager.CurrentFloor - 1) * 160)) {
								this.transValue = this.transValue - 0.1f;
						}
		
						if (posY > 50 + ((GlobalManager.CurrentFloor - 1) * 160)) {
								this.transValue = 1;
								Vector2 v =
										this.BackGroundLinerManager.GetComponent<BackGroundLinerManager> ().ResetVerticalLiner (
												new Vector2 (transform.position.x, transform.position.y));
								posX = v.x;
								posY = v.y;
						}
		
						// A floor change also resets the line at once, even below the threshold.
						if (this.floorNum != GlobalManager.CurrentFloor) {
								this.transValue = 1;
								Vector2 v =
										this.BackGroundLinerManager.GetComponent<BackGroundLinerManager> ().ResetVerticalLiner (
												new Vector2 (transform.position.x, transform.position.y));
								posX = v.x;
								posY = v.y;
								this.floorNum = GlobalManager.CurrentFloor;
						}
		
						sprite.material.color = new Color (1f, 1f, 1f, this.transValue);
						// The move uses the reset position if one was given this frame.
						transform.position = new Vector2 (posX, posY + (30 * Time.deltaTime));
				}
		}
}
