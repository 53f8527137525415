/*
 * Places the six background lines on a grid and hands out new start points when they scroll off or
 * the floor changes. Start gives every line the sprite for the current area and scatters them:
 * vertical lines below the view on half-offset columns, and horizontal lines out to the sides on
 * 2.25-unit rows. The reset methods reuse the same ranges, remember each horizontal line's row in
 * shared fields, and redraw random picks until the checks against the other lines pass. Returned
 * positions add 160 per floor above the first, the same offset BackGroundAnimation applies.
 */
using UnityEngine;

public class BackGroundLinerManager : MonoBehaviour {

    public GameObject rightVerticalLiner;
    public GameObject leftVerticalLiner;
    public GameObject upperRightLiner;
    public GameObject lowerRightLiner;
    public GameObject upperLeftLiner;
    public GameObject lowerLeftLiner;

    /// <summary>
    /// Indexed by GlobalManager.LastAreaCount, so it needs an entry for every area count in use.
    /// </summary>
    public Sprite[] linerSprites;
    private float setX;
    private int startY, startX;
    /// <summary>
    /// The last row picked for each horizontal line (upper/lower, right/left), without the floor
    /// offset. The resets compare against these rows so the two lines in one half never share a
    /// row.
    /// </summary>
    private float posYUR, posYUL, posYLR, posYLL;

    void Start()
    {
        rightVerticalLiner.GetComponent<SpriteRenderer>().sprite = linerSprites[GlobalManager.LastAreaCount];
        leftVerticalLiner.GetComponent<SpriteRenderer>().sprite = linerSprites[GlobalManager.LastAreaCount];
        upperRightLiner.GetComponent<SpriteRenderer>().sprite = linerSprites[GlobalManager.LastAreaCount];
        upperLeftLiner.GetComponent<SpriteRenderer>().sprite = linerSprites[GlobalManager.LastAreaCount];
        lowerRightLiner.GetComponent<SpriteRenderer>().sprite = linerSprites[GlobalManager.LastAreaCount];
        lowerLeftLiner.GetComponent<SpriteRenderer>().sprite = linerSprites[GlobalManager.LastAreaCount];

        // Random.Range with ints excludes its maximum, so columns run from 1.125 to 43.875 in
        // steps of 2.25, and the line starts 94 to 206 units below.
        setX = 1.125f + 2.25f * Random.Range(0, 20);
        startY = Random.Range(94, 207);
        rightVerticalLiner.transform.position = new Vector2(setX, -1 * startY);

        setX = -1.125f - 2.25f * Random.Range(0, 20);
        startY = Random.Range(94, 207);
        leftVerticalLiner.transform.position = new Vector2(setX, -1 * startY);

        // Rows run from 2.25 to 63 in steps of 2.25 (28 choices), and the start x lies 59 to 171
        // units out, on the negative side for this line.
        posYUR = 2.25f + 2.25f * Random.Range(0, 28);
        startX = Random.Range(59,172);
        upperRightLiner.transform.position = new Vector2(-1 * startX, posYUR);

        posYUL = 2.25f + 2.25f * Random.Range(0, 28);
        while (posYUL == posYUR)
        {
            posYUL = 2.25f + 2.25f * Random.Range(0, 28);
        }
        startX = Random.Range(59,172);
        upperLeftLiner.transform.position = new Vector2(startX, posYUL);

        posYLR= -2.25f - 2.25f * Random.Range(0,28);
        startX = Random.Range(59,172);
        lowerRightLiner.transform.position = new Vector2(-1*startX, posYLR);

        posYLL = -2.25f - 2.25f * Random.Range(0, 28);
        while (posYLL == posYLR)
        {
            posYLL = -2.25f - 2.25f * Random.Range(0, 28);
        }
        startX = Random.Range(59, 172);
        lowerLeftLiner.transform.position = new Vector2(startX, posYLL);

    }


