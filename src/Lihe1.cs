/*
 * Holds two sprites set in the editor; it has no behaviour.
 */
using UnityEngine;

public class Lihe1 : MonoBehaviour
{
    public Sprite sp1;
    public Sprite sp2;
}
