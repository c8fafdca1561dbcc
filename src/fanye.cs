/*
 * A page button animated with DOTween. It grows by hoverScale over duration on mouse enter and
 * shrinks back on exit. A click sets FirstXuanguan.yemian to this page number, shows click and
 * hides mine.
 */
using UnityEngine;
using DG.Tweening;


public class fanye : MonoBehaviour
{
    
    public int yemian;//0初始 1难度  2管卡
    public GameObject mine;
    public GameObject click;
    Vector3 originalScale;
    public float hoverScale = 1.1f; // 悬停时的放大倍数
    public float duration = 0.3f;   // 动画持续时间
    public Ease easeType = Ease.OutBack; // 缓动类型
    void OnMouseDown(){
        // Killing the hover tween and restoring the scale keeps the button from staying enlarged
        // the next time it is shown.
        transform.DOKill();
        transform.localScale = originalScale;
        FirstXuanguan.yemian = yemian;
        click.SetActive(true);
        mine.SetActive(false);
    }
    void Start()
    {
        originalScale = transform.localScale;

    }
    void OnMouseEnter(){
        transform.DOScale(originalScale * hoverScale, duration)
                 .SetEase(easeType);
    }
    void OnMouseExit(){
        transform.DOScale(originalScale, duration)
                 .SetEase(easeType);
    }
}
