/*
 * Handles a speed-up zone that the player enters from below. On entry it resets the player, sets a
 * target floor, and, unless Player.SPEED_UP is set, tweens the player straight to the current
 * floor. On exit it shakes the floor display and spawns a pooled floor and, unless SPEED_UP is
 * set, a floor effect. Two flags let each handler run once per zone, and the iTween completion
 * callbacks undo the shake's rotation and restore the player's velocity and control.
 */
using UnityEngine;
using System.Collections;

public class SpeedUpArea : MonoBehaviour {

	GameObject canvas;
	GameObject floorGUI;
	Hashtable table;
	Hashtable table2;
	Hashtable table3;
	bool enterJudge;
	bool exitJudge;
	
	GameObjectPool pool;
	GameObjectPool pool2;
		
	GameObject player;
	
	// Use this for initialization
	void Start () {
		enterJudge = false;
		exitJudge = false;
		
		canvas = GameObject.Find ("Canvas");
		
		//コールバック用
		table = new Hashtable();
		// Settings for the floor-display shake: 20 degrees around z over one second.
		table.Add("z", 20);
		table.Add("time", 1f);
		//高速移動終了後、画像の回転を戻す
		table.Add("oncomplete", "OnCompleteCallback");
		table.Add("oncompletetarget", this.gameObject);

		table2 = new Hashtable();
		table2.Add("time", 1f);
		table2.Add("easetype", iTween.EaseType.easeOutCirc);
		//高速移動終了後、岩の速度を0にし、プレイヤー移動モードを通常に戻す
		table2.Add("oncomplete", "OnCompleteCallback2");
		table2.Add("oncompletetarget", this.gameObject);
		
		pool = GameObjectPool.GetPool("Upfloor");
		pool2 = GameObjectPool.GetPool("FloorEffect");
	}
	
	void OnTriggerEnter2D(Collider2D c){

		// exitJudge also blocks entry, so a zone the player has already left never triggers again.
		if (exitJudge)
			return;

		// Playerが通過してきていた時の処理
		if (enterJudge) 
			return;
		
		// Colliders positioned above the zone are ignored, so only an approach from below triggers
		// it.
		if (c.gameObject.transform.position.y > this.transform.position.y)
			return;
		
		if (c.gameObject.tag == "Player") {
			GameObject[] obj = GameObject.FindGameObjectsWithTag("Effect");
			for(int i = 0; i < obj.Length; i++){
				obj[i].SendMessage("SetParentIsManager");
			}
			
			enterJudge = true;
			player = c.gameObject;
			
			//スピードアップ時の音声とSE
			SoundManager.Instance.PlaySE(9);
            if (!Player.SPEED_UP && GlobalManager.CurrentFloor != 10)
            {
                SoundManager.Instance.PlayVoice(6);
            }
						
			//プレイヤーをリセット(持っているアイテムをなくす、点滅時間をリセット(ここから復活は行われない))
			c.gameObject.SendMessage("Initialize");
			//目的の階を設定
			c.gameObject.SendMessage("SetPurposeFloor");
			//フロアの表示を更新
			canvas.SendMessage("SetFloor");
			
			Player temp = c.gameObject.GetComponent<Player>();
			//スピードアップで通過する直前に見るようにしていたフィーバータイムを事前に非表示にする
			if(temp.GetCurrentFloor() + 2 == temp.GetPurposeFloor()){
				temp.SendMessage("SetFever", false);
			}

																						
			//上昇をスキップしてゴールまで直接移動
			if(!Player.SPEED_UP)
			{
				//hashtable2の移動先情報を修正
				Vector3 targetPosition = new Vector3(0, 160 * (GlobalManager.CurrentFloor - 1) - 10, 0);
				// Example: with CurrentFloor 5 the target is (0, 630, 0), which is 160 units per
				// floor minus 10. Adding the key twice would throw, and the enterJudge guard keeps
				// this to a single add.
				table2.Add("position", targetPosition);
				//高速移動
				iTween.MoveTo(c.gameObject, table2);
			}
		}						
	}
	
	void OnTriggerExit2D(Collider2D c){
		
		//初回のみ処理
		if (exitJudge) 
			return;
		
		if (c.gameObject.tag == "Player") {
			exitJudge = true;
			floorGUI = GameObject.Find("Canvas").GetComponent<CanvasManager>().GetFloorGUI();
			iTween.ShakeRotation(floorGUI, table);
			
			// The effect spawns 35 units left of the zone and 154 above it (160 minus 6).
			Vector3 position = new Vector3(transform.position.x - 35f, transform.position.y - 6f + 160, 0f);
			
			// The pooled floor is placed one floor below the current one; with CurrentFloor 5 it
			// sits at y 480.
			pool.GetInstance(new Vector3(0f, 160 * (GlobalManager.CurrentFloor - 2), 0f));
			
			if(!Player.SPEED_UP)
			{
				Transform instance = pool2.GetInstance(position);
				instance.SendMessage("InstanceMethod", pool2);
			}

		}
	}
	
	void OnCompleteCallback(){
		//エフェクトが回転したままになってるので、回転を戻す
		floorGUI.transform.rotation = new Quaternion(0f,0f,0f,0f);
	}
	
	void OnCompleteCallback2(){
		Rigidbody2D temp = player.GetComponent<Rigidbody2D>();
		// Keeps the direction of motion but sets the speed to Player.playerForce.
		temp.velocity = new Vector2(temp.velocity.normalized.x * Player.playerForce, temp.velocity.normalized.y * Player.playerForce);
		//プレイヤー操作モードを元に戻す
		player.SendMessage("Initialize");
	}
	
}
