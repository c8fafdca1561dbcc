/*
 * Each frame blends the colors of two TMP texts between startColor and endColor along a ping-pong
 * timer.
 */
using TMPro;
using UnityEngine;

public class SimpleColorCycler : MonoBehaviour
{
    public Color startColor = Color.red;    // 起始颜色
    public Color endColor = Color.blue;     // 目标颜色
    public float cycleDuration = 2.0f;      // 颜色变化的时间周期（秒）
    public TMP_Text targetText;             // 要改变颜色的Text对象

    void Update()
    {
        // 计算当前颜色
        float t = Mathf.PingPong(Time.time / cycleDuration, 1);
        targetText.color = Color.Lerp(startColor, endColor, t);
        // Halving t caps this text at the midpoint color: at t = 1 it is only halfway to endColor.
        targetText2.color = Color.Lerp(startColor, endColor, t/2);
    }
    public TMP_Text targetText2;             // 要改变颜色的Text对象
}
