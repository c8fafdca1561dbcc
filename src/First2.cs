using UnityEngine;

public class First2 : MonoBehaviour
{
    public GameObject IDTakePlant(int id) { return null; }
}
