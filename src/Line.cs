/*
 * Draws one line from the pointer and turns it into a slanted trigger that launches the player.
 * TouchStart pins both renderer vertices to the pointer. While touchEnable is false, Update drags
 * the end vertex and resizes the box collider each frame. TouchEnd or the length cap then fixes
 * endPos, and addColliderToLine rotates the box to match. When the player is inside the trigger,
 * OnTriggerStay2D sets its velocity along the line's upward normal, passes the endpoints to
 * LineDummy for a fading copy and destroys this object.
 */
using UnityEngine;

/// <summary>
/// One drawn line: follows the pointer from a start point until released or until it reaches length
/// maxLength, then becomes a bouncing collider that is destroyed when the player touches it.
/// </summary>
public class Line : MonoBehaviour {

	GameObject canvas;
	public GameObject lineObject;
	LineRenderer lineRenderer;
	BoxCollider2D col;

	Vector3 startPos;
	Vector3 endPos;
	Vector3 currentPos;
	/// <summary>
	/// False while a drag is in progress; Update follows the pointer only then.
	/// </summary>
	bool touchEnable = true;

	public static bool DrawEnd = true;
	Vector3 hitPos;
	Vector3 hitRot;
	float angle;
	/// <summary>
	/// The renderer has two vertices, so lineIndex - 2 and lineIndex - 1 address the start (0) and
	/// the end (1).
	/// </summary>
	int lineIndex = 2;
	int maxLength;
	public Material[] lineColors;//描画する線の色

    GameObjectPool pool;
    Transform effect;
    GameObject lineDummy;

	void Awake() {

		canvas = GameObject.Find ("Canvas");
        lineDummy = GameObject.Find("LineDummy");
		lineRenderer = gameObject.GetComponent<LineRenderer>();
		lineRenderer.SetColors(Color.white, Color.white);//左下、右上

        col = gameObject.GetComponent<BoxCollider2D>();
        maxLength = 35;
        // Length cap in world units, e.g. a "length" parameter of 2 gives maxLength = 70; the cast
        // truncates a fractional parameter before multiplying.
        maxLength *= (int)GlobalManager.GetParameter()["length"];
        // The stored costume number indexes lineColors directly, so it must lie within the array.
        lineRenderer.material = lineColors[PlayerPrefs.GetInt("PlayerCostume")];
        lineRenderer.sortingLayerName = "Line";


        pool = GameObjectPool.GetPool("EffectJump");
    }
	
	// Update is called once per frame
	void Update () {
        // Once the canvas reports game over, the line stays where it is.
        if (canvas.GetComponent<CanvasManager>().GetGameOverJudge())
        {
            return;
        }

		if (!touchEnable) {
			currentPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			lineRenderer.SetPosition (lineIndex - 1, new Vector3 (currentPos.x, currentPos.y, 0f));//始点_終点
			// Clamps the drag to radius maxLength around startPos; when the pointer is within reach
			// ClampPos equals currentPos, so inequality means the cap was hit.
			Vector3 ClampPos = startPos + Vector3.ClampMagnitude (currentPos - startPos, maxLength);

			if(ClampPos != currentPos){

				endPos = ClampPos;
				// Signed slope in degrees: |dy|/|dx| is negated when the line runs down-right or
				// up-left, then Atan maps it into -90..90. E.g. start (0,0), end (10,-10): slope
				// 1, negated, angle -45. A vertical line divides by zero, giving infinity and so
				// 90.
				angle = Mathf.Abs (startPos.y - endPos.y)/Mathf.Abs (startPos.x - endPos.x);

				if(startPos.y > endPos.y && startPos.x < endPos.x){
					angle *= -1f;
				}
				if(startPos.y < endPos.y && startPos.x > endPos.x){
					angle *= -1f;
				}
				angle = 180f / Mathf.PI * Mathf.Atan (angle);
				addColliderToLine ();
				lineRenderer.SetPosition (lineIndex - 1, new Vector3 (ClampPos.x, ClampPos.y, 0f));//始点_終点
				DrawEnd = false;
				// Reaching the cap ends the drag, so later frames no longer follow the pointer.
				touchEnable = true;

			}else{
				endPos = currentPos;

				//コライダーをつける(仮)
				float ColliderDis = Vector3.Distance (startPos, currentPos);
				col.size = new Vector3 (ColliderDis, 2f, 1f);
				Vector3 ColliderPos = (startPos + currentPos) / 2f;
				col.transform.position = ColliderPos;
			}
		} 
	}

