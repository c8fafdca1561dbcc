/*
 * Gives a plant's sprite renderers one private copy of a material, which it uses to flash the
 * plant and set its colour. Its _Intensity property is animated with PrimeTween. Each flash tweens
 * intensity and then, on completion, starts a resume tween. flashTween holds only the latest
 * tween, and starting a new flash stops it first.
 */
using UnityEngine;
using UnityEngine.Rendering;
using PrimeTween;
using System.Linq;

public class PlantMaterial : MonoBehaviour
{
    [SerializeField]
    private SpriteRenderer[] sr;
    [SerializeField]
    private Material mt;
    [SerializeField]
    [Header("颜色")]
    private Color curColor = Color.white;
    [SerializeField]
    private TweenSettings<float> intensityTS;
    [SerializeField]
    private TweenSettings<float> intensityResumeTS;
    [SerializeField]
    private SortingGroup sortingGroup;
    private Tween flashTween;
    private Material sharedMT;

    [ContextMenu("Set")]
    private void Set()
    {
        // Editor menu helper that fills sr from child renderers, excluding any object named
        // Circle.
        sr = GetComponentsInChildren<SpriteRenderer>();
        sr = sr.Where(sr => sr.gameObject.name != "Circle").ToArray();
        sortingGroup = GetComponent<SortingGroup>();
    }

    private void Awake()
    {
        // The copy means intensity and colour changes affect only this plant and not every user of
        // mt; the setters rely on Awake having run.
        sharedMT = new Material(mt);
        foreach (SpriteRenderer renderer in sr)
        {
            renderer.sharedMaterial = sharedMT;
        }
    }
    private void OnDestroy()
    {
        // 复制出的材质随植物一起销毁
        Destroy(sharedMT);
    }
    [ContextMenu("StartTest")]
    public void StartFlash()
    {
        // Stopping first keeps an older flash, and the resume its OnComplete would start, from
        // competing with the new one.
        flashTween.Stop();
        flashTween = Tween.MaterialProperty(sharedMT, Shader.PropertyToID("_Intensity"), intensityTS).OnComplete(EndFlash);
    }

    public void StartFlash2()
    {
        flashTween.Stop();
        // Edits go to a local copy, leaving intensityTS unchanged for StartFlash.
        TweenSettings<float> shanguang = intensityTS;
        shanguang.startValue = 2f;
        shanguang.endValue = 0;
        // Intensity jumps from 2 to 0 almost instantly; EndFlash2 then runs the resume tween over
        // 0.3 s.
        shanguang.settings.duration = 0.0000005f;
        shanguang.settings.ease = Ease.OutCirc;
        flashTween = Tween.MaterialProperty(sharedMT, Shader.PropertyToID("_Intensity"), shanguang).OnComplete(EndFlash2);
    }

    private void EndFlash()
    {
        flashTween = Tween.MaterialProperty(sharedMT, Shader.PropertyToID("_Intensity"), intensityResumeTS);
    }
    private void EndFlash2()
    {
        TweenSettings<float> teshufanguang = intensityResumeTS;
        teshufanguang.settings.duration = 0.3f;
        flashTween = Tween.MaterialProperty(sharedMT, Shader.PropertyToID("_Intensity"), teshufanguang);
    }
    //修改透明度
    public void SetAlpha(float value)
    {
        // The alpha is applied to a copy of curColor and not stored, so a later SetColor brings
        // back the stored alpha.
        Color color = curColor;
        color.a = value;
        sharedMT.SetColor("_Color", color);
    }
    //修改颜色
    public void SetColor(Color color)
    {
        curColor = color;
        sharedMT.SetColor("_Color", curColor);
    }
    public void SetSortingOrder(int target)
    {
        if (sortingGroup == null) return;
        sortingGroup.sortingOrder = target;
    }
}
