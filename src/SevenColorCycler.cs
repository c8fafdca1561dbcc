/*
 * Blends the color of one or two TextMeshPro texts through a looping color list each frame; Start
 * turns the component off when there are fewer than two colors, so Update never runs on such a
 * list.
 */
using UnityEngine;
using TMPro;

public class SevenColorCycler : MonoBehaviour
{
    // 可配置的颜色数组（默认7种颜色：红→橙→黄→绿→青→蓝→紫）
    public Color[] cycleColors = new Color[]
    {
        Color.red,          // 红
        new Color(1f, 0.5f, 0f), // 橙（自定义RGB）
        Color.yellow,       // 黄
        Color.green,        // 绿
        Color.cyan,         // 青
        Color.blue,         // 蓝
        new Color(0.5f, 0f, 1f)  // 紫（自定义RGB）
    };

    // 颜色切换周期（单位：秒，实际完整循环时间为其三分之一）
    public float cycleDuration = 7f;

    // 目标TextMeshPro组件（Inspector中赋值）
    public TMP_Text targetText;
    public TMP_Text targetText2;

    void Start()
    {
        // 检查颜色数组有效性
        if (cycleColors == null || cycleColors.Length < 2)
        {
            enabled = false;
        }
    }




    void Update()
    {
        // 1. 计算当前颜色进度（0 ~ 7，循环）
        float progress = Mathf.Repeat(Time.time / cycleDuration * cycleColors.Length * 3, cycleColors.Length);

        // 2. 确定当前所在的颜色区间（整数部分）和区间内的插值进度（小数部分）
        int currentIndex = Mathf.FloorToInt(progress);
        float t = progress - currentIndex;

        // 3. 获取当前颜色和下一个颜色
        Color fromColor = cycleColors[currentIndex];
        // The modulo wraps the last color back to the first, so index 6 blends toward index 0.
        Color toColor = cycleColors[(currentIndex + 1) % cycleColors.Length];

        // 4. 平滑过渡颜色并应用到文本
        targetText.color = Color.Lerp(fromColor, toColor, t);
        if (targetText2 != null)
        {
            // Copies the already blended color, so both texts always match.
            targetText2.color = targetText.color;
        }

    }
}
