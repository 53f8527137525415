/*
 * Shows a single fading copy of the latest line that launched the player. SetLineDummy moves its
 * two vertices to the given endpoints at full opacity and starts the fade. Update then lowers
 * alpha and fires a pooled burst at the midpoint when the fade ends.
 */
using UnityEngine;

public class LineDummy : MonoBehaviour
{
    LineRenderer lineRenderer;
    Vector3 startPos;
    Vector3 endPos;
    public Material[] lineColors;//描画する線の色

    GameObjectPool pool;
    Transform effect;
    // Use this for initialization
    void Start()
    {
        lineRenderer = gameObject.GetComponent<LineRenderer>();
        lineRenderer.SetColors(Color.white, Color.white);//左下、右上
        lineRenderer.SetWidth(5f, 5f);
        lineRenderer.material = lineColors[PlayerPrefs.GetInt("PlayerCostume")];
        lineRenderer.sortingLayerName = "Line";
        pool = GameObjectPool.GetPool("EffectJump");
    }

    bool isFade;
    // Update is called once per frame
    void Update()
    {
        if (isFade)
        {
            var col = (Color32)lineRenderer.material.color;
            // Alpha drops by 20 of 255 each frame; from 255 it reaches 15 (about 0.06) after 12
            // frames, so the check below stops the fade before the byte can wrap.
            lineRenderer.material.color = new Color32(col.r, col.g, col.b, (byte)(col.a - 20));
            if (lineRenderer.material.color.a <= 0.1f)
            {
                SetEffect();
                isFade = false;
            }
        }
    }

    public void SetLineDummy(Vector3 setStartPos, Vector3 setEndPos) 
    {
        // A copy still visible when a new one arrives gets its burst now and is hidden before it
        // moves.
        if (lineRenderer.material.color.a >= 0.1f)
        {
            SetEffect();
            isFade = false;
            lineRenderer.material.color = new Color32(255,255,255,0);
        }

        startPos = setStartPos;
        endPos = setEndPos;

        lineRenderer.SetPosition(0, new Vector3(startPos.x, startPos.y, 0f));//始点_終点
        lineRenderer.SetPosition(1, new Vector3(endPos.x, endPos.y, 0f));//始点_終点

        lineRenderer.material.color = new Color32(255, 255, 255, 255);
        isFade = true;
    }

    void SetEffect()
    {
        Vector3 efPos = new Vector3((startPos.x + endPos.x) / 2, (startPos.y + endPos.y) / 2, 0);
        effect = pool.GetInstance(efPos);
        effect.SendMessage("InstanceMethod", pool);
    }
}
