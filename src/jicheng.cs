/*
 * Sets up a card showcase. It returns every object tagged zidan to the pool, spawns the card
 * chosen by First.cardID at a fixed spot at 1.8 times scale, and shows the card's name and
 * description. A cover sprite is tinted by First.xiyoudu and then faded to transparent, more
 * slowly when First.fanhuishangdian is set.
 */
using DG.Tweening;
using TMPro;
using UnityEngine;

public class jicheng : MonoBehaviour
{
    public GameObject baimu;
    public TMP_Text text1;
    public TMP_Text text2;
    public GameObject[] cardlist;
    void Start()
    {
        GameObject[] zidanList = GameObject.FindGameObjectsWithTag("zidan");//子弹
        for (int i = 0; i < zidanList.Length; i++)
        {
            ObjectPool.Recycle(zidanList[i], zidanList[i].GetComponent<zidan>());
        }
        Vector3 targetPosition = new Vector3(0.03f, 1.61f, 0);
        GameObject card = Instantiate(cardlist[First.cardID], targetPosition, Quaternion.identity);
        card.transform.localScale = new Vector3(1.8f, 1.8f, 1);
        CardClick c = card.GetComponent<CardClick>();
        c.cardState = 99;
        text1.text = c.namea;
        text2.text = c.jieshao;
        //修改透明度
        Color bm = baimu.GetComponent<SpriteRenderer>().color;
        SpriteRenderer sp = baimu.GetComponent<SpriteRenderer>();
        int xiyoudu = First.xiyoudu;
        // At xiyoudu 1 the cover keeps its current colour. Values 0 and 2 to 5 set a fixed opaque
        // colour, and any other value leaves new Color() as black with alpha 1.
        if (xiyoudu != 1)
        {
            bm = new Color();
            bm.a = 1;
            if (xiyoudu == 0)
            {
                bm.r = 0.5f;
                bm.g = 0.5f;
                bm.b = 0.5f;
            }
            if (xiyoudu == 2)
            {
                bm.r = 0.1352199f;
                bm.g = 0.8741f;
                bm.b = 1;
            }
            if (xiyoudu == 3)
            {
                bm.r = 1;
                bm.g = 0.3301886f;
                bm.b = 0.6654127f;
            }
            if (xiyoudu == 4)
            {
                bm.r = 1;
                bm.g = 0.87f;
                bm.b = 0;
            }
            if (xiyoudu == 5)
            {
                bm.r = 0.4f;
                bm.g = 0;
                bm.b = 0;
            }
            sp.color = bm;
        }
        // Only alpha changes in the tween, so the cover fades out in its tint: over 1 second with
        // OutQuart, or 0.75 seconds with OutCubic.
        Color targetColor = bm;
        targetColor.a = 0;
        if (First.fanhuishangdian)
        {
            DOTween.To(() => sp.color, x => sp.color = x, targetColor, 1f).SetEase(Ease.OutQuart);
        }
        else
        {
            DOTween.To(() => sp.color, x => sp.color = x, targetColor, 0.75f).SetEase(Ease.OutCubic);
        }
    }
}
