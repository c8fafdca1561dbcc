using UnityEngine;

public class FirstXuanguan : MonoBehaviour
{
    public static int yemian;
}
