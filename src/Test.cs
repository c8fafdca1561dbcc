/*
 * Spawns testObj through ObjectPool at start and logs its name.
 */
using UnityEngine;

public class Test : MonoBehaviour
{
    public GameObject testObj;
    void Start()
    {
        Object instance = ObjectPool.Instantiate(testObj);
        Debug.LogError("test " + instance.name);
    }
}
