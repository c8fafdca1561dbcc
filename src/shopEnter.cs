/*
 * Shop entrance button: while the caidan menu is not showing, hovering plays a sound, switches the
 * wenzi animator, runs the "墨镜" animation on mojing forward and scales up; leaving reverses these,
 * and clicking loads the "shangdian" scene.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;

public class shopEnter : MonoBehaviour
{
    public GameObject caidan;
    public Animator wenzi;
    public Animator mojing;
    void OnMouseEnter()
    {
        if (caidan != null && caidan.activeSelf)
        {
            return;
        }
        GetComponent<AudioSource>().Play();
        wenzi.CrossFade("文字", 0f);
        mojing.speed =1f;
        mojing.CrossFade("墨镜", 0f, 0, 0f);
        // With hoverScale 1.1 and a start scale of 1, this tweens to 1.1 over duration seconds.
        transform.DOScale(originalScale * hoverScale, duration).SetEase(easeType);
    }
    private Vector3 originalScale;        // 原始尺寸
    public float hoverScale = 1.1f;       // 悬停尺寸比例
    public float duration = 0.2f;         // 动画时长
    public Ease easeType = Ease.OutBack;  // 动画曲线

    void OnMouseExit()
    {
        wenzi.CrossFade("空白", 0f);
        mojing.CrossFade("墨镜", 0.1f);
        mojing.speed = -1f;
        // Clamping to 1 makes the backward playback start from the clip's end, not from a time
        // past it once the forward run has finished.
        float t = mojing.GetCurrentAnimatorStateInfo(0).normalizedTime;
        if (t > 1f) t = 1f;
        mojing.Play("墨镜", 0, t);
        transform.DOScale(originalScale, duration).SetEase(easeType);
    }
    void Start()
    {
        mojing.StartPlayback();
        originalScale = transform.localScale;  // 记录初始尺寸
    }

    void OnMouseDown()
    {
        if (caidan != null && caidan.activeSelf)
        {
            return;
        }
        SceneManager.LoadScene("shangdian");
    }
}
