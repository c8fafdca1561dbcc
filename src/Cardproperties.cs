/*
 * Holds plain per-card data with no logic: the plant id, sun cost, two cooldown values and a
 * further id.
 */
using UnityEngine;
using TMPro; // 启用 TextMeshPro 命名空间
using UnityEngine.UI;

public class Cardproperties : MonoBehaviour
{
    [Header("卡片属性")]
    // 植物ID
    public int plantId;

    // 阳光花费
    public int cost;
    // 冷却时间
    public float coolDown;
    public float nowcoolDown;


    [Header("多卡片数据")]
    public int xifenID;


}
