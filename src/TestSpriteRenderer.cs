/*
 * At startup, enlarges the bounds of every SpriteRenderer on this object and its children tenfold,
 * keeping each center.
 */
using UnityEngine;
using System.Linq;

public class TestSpriteRenderer : MonoBehaviour
{
    void Start()
    {
        GetComponentsInChildren<SpriteRenderer>()
            .ToList()
            .ForEach(spriteRenderer =>
            {
                // Bounds is a struct, so this is a copy and the scaled copy must be assigned back;
                // a 1×1 sprite becomes 10×10.
                var bounds = spriteRenderer.bounds;
                bounds.size *= 10;
                spriteRenderer.bounds = bounds;
            });
    }
}
