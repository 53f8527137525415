/*
 * On any 2D collision, this freezes the body that hit the floor and tells the Canvas the game is
 * over.
 */
using UnityEngine;

public class Floor : MonoBehaviour {
	
	void OnCollisionEnter2D(Collision2D c){
		//ゲームオーバー
		c.gameObject.GetComponent<Rigidbody2D>().isKinematic = true;
		GameObject.Find("Canvas").SendMessage("SetGameOver",true);
	}
}
