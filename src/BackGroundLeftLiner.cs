/*
 * Scrolls a horizontal background line leftward at 30 units per second while the game is unpaused.
 * The line fades past x = -18, and it asks the parent BackGroundLinerManager for a new start point
 * past x = -28 or whenever the floor changes.
 */
using UnityEngine;

public class BackGroundLeftLiner : MonoBehaviour {

    public bool isUpper;
    private GameObject BackGroundLinerManager;
    private float posX, posY;
    private SpriteRenderer sprite;
    private float transValue;

    /// <summary>
    /// The floor the current position belongs to. It starts at 1, so a stage that begins on another
    /// floor repositions the line on its first unpaused frame.
    /// </summary>
    private int floorNum;

    // Use this for initialization
    void Start()
    {
        BackGroundLinerManager = transform.parent.gameObject;
        sprite = GetComponent<SpriteRenderer>();
        transValue = 1.0f;
        floorNum = 1;
    }

    // Update is called once per frame
    void Update()
    {
        if (Time.timeScale != 0)
        {
            posX = transform.position.x;
            posY = transform.position.y;

            if (posX < -18.0f)
            {
                // Fades by a fixed 0.1 per frame rather than per second, so the line is
                // transparent about ten frames after it passes -18.
                transValue -= 0.1f;
            }

            if (posX < -28f)
            {
                transValue = 1.0f;
                Vector2 TransPos = BackGroundLinerManager.GetComponent<BackGroundLinerManager>().
                    ResetHorizontalLiner(new Vector2(transform.position.x, transform.position.y), isUpper);
                posX = TransPos.x;
                posY = TransPos.y;
            }

            if (floorNum != GlobalManager.CurrentFloor)
            {
                transValue = 1.0f;
                Vector2 TransPos = BackGroundLinerManager.GetComponent<BackGroundLinerManager>().
                    ResetHorizontalLiner(new Vector2(transform.position.x, transform.position.y), isUpper);
                posX = TransPos.x;
                posY = TransPos.y;
                floorNum = GlobalManager.CurrentFloor;
            }

            sprite.material.color = new Color(1.0f, 1.0f, 1.0f, transValue);

            transform.position = new Vector2(posX - 30.0f * Time.deltaTime, posY);

        }
	}
}
