/*
 * Rerolls the shop stock for 300 coins on click, with a sprite swap on hover and a press-bounce
 * animation. The click saves the reduced coin count before calling shop.shuaxinHuojia. That method
 * reloads and saves the file itself, so this order keeps the deduction.
 */
using System.IO;
using DG.Tweening;
using UnityEngine;
using static GameStart;

public class shangdianshuaxin : MonoBehaviour
{
    public GameObject goumaianniu; // 对应文本对象
    public GameObject goumaianniu2; // 对应文本对象

    public float duration = 0.15f; // 单次动画持续时间
    private Vector3 originalScale; // 存储原始缩放值（避免动画后物体缩小）
    public SpriteRenderer thisSprite;
    public Sprite spr1;
    public Sprite spr2;

    public shangdian shop;

    public void Play()
    {
        this.transform.DOKill();
        Sequence sequence = DOTween.Sequence();
        // Scales to 85% of the size recorded in Start over 0.1 s, then back with an overshoot over
        // 0.3 s. DOKill first stops a running bounce, so repeated clicks aim at the same sizes.
        sequence.Append(this.transform.DOScale(originalScale * 0.85f, 0.1f).SetEase(Ease.OutQuad));
        sequence.Append(this.transform.DOScale(originalScale, 0.3f).SetEase(Ease.OutBack));
        sequence.Play();
    }
    public void OnMouseEnter()
    {

        thisSprite.sprite = spr2;
    }
    public void OnMouseExit()
    {
        thisSprite.sprite = spr1;
    }


    private void OnMouseDown()
    {
        //载入存档
        string filePath = Path.Combine(Application.persistentDataPath, "save.json");
        string json2 = File.ReadAllText(filePath);
        GameData data = JsonUtility.FromJson<GameData>(json2);

        // Below 300 coins the click does nothing: no tween, no save and no reroll.
        if (data.coin < 300)
        {
            return;
        }
        goumaianniu.transform.DOScale(0f, 0.3f)
       .SetEase(Ease.OutQuad);
        goumaianniu2.transform.DOScale(0f, 0.3f)
       .SetEase(Ease.OutQuad);
        //修改存档
        data.coin -= 300;

        string json = JsonUtility.ToJson(data);
        File.WriteAllText(filePath, json);
        xieHash(); //写校验码

        shop.shuaxinHuojia();
        // Runs after the reroll so the label reads the file that already holds the deduction.
        shop.UpdateCoinText();

        Play();

    }


    void Start()
    {
        // 初始化：记录对象的原始缩放值
        originalScale = transform.localScale;

    }
}
