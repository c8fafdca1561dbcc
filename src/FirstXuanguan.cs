/*
 * Shows only the page whose index equals the static yemian, which keeps its value across scene
 * loads.
 */
using UnityEngine;

public class FirstXuanguan : MonoBehaviour
{
    public static int yemian;
    public GameObject[] yemianList;//按页码放的页面，没有的页码留空

    //打开选关界面时显示yemian那一页，回来时还是离开时的那一页
    void Awake()
    {
        for (int i = 0; i < yemianList.Length; i++)
        {
            if (yemianList[i] != null)
            {
                yemianList[i].SetActive(i == yemian);
            }
        }
    }
}
