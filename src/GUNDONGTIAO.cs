/*
 * Moves a target object up and down in step with one scrollbar, and lets the mouse wheel drive
 * another scrollbar. Start reads the save file and may narrow the Y range. It then subscribes to
 * the second scrollbar, whose every value is mapped linearly into minY..maxY and written to the
 * object's Y. Update adds wheel input to the first scrollbar while play allows it.
 */
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GUNDONGTIAO : MonoBehaviour
{
    public Scrollbar targetScrollbar; // 第一个Scrollbar的引用
    public bool invertScroll; // 是否反转滚动方向
    public float scrollSpeed = 0.1f; // 滚动速度
    public Scrollbar scrollbar; // 第二个Scrollbar的引用
    public GameObject targetObject; // 被调整的GameObject
    public float minY; // 目标对象的最小Y坐标
    public float maxY = 15f; // 目标对象的最大Y坐标

    void Start()
    {
        string path2 = Path.Combine(Application.persistentDataPath, "save.json");
        string json2 = File.ReadAllText(path2);
        GameStart.GameData data2 = JsonUtility.FromJson<GameStart.GameData>(json2);
        // With pingban set, every scene except the two named here uses the range 0.53 to 13.
        if (data2.pingban == true)
        {
            if (SceneManager.GetActiveScene().name != "僵尸图鉴")
            {
                if (SceneManager.GetActiveScene().name != "植物图鉴")
                {
                    minY = 0.53f;
                    maxY = 13;
                }
            }
        }
        // 监听Scrollbar2的值变化
        scrollbar.onValueChanged.AddListener(OnScrollbarValueChanged);
    }

    /// <summary>
    /// Lerp maps 0 to minY and 1 to maxY; with minY 0 and maxY 15, a value of 0.5 puts the object
    /// at y 7.5.
    /// </summary>
    void OnScrollbarValueChanged(float value)
    {
        // 将Scrollbar2的值(0-1)映射到minY-maxY的范围
        float newY = Mathf.Lerp(minY, maxY, value);
        
        // 更新目标对象的位置，保持X和Z不变
        Vector3 newPosition = targetObject.transform.position;
        newPosition.y = newY;
        targetObject.transform.position = newPosition;
    }

    void Update()
    {
        if (First.gameState == 1 || First.gameState == 2 || !First.canGun)
        {
            return;
        }
        // 获取鼠标滚轮输入
        float scrollInput = Input.GetAxis("Mouse ScrollWheel");

        // 根据invertScroll调整滚动方向
        if (invertScroll)
        {
            scrollInput = -scrollInput;
        }

        // 计算目标滚动条的新值
        float newValue = targetScrollbar.value + (scrollInput * scrollSpeed);

        // 确保值在有效范围内
        newValue = Mathf.Clamp01(newValue);

        // 设置目标滚动条的值
        targetScrollbar.value = newValue;
    }
}
