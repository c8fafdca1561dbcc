/*
 * Gives back the prefab stored at an ID's index; out-of-range IDs throw.
 */
using UnityEngine;

public class First2 : MonoBehaviour
{
    public GameObject[] plantId; // 按ID放的植物预设（僵尸图鉴里放僵尸预设），在Inspector里面赋值

    //图鉴里鼠标移到卡片上时，按ID取要展示的预设
    public GameObject IDTakePlant(int ID)
    {
        return plantId[ID];
    }
}
