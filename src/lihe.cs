/*
 * Holds one sprite set in the editor; it has no behaviour.
 */
using UnityEngine;


public class lihe : MonoBehaviour
{
    public Sprite sp;
}
