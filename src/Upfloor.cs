using UnityEngine;

public class Upfloor : MonoBehaviour
{
    float posY; // 공의 초기 Y좌표를 저장할 값
    float imgY; // 현재 Y좌표를 계산할 값

    GameObjectPool pool;

    void Start()
    {
        pool = GameObjectPool.GetPool("Upfloor");
    }

    void Update()
    {
        // 공의 현재Y 좌표를 계산하기 위해서, imgY 값을 증가시킨다.
        if (imgY < 320)
        {
            // Adds 16 each frame until the offset reaches 320, so the piece rises 320 units over
            // 20 frames before release.
            imgY = imgY + 16;

            // 공의 새로운 좌표
            transform.position = new Vector2(0, posY + imgY);
               
        }
        else
        {
            pool.ReleaseInstance(gameObject.transform);
        }
    }

    // 스폰되었을 때 발생함.
    void OnPoolCreate()
    {
        // Captured on every spawn so each reuse climbs from its new spawn height.
        posY = transform.position.y; // 공의 초기 Y 좌표를 미리 값으로 저장해놓은다.
        imgY = 0; // 현재의 imgY 값을 초기화해준다. 현재 떨어지는 거리가 0이라서..
    }
}
