/*
 * Drives the player character. Start reads the speed, barrier and costume settings; then each
 * frame Update checks for a fall below the camera, spins the sprite by vertical speed and keeps
 * fever applied. The public static flags and forces are shared with obstacle scripts, which set
 * them on collisions and send Recovery to clear them. Because they are static they outlive any one
 * player object, so Start and Initialize reset them.
 */
using UnityEngine;

[RequireComponent(typeof(Rigidbody2D))]
public class Player : MonoBehaviour {

	private float jumpForce; //ジャンプさせる計算のつもり
	private Rigidbody2D rb;
	/// <summary>
	/// Start sets this to 500, or 1500 at speed setting 2. A slowdown drops it to 50, fever sets it
	/// to FEVER_FORCE, and Recovery restores initialPlayerForce.
	/// </summary>
	public static float playerForce = 0;
	public static float initialPlayerForce;
	private Vector2 min;
	private GameObject canvas;

	/// <summary>
	/// Grows by Time.deltaTime every frame; nothing in this class resets it.
	/// </summary>
	public static float Timing;

	public static bool SPEED_UP;
	public static int FEVER_FORCE;
	public static bool SLOW_DOWN;
	public static bool LIGHT_DOWN;
	public static bool BARRIER;
	public static bool BOUNCE;

	/// <summary>
	/// Both arrays are indexed by costumeInt. Index 7 is used for costume 0 when CostumeJudge is 1,
	/// so each array needs at least eight entries.
	/// </summary>
	public Sprite[] bunnyStandSprites;
	public Sprite[] bunnyBallSprites;

	Vector2 playerScale;
	float initialGravityScale;
	float lifeTime = 0;

	Color startColor;
	GameObject auraParticle;
	GameObject feverParticle;

	/// <summary>
	/// SetCurrentFloor sets both floors; SetPurposeFloor raises only the target floor.
	/// </summary>
	int currentFloor;
	int purposeFloor;

	private GameObject jumpParticle;

	private float velX;
	private float velY;

	private float rotateSpeed;

	private int costumeInt;

	private GameObjectPool pool;
	private Transform effect;

	void Start(){
		iTween.Init(gameObject);
		gameObject.transform.FindChild("JumpParticle").SendMessage("SetParticle");
		jumpParticle = gameObject.transform.FindChild("JumpParticle").gameObject.transform.GetChild(0).gameObject;
		feverParticle = gameObject.transform.FindChild("FeverParticle").gameObject;
		canvas = GameObject.Find("Canvas");

		// Example: speed setting 2 gives 500 * 3 = 1500, and that value becomes initialPlayerForce
		// for every later reset.
		playerForce = 500;
		if (GlobalManager.GetParameter()["speed"] == 2){
			playerForce *= 3;
		}

		FEVER_FORCE = 400;
		// Captured after the speed multiplier so Recovery and SetFever(false) restore the boosted
		// value.
		initialPlayerForce = playerForce;

		SPEED_UP = false;

		// Read before Initialize, because Recovery writes this value back into the rigidbody.
		initialGravityScale = this.rigidbody2D.gravityScale;
		jumpParticle.SetActive(true);
		// Initialize runs before the optional barrier below is attached, so on a fresh player it
		// clears BARRIER. The barrier option then sets it again.
		Initialize();

		if (GlobalManager.GetParameter()["barrier"] == 1){
			BARRIER = true;
			GameObjectPool barrierPool = GameObjectPool.GetPool("InitialBarrier");
			Transform barrier = barrierPool.GetInstance(transform.position);
			barrier.transform.parent = transform;
		}

		costumeInt = PlayerPrefs.GetInt("PlayerCostume");
		// SetSprite2 indexes bunnyStandSprites with costumeInt directly, so the stored value must
		// be in range even though the switch below has a default.
		SetSprite2();

		// Unknown costume values fall back to the normal start effect, the same as case 0.
		switch (costumeInt){
		case 0:
			pool = GameObjectPool.GetPool("StartNormal");
			break;
		case 1:
			pool = GameObjectPool.GetPool("StartHero");
			break;
		case 2:
			pool = GameObjectPool.GetPool("StartMarin");
			break;
		case 3:
			pool = GameObjectPool.GetPool("StartSavanna");
			break;
		case 4:
			pool = GameObjectPool.GetPool("StartAngel");
			break;
		case 5:
			pool = GameObjectPool.GetPool("StartProtect");
			break;
		case 6:
			pool = GameObjectPool.GetPool("StartJoker");
			break;
		default:
			pool = GameObjectPool.GetPool("StartNormal");
			break;
		}

		// Sends the costume index to the object named GlobalManager, so that exact name must exist
		// in the scene.
		SetParameter();
	}