    public Vector2 ResetHorizontalLiner(Vector2 HLinerPos, bool isUpper)
    {
        if (isUpper)
        {
            // A line leaving on the positive side is sent back to a negative start, and the other
            // way round, so it re-enters from the side opposite to where it left.
            if (HLinerPos.x > 0)
            {
                posYUR = 2.25f + 2.25f * Random.Range(0, 28);
                startX = -1 * Random.Range(59, 172);
                // Redraws while the row equals the other upper line's row, or while the horizontal
                // gap from the start to either vertical line equals the gap from the row to that
                // line's y. With a vertical line at (-1.125, -100), a start of -70 and a row of
                // 2.25 give gaps of 68.875 and 102.25, so that pick is kept.
                while (posYUR == posYUL || (leftVerticalLiner.transform.position.x - startX == posYUR - leftVerticalLiner.transform.position.y ||
                       rightVerticalLiner.transform.position.x - startX == posYUR - rightVerticalLiner.transform.position.y))
                {
                    posYUR = 2.25f + 2.25f * Random.Range(0, 28);
                    startX = -1 * Random.Range(59, 172);
                }

                // The stored row stays floor-free; on floor 3, a row of 4.5 is returned as 324.5.
                return new Vector2(startX, posYUR + (GlobalManager.CurrentFloor - 1) * 160);
            }
            else
            {
                posYUL = 2.25f + 2.25f * Random.Range(0, 28);
                startX = Random.Range(59, 172);
                while (posYUL == posYUR ||
                    (startX - leftVerticalLiner.transform.position.x == posYUL - leftVerticalLiner.transform.position.y ||
                    startX - rightVerticalLiner.transform.position.x == posYUL - rightVerticalLiner.transform.position.y))
                {
                    posYUL = 2.25f + 2.25f * Random.Range(0, 28);
                    startX = Random.Range(59, 172);
                }
                return new Vector2(startX, posYUL + (GlobalManager.CurrentFloor - 1) * 160);
            }

        }
        else
        {
            // Lower rows mirror the upper ones, running from -2.25 down to -63.
            if (HLinerPos.x > 0)
            {
                posYLR = -2.25f - 2.25f * Random.Range(0, 28);
                startX = -1 * Random.Range(59, 172);
                while (posYLR == posYLL || (leftVerticalLiner.transform.position.x - startX == posYLR - leftVerticalLiner.transform.position.y ||
                       rightVerticalLiner.transform.position.x - startX == posYLR - rightVerticalLiner.transform.position.y))
                {
                    posYLR = -2.25f - 2.25f * Random.Range(0, 28);
                    startX = -1 * Random.Range(59, 172);
                }

                return new Vector2(startX, posYLR + (GlobalManager.CurrentFloor - 1) * 160);
            }
            else
            {
                posYLL = -2.25f - 2.25f * Random.Range(0, 28);
                startX = Random.Range(59, 172);
                while (posYLL == posYLR || (startX - rightVerticalLiner.transform.position.x == posYLL - rightVerticalLiner.transform.position.y ||
                    startX - leftVerticalLiner.transform.position.x == posYLL - leftVerticalLiner.transform.position.y))
                {
                    posYLL = -2.25f - 2.25f * Random.Range(0, 28);
                    startX = Random.Range(59, 172);
                }

                return new Vector2(startX, posYLL + (GlobalManager.CurrentFloor - 1) * 160);
            }
        }
    }
    /// <summary>
    /// Keeps a vertical line on its current side, unlike the horizontal reset. It picks a new
    /// column on that side and a start 94 to 206 units below, redrawn while its gaps to either
    /// lower line are equal in the same way.
    /// </summary>
    public Vector2 ResetVerticalLiner(Vector2 VLinerPos)
    {
        if (VLinerPos.x > 0)
        {
            setX = 1.125f + 2.25f * Random.Range(0, 20);
            startY = -1 * Random.Range(94, 207);
            while (setX - lowerRightLiner.transform.position.x == lowerRightLiner.transform.position.y - startY ||
                lowerLeftLiner.transform.position.x - setX == lowerLeftLiner.transform.position.y - startY)
            {
                setX = 1.125f + 2.25f * Random.Range(0, 20);
                startY = -1 * Random.Range(94, 207);
            }

            return new Vector2(setX, startY + (GlobalManager.CurrentFloor - 1) * 160);
        }
        else
        {
            setX = -1.125f - 2.25f * Random.Range(0, 20);
            startY = -1 * Random.Range(94, 207);
            while (setX - lowerRightLiner.transform.position.x == lowerRightLiner.transform.position.y - startY ||
                lowerLeftLiner.transform.position.x - setX == lowerLeftLiner.transform.position.y - startY)
            {
                setX = -1.125f - 2.25f * Random.Range(0, 20);
                startY = -1 * Random.Range(94, 207);
            }

            return new Vector2(setX, startY + (GlobalManager.CurrentFloor - 1) * 160);
        }
    }




}
