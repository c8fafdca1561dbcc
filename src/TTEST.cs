/*
 * On Start, places objectCount copies of prefab evenly on a circle around the origin, each turned
 * so its local up points outward.
 */
using UnityEngine;

public class TTEST : MonoBehaviour
{
    public GameObject prefab;
    public int objectCount = 10;
    public float radius = 5f;

    void Start()
    {

        for (int i = 0; i < objectCount; i++)
        {
            // With 10 objects the step is 36°, so object 0 sits at (radius, 0).
            float angle = i * (Mathf.PI*2) / objectCount;
            Vector3 pos = new Vector3(Mathf.Cos(angle) * radius, Mathf.Sin(angle) * radius, 0);
            GameObject obj = Instantiate(prefab, pos, Quaternion.identity);

            // 设置方向
            Vector3 direction = (new Vector3(0,0,0) - obj.transform.position).normalized;
            obj.transform.rotation = Quaternion.LookRotation(Vector3.forward, -direction);
        }
    }
}