	void TouchStart(){
        lineRenderer.SetVertexCount (2);
		Vector3 pos = Camera.main.ScreenToWorldPoint (Input.mousePosition);
        lineRenderer.SetWidth(5f, 5f);
        lineRenderer.SetPosition (lineIndex - 2, new Vector3 (pos.x, pos.y, 0f));//始点_終点
		lineRenderer.SetPosition (lineIndex - 1, new Vector3 (pos.x, pos.y, 0f));//始点_終点
		startPos = pos;
	}

	void TouchEnd(){
		Vector3 pos = Camera.main.ScreenToWorldPoint (Input.mousePosition);
		// A tap without movement adds no collider and leaves the end vertex unchanged.
		if (pos == startPos) {
			return;
		} 
		lineRenderer.SetPosition (lineIndex - 1, new Vector3 (pos.x, pos.y, 0f));//始点_終点
		endPos = pos;

		angle = Mathf.Abs (startPos.y - endPos.y)/Mathf.Abs (startPos.x - endPos.x);

		if(startPos.y > endPos.y && startPos.x < endPos.x){
			angle *= -1f;
		}
		if(startPos.y < endPos.y && startPos.x > endPos.x){
			angle *= -1f;
		}
		angle = 180f / Mathf.PI * Mathf.Atan (angle);
		addColliderToLine ();
	}

	void addColliderToLine(){
        
		// The box spans the whole segment, is 2 units thick, sits on the midpoint and is turned by
		// angle about Z.
		float ColliderDis = Vector3.Distance (startPos, endPos);
		col.size = new Vector3 (ColliderDis, 2f, 1f);
		Vector3 ColliderPos = (startPos + endPos) / 2f;
		col.transform.position = ColliderPos;
		col.transform.rotation = Quaternion.AngleAxis (angle, new Vector3 (0f, 0f, 1f));
	}

	void OnTriggerStay2D(Collider2D c){
		if(c.gameObject.tag == "Player"){
            Player.BOUNCE = false;
			iTween.Stop (c.gameObject, "move");
			Rigidbody2D rb = c.gameObject.GetComponent<Rigidbody2D>();

			// Launch direction is the unit normal of the line with a non-negative y part: (-d.y,
			// d.x) when start is right of end, else (d.y, -d.x). E.g. start (0,0), end (10,10)
			// gives d = (-0.71,-0.71) and dir = (-0.71, 0.71).
			Vector3 direction = (startPos-endPos).normalized;
			Vector3 dir = new Vector3();
			if (startPos.y < endPos.y && startPos.x > endPos.x) {
				dir = new Vector3 (-direction.y, Mathf.Abs (direction.x), Mathf.Abs (direction.z));
			} else if (startPos.y > endPos.y && startPos.x > endPos.x) {
				dir = new Vector3 (-direction.y, Mathf.Abs (direction.x), Mathf.Abs (direction.z));
			} else {
				dir = new Vector3 (direction.y, Mathf.Abs (direction.x), Mathf.Abs (direction.z));
			}

			float force = Player.playerForce;
			rb.velocity = new Vector2 (dir.x * force, dir.y * force);
			SoundManager.Instance.PlaySE (0);

            // The fading copy in LineDummy stands in for this line, which is destroyed right
            // after.
            lineDummy.GetComponent<LineDummy>().SetLineDummy(startPos, endPos);

            Destroy (gameObject);

        }
    }

    //座標テスト
    void SetStartPos(Vector2 pos) {
        startPos = new Vector3(pos.x, pos.y, 0);
        // TouchStart reads the pointer and sets startPos itself; clearing touchEnable then starts
        // the drag in Update.
        TouchStart();
        touchEnable = false;
    }

    void SetEndPos(Vector2 pos) {
        endPos = new Vector3(pos.x, pos.y, 0);
        TouchEnd();
        touchEnable = true;
    }

    void DeleteLineRenderer() {
        // The burst spawns at the midpoint before the object goes away.
        SetEffect();
        Destroy(gameObject);
    }

    void SetEffect() {
        Vector3 efPos = new Vector3((startPos.x+endPos.x)/2, (startPos.y + endPos.y) / 2, 0);
        effect = pool.GetInstance(efPos);
        effect.SendMessage("InstanceMethod", pool);
    }
}
