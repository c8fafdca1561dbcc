/*
 * On Awake, reads the material of each SpriteRenderer on this object and its children, which gives
 * every renderer its own material instance.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class TestScripts : MonoBehaviour
{
    void Awake () {
        
        List<SpriteRenderer> renderers = new List<SpriteRenderer>();
        foreach (var s in GetComponentsInChildren<SpriteRenderer>().ToList())
        {
            var m = s.material;
        }

    }
}
