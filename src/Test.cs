using UnityEngine;

/// <summary>
/// Logs the name of one instance created through the pool at startup.
/// </summary>
public class Test : MonoBehaviour
{
    public GameObject testObj;
    void Start()
    {
        Object aa = ObjectPool.Instantiate(testObj);
        Debug.LogError("test " + aa.name);
    }
}
