/*
 * Draws a fixed horizontal bounce line at height -70 from x 60 to -60, with a trigger box sized to
 * match. While the player stays in the trigger, its velocity is set at right angles upward off the
 * line, a sound plays and the box shrinks to nothing. Update then fades the line's material; near
 * transparency it spawns a pooled effect at the midpoint and destroys the object.
 */
using UnityEngine;

public class InitialLine : MonoBehaviour {

	public GameObject lineObject;
	public Material[] lineColors;
	
	//線を描くために必要な変数
	LineRenderer lineRenderer;
	private Vector3 startPos;
	private Vector3 endPos;
	private GameObject canvas;
	BoxCollider2D col;
	float angle;
	
	//パーティクルの取得
	GameObjectPool pool;
	Transform effect;
	
	//線の忘却のための判定
	bool judge;
	bool onCollision;
	
	//線の忘却
	void Update(){		
		if(onCollision){
			Color32 p = lineRenderer.material.color;
			// Alpha drops by 20 of 255 per frame, so from full opacity the line reaches the 0.1
			// cutoff (about 25 of 255) after 12 frames.
			lineRenderer.material.color = new Color32(p.r, p.g, p.b, (byte)(p.a-20));
			if(lineRenderer.material.color.a <= 0.1f){
				DeleteLineRenderer();
			}
		}
	}
	
	//線を描く
	void Awake () {
		
		//変数の初期化(最初に書かないと死ぬ)
		lineRenderer = this.gameObject.GetComponent<LineRenderer>();
		lineRenderer.SetColors(Color.white, Color.white);
		col = this.gameObject.GetComponent<BoxCollider2D>();
		
		SetLine(-70);
		
		judge = false;
		
		lineRenderer.material = lineColors[PlayerPrefs.GetInt("PlayerCostume")];
		lineRenderer.sortingOrder = 6;
		
		//パーティクルの取得
		pool = GameObjectPool.GetPool("EffectJump");
		
		onCollision = false;
	}
	
	//線の座標を決定
	void SetLine (float posY) {	
		if(judge == true){
			return;
		}else{
			startPos = new Vector3(60,posY,0);
			endPos = new Vector3(-60,posY,0);
			lineRenderer.SetPosition(0,startPos);
			lineRenderer.SetPosition(1,endPos);
			addColliderToLine();
		}
	}
	
	//当たり判定の作成
	void addColliderToLine(){
		// For the default line this gives a box 120 wide and 3 tall, centred at (0, -70).
		float lineWidth = Vector3.Distance(startPos,endPos);
		col.size = new Vector3(lineWidth, 3.0f, 1.0f);
		
		Vector3 midPos = (startPos + endPos) / 2;
		col.transform.position = midPos;
		
		//ベクトルの角度を設定
		col.transform.rotation = Quaternion.AngleAxis(angle, new Vector3(0,0,1));
	}
	
	//プレイヤーが触れている間
	void OnTriggerStay2D(Collider2D c){
		
		//プレイヤーが判定内にいる場合
		if(c.gameObject.tag == "Player"){
			
			//プレイヤーの跳ね返り防止
			Player.BOUNCE = false;
			
			//生成した線のベクトルを取得
			Rigidbody2D player = c.gameObject.GetComponent<Rigidbody2D>();
			Vector3 lineVector3 = (startPos - endPos).normalized;
			Vector3 lineAngle = new Vector3();
			
			//左向きから右向きの場合
			if(startPos.y < endPos.y && startPos.x > endPos.x){
				lineAngle = new Vector3(-lineVector3.y,Mathf.Abs(lineVector3.x),Mathf.Abs(lineVector3.z));
			}
			//右向きから左向きの場合
			else if(startPos.y > endPos.y && startPos.x > endPos.x){
				lineAngle = new Vector3(-lineVector3.y,Mathf.Abs(lineVector3.x),Mathf.Abs(lineVector3.z));
			}else{
				// For the default line, from (60,-70) to (-60,-70), the direction is (1,0,0), so
				// neither earlier branch matches and this one yields (0,1,0), which sends the
				// player straight up at playerForce.
				lineAngle = new Vector3(lineVector3.y,Mathf.Abs(lineVector3.x),Mathf.Abs(lineVector3.z));
			}
			
			player.velocity = new Vector2(lineAngle.x * Player.playerForce,
								   lineAngle.y * Player.playerForce
							      );
			SoundManager.Instance.PlaySE(0);
			onCollision = true;
			// Shrinking the box stops later stays from applying the bounce again while the line
			// fades.
			col.size = new Vector3(0,0,0);
		}
	}
	
	//線の忘却
	void DeleteLineRenderer(){
		SetEffect();
		Destroy(this.gameObject);
		judge = true;
	}
	
	//パーティクル生成
	void SetEffect(){
		Vector3 pos = new Vector3((startPos.x+endPos.x)/2,(startPos.y+endPos.y)/2,0);
		effect = pool.GetInstance(pos);
		effect.SendMessage("InstanceMethod",pool);
	}
}
