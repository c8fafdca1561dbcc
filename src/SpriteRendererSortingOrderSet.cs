/*
 * From the inspector context menu, raises the sorting order of every active SpriteRenderer on this
 * object and its children by addCount.
 */
using UnityEngine;
using UnityEngine.Rendering;

public class SpriteRendererSortingOrderSet : MonoBehaviour
{
    [SerializeField] private int addCount = 10;
    [SerializeField] private SpriteRenderer[] srs;
    

    [ContextMenu("Set")]
    public void Set()
    {
        srs = GetComponentsInChildren<SpriteRenderer>();
        foreach (var sr in srs)
            sr.sortingOrder = sr.sortingOrder + addCount;
    }
}