	void Update(){
		// Bottom-left corner of the viewport in world space; falling below its y spawns the
		// game-over effect and tells the canvas the game is over.
		min = Camera.main.ViewportToWorldPoint(new Vector2(0, 0));
		if (gameObject.transform.position.y < min.y){
			GameObjectPool gameObjectPool = GameObjectPool.GetPool("GameOverEffect");
			Transform gameOverEffect = gameObjectPool.GetInstance(gameObject.transform.position);
			gameOverEffect.SendMessage("InstanceMethod", gameObjectPool);
			canvas.SendMessage("SetGameOver", true);
		}
		velX = gameObject.GetComponent<Rigidbody2D>().velocity.x;
		velY = gameObject.GetComponent<Rigidbody2D>().velocity.y;
		// Spin follows vertical speed only. Example: velY of -8 gives 2 degrees of rotation per
		// frame.
		rotateSpeed = Mathf.Abs(velY) / 4;
		if (velY > 0){
			jumpParticle.GetComponent<ParticleSystem>().Play();
		}else{
			jumpParticle.GetComponent<ParticleSystem>().Stop();
		}
		
		// Facing flips with horizontal direction, and the spin direction flips with it. While the
		// game is paused (timeScale 0), it neither flips nor spins.
		if (velX >= 0 && (Time.timeScale != 0)){
			transform.localScale = new Vector3(-1, 1, 1);
			transform.Rotate(new Vector3(0, 0, -rotateSpeed));
		}else if  (velX < 0 && (Time.timeScale != 0)){
			transform.localScale = new Vector3(1, 1, 1);
			transform.Rotate(new Vector3(0,0,rotateSpeed));
		}
		gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(velX, velY);
		Timing += Time.deltaTime;

		// During fever both calls run every frame. Initialize skips zeroing velocity under
		// SPEED_UP but still clears the effect flags, and SetFever then pins the force at
		// FEVER_FORCE.
		if (SPEED_UP){
			Initialize();
			SetFever(true);	
		}
	}

	/// <summary>
	/// true applies the fever force and particles. false ends fever: it clears SPEED_UP, stops the
	/// player dead and restores the normal force.
	/// </summary>
	void SetFever(bool judge){
		if (judge){
			playerForce = FEVER_FORCE;
			feverParticle.SetActive(true);
		}else{
			SPEED_UP = false;
			GetComponent<Rigidbody2D>().velocity = Vector2.zero;
			playerForce = initialPlayerForce;
			feverParticle.SetActive(false);
		}
	}

	/// <summary>
	/// Horizontal velocity is zeroed first so the upward force gives a straight vertical jump.
	/// </summary>
	void Jump(){
		rb = GetComponent<Rigidbody2D>();
		rb.velocity = new Vector2(0, rb.velocity.y);
		rb.AddForce(new Vector2(0, 1) * jumpForce);
	}

	/// <summary>
	/// Setting the current floor also resets the target floor to it. Each SetPurposeFloor call then
	/// raises only the target by one.
	/// </summary>
	void SetCurrentFloor(int currentFloor){
		this.currentFloor = currentFloor;
		purposeFloor = currentFloor;
	}

	public int GetPurposeFloor(){
		return purposeFloor;
	}

	public int GetCurrentFloor(){
		return currentFloor;
	}

	void SetPurposeFloor(){
		purposeFloor++;
	}

	/// <summary>
	/// BARRIER stays true only while the barrier child exists, and that child's first child is
	/// shown again. Velocity is kept during fever, and Recovery then clears the other effects.
	/// </summary>
	void Initialize(){
		if (!SPEED_UP){
			rigidbody2D.velocity = Vector2.zero;
		}
		if (transform.FindChild("InitialBarrier(Clone)") == false){
			BARRIER = false;
		}else{
			transform.FindChild("InitialBarrier(Clone)").GetChild(0).gameObject.SetActive(true);
		}
		Recovery();
	}

	/// <summary>
	/// Restores base gravity and force and clears the slow, light and bounce flags. It leaves
	/// SPEED_UP and BARRIER unchanged.
	/// </summary>
	void Recovery(){
		rigidbody2D.gravityScale = initialGravityScale;
		playerForce = initialPlayerForce;
		SLOW_DOWN = false;
		LIGHT_DOWN = false;
		BOUNCE = false;
	}

	void SetParameter(){
		GameObject.Find("GlobalManager").SendMessage("SetCharacter", costumeInt);
	}

	void SetSprite1(){
		gameObject.GetComponent<SpriteRenderer>().sprite = bunnyBallSprites[costumeInt];
		if (PlayerPrefs.HasKey("CostumeJudge") && costumeInt == 0 && PlayerPrefs.GetInt("CostumeJudge") == 1){
			gameObject.GetComponent<SpriteRenderer>().sprite = bunnyBallSprites[7];
		}
	}

	void SetSprite2(){
		gameObject.GetComponent<SpriteRenderer>().sprite = bunnyStandSprites[costumeInt];
		if (PlayerPrefs.HasKey("CostumeJudge") && costumeInt == 0 && PlayerPrefs.GetInt("CostumeJudge") == 1){
			gameObject.GetComponent<SpriteRenderer>().sprite = bunnyStandSprites[7];
		}
	}

	/// <summary>
	/// true spawns a free-standing start effect and switches to the ball sprite after 0.5 s. false
	/// parents the effect to the player and switches back to the standing sprite after 0.5 s. In
	/// both cases the effect receives its pool through InstanceMethod.
	/// </summary>
	void SetSprite(bool judge){
		if (judge){
			if (pool != null){
				effect = pool.GetInstance(transform.position);
				effect.SendMessage("InstanceMethod", pool);
				Invoke("SetSprite1", 0.5f);
			}
		}else{
			if (pool != null){
				effect = pool.GetInstance(transform.position);
				effect.parent = gameObject.transform;
				effect.SendMessage("InstanceMethod", pool);
				Invoke("SetSprite2", 0.5f);
			}
		}
	}
}
