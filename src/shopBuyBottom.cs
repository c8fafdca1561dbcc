/*
 * Buy button for the item on the current shelf, huojia.nowHuojia. Hover swaps between spr1 and
 * spr2 unless the button is locked; a click reads save.json, refuses if the item costs more than
 * the saved coins or the button is locked, then deducts the cost, locks the button, applies the
 * effect chosen by the shelf's id, marks slot id2 as sold, writes the save, calls
 * GameStart.xieHash and refreshes the shop's coin text. Card packs and the id 9 item then grant a
 * plant card and, through shengli, fade out and load "Xuanguan 5".
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

public class shopBuyBottom : MonoBehaviour
{
    private Vector3 originalScale;        // 原始尺寸
    public SpriteRenderer thisSprite;
    public Sprite spr1;
    public Sprite spr2;
    public GameObject vanish;
    public shangdian shop;
    public GameObject baimu;
    public GameObject thisSuo;
    public bool thisBoolSuo;
    /// <summary>
    /// Set when a card pack starts its draw; from then on every click is ignored, so no second
    /// purchase can happen before the scene change.
    /// </summary>
    private bool nodian;
    public void OnMouseEnter()
    {
        if (thisBoolSuo)
        {
            return;
        }
        thisSprite.sprite = spr2;
    }
    public void OnMouseExit()
    {
        thisSprite.sprite = spr1;
    }
    void Start()
    {
        // Play scales relative to this fixed size, not the object's current localScale: a press
        // shrinks it to 0.76135 × 0.85 ≈ 0.647.
        originalScale = new Vector3(0.76135f, 0.76135f, 0.76135f);
    }

    void OnMouseDown()
    {
        if (nodian)
        {
            return;
        }
        string savePath = Path.Combine(Application.persistentDataPath, "save.json");
        string json = File.ReadAllText(savePath);
        GameStart.GameData data = JsonUtility.FromJson<GameStart.GameData>(json);
        // Coins are compared against the value in the save file, not the displayed text.
        if (huojia.nowHuojia.cost > data.coin||thisBoolSuo)
        {
            return;
        }
        thisSprite.sprite = spr1;
        thisBoolSuo = true;
        thisSuo.SetActive(true);
        data.coin -= huojia.nowHuojia.cost;
        Instantiate(vanish, transform.position, Quaternion.identity).SetActive(true);
        huojia.nowHuojia.shangSuo();
        int id = huojia.nowHuojia.id;
        // Each id below edits its own save field and passes the result text through Ut followed by
        // Ut2; an id outside 0 to 12 still pays, locks and is marked sold.
        if (id == 0)
        {
            data.chushisun+=1;
            huojia.nowHuojia.Ut(huojia.nowHuojia.cost, "初始阳光", "购买后永久增加25初始阳光。\n当前购买次数：" + data.chushisun.ToString());
            huojia.nowHuojia.Ut2();
        }
        if (id == 1)
        {
            data.maoliang += 1;
            // Purchases below 20 update no text; the 20th shows a special message, and from 20 on
            // card 146 is added if not yet owned.
            if (data.maoliang == 20)
            {
                huojia.nowHuojia.Ut(huojia.nowHuojia.cost, "猫粮", "哇。你购买了第二十份猫粮！\n你好像获得了一张神奇的卡牌~"); huojia.nowHuojia.Ut2();
                if (System.Array.IndexOf(data.scores, 146) == -1)
                {
                    data.scores = Wins.sendPlant(data,146);
                }
            }
            else if (data.maoliang > 20)
            {
                huojia.nowHuojia.Ut(huojia.nowHuojia.cost, "猫粮", "神奇的猫粮，可以增加猫豆子的子弹伤害！！！\n当前购买次数：" + data.maoliang.ToString()); huojia.nowHuojia.Ut2();
                if (System.Array.IndexOf(data.scores, 146) == -1)
                {
                    data.scores = Wins.sendPlant(data, 146);
                }
            }
        }
        if (id == 2)
        {
            data.coinYingtao+=1;
        huojia.nowHuojia.Ut(huojia.nowHuojia.cost, "樱桃炸弹", "商店特供樱桃炸弹——\n无冷却，0阳光！\n只不过需要购买使用次数~~\n当前购买次数：" + data.coinYingtao.ToString()); huojia.nowHuojia.Ut2();
            if (System.Array.IndexOf(data.scores, 141) == -1)
            {
                data.scores = Wins.sendPlant(data, 141);
            }
        }
        if (id == 3)
        {
            data.sunPokeCishu += 1;
            huojia.nowHuojia.Ut(huojia.nowHuojia.cost, "阳光精灵球", "商店特供阳光精灵球——\n局内开始时，自动种植一个！\n需要购买使用次数~~\n当前购买次数：" + data.sunPokeCishu.ToString()); huojia.nowHuojia.Ut2();
        }
        if (id == 4)
        {
            data.zmPokeCishu += 1;
            huojia.nowHuojia.Ut(huojia.nowHuojia.cost, "僵尸精灵球", "商店特供僵尸精灵球——\n局内开始时，天上掉落一个！\n需要购买使用次数~~\n当前购买次数：" + data.zmPokeCishu.ToString()); huojia.nowHuojia.Ut2();
        }
        if (id == 5)
        {
            data.tianjianglihe += 1;
            huojia.nowHuojia.Ut(huojia.nowHuojia.cost, "天降礼盒", "商店特供天降礼盒——\n局内第三轮开始时，天上掉落一个！\n需要购买使用次数~~\n当前购买次数：" + data.tianjianglihe.ToString()); huojia.nowHuojia.Ut2();
        }
        if (id == 6)
        {
            data.touzi += 1;
            // The shown bonus is touzi times 10, e.g. 3 purchases show 30.
            huojia.nowHuojia.Ut(huojia.nowHuojia.cost, "投资", "快快把你的金币存起来吧！\n每一次购买，都可以使你结算时额外获得10金币！\n获胜额外金币数量："+(data.touzi*10).ToString());huojia.nowHuojia.Ut2();
        }
        if (id == 7)
        {
            data.touzi2 += 1;
            huojia.nowHuojia.Ut(huojia.nowHuojia.cost, "货币投资", "快快把你的金币存起来吧！\n每一次购买，都可以使你获得的货币价值+1！\n当前购买次数：" + data.touzi2.ToString()); huojia.nowHuojia.Ut2();
        }
        if(id == 8)
        {
            data.liekabao = true;
            // Rarity 0 group; ids 10, 11 and 12 repeat this flow with rarities 1, 2 and 3 and
            // their own pack flag and fade color.
            int xiyoudu = 0;
            int[] kachi = Wins.getXiyouGroup(xiyoudu);
            // If every card of the group is owned, the coins are still spent and only a message is
            // shown; an empty group counts as fully owned, since All over no elements is true.
            if (HasAllScores(data.scores, kachi))
            {
                huojia.nowHuojia.Ut(huojia.nowHuojia.cost, "随机劣卡包", "看起来没有劣质卡了，你白花了300金币......");
            }
            else
            {
                nodian = true;
                huojia.nowHuojia.Ut(huojia.nowHuojia.cost, "随机劣卡包", "购买成功！！！！");  
                // The drawn card is added to scores, and First.cardID, First.xiyoudu and
                // First.fanhuishangdian are set for the next scene before the transition starts.
                int yeshu = chouka(data,kachi);
                data.scores = Wins.sendPlant(data, yeshu);
                First.cardID = yeshu;
                First.xiyoudu = xiyoudu;
                First.fanhuishangdian = true;
                StartCoroutine(shengli(new Color(0.5f, 0.5f, 0.5f, 1f))); 
            }
            huojia.nowHuojia.Ut2();
        }
        if (id == 9)
        {
            data.canbaohusan = true;
            huojia.nowHuojia.Ut(huojia.nowHuojia.cost, "破烂叶子保护伞", "购买成功！");
            huojia.nowHuojia.Ut2();
            if (System.Array.IndexOf(data.scores, 150) == -1)
            {
                data.scores = Wins.sendPlant(data, 150);
            }
            // Card 150 is granted if missing, and the scene change runs on every such purchase,
            // without setting nodian.
            First.cardID = 150;
            First.xiyoudu = 0;
            First.fanhuishangdian = true;
            StartCoroutine(shengli(new Color(0.5f,0.5f,0.5f,1f)));
        }
        if (id == 10)
        {
            data.ptkabao = true;
            int xiyoudu = 1;
            int[] kachi = Wins.getXiyouGroup(xiyoudu);
            if (HasAllScores(data.scores, kachi))
            {
                huojia.nowHuojia.Ut(huojia.nowHuojia.cost, "随机普通卡包", "看起来没有普通卡了，你白花了1000金币......");
            }
            else
            {
                nodian = true;
                huojia.nowHuojia.Ut(huojia.nowHuojia.cost, "随机普通卡包", "购买成功！！！！");
                int yeshu = chouka(data, kachi);
                data.scores = Wins.sendPlant(data, yeshu);
                First.cardID = yeshu;
                First.xiyoudu = xiyoudu;
                First.fanhuishangdian = true;
                StartCoroutine(shengli(new Color(1f, 1f, 1f, 1f)));
            }
            huojia.nowHuojia.Ut2();
        }
        if (id == 11)
        {
            data.xykabao = true;
            int xiyoudu = 2;
            int[] kachi = Wins.getXiyouGroup(xiyoudu);
            if (HasAllScores(data.scores, kachi))
            {
                huojia.nowHuojia.Ut(huojia.nowHuojia.cost, "随机稀有卡包", "看起来没有稀有卡了，你白花了2000金币......");
            }
            else
            {
                nodian = true;
                huojia.nowHuojia.Ut(huojia.nowHuojia.cost, "随机稀有卡包", "购买成功！！！！");
                int yeshu = chouka(data, kachi);
                data.scores = Wins.sendPlant(data, yeshu);
                First.cardID = yeshu;
                First.xiyoudu = xiyoudu;
                First.fanhuishangdian = true;
                StartCoroutine(shengli(new Color(0.13521199f, 0.8741f, 1f, 1f)));
            }
            huojia.nowHuojia.Ut2();
        }
        if (id == 12)
        {
            data.sskabao = true;
            int xiyoudu = 3;
            int[] kachi = Wins.getXiyouGroup(xiyoudu);
            if (HasAllScores(data.scores, kachi))
            {
                huojia.nowHuojia.Ut(huojia.nowHuojia.cost, "随机史诗卡包", "看起来没有史诗卡了，你白花了20000金币......");
            }
            else
            {
                nodian = true;
                huojia.nowHuojia.Ut(huojia.nowHuojia.cost, "随机史诗卡包", "购买成功！！！！");
                int yeshu = chouka(data, kachi);
                data.scores = Wins.sendPlant(data, yeshu);
                First.cardID = yeshu;
                First.xiyoudu = xiyoudu;
                First.fanhuishangdian = true;
                StartCoroutine(shengli(new Color(1f, 0.33f, 0.6654f, 1f)));
            }
            huojia.nowHuojia.Ut2();
        }
        // Marks shelf slot id2 sold in the same save write that stores the coins and the item
        // effect, so a purchase is saved as one update.
        data.shangdianYishou[huojia.nowHuojia.id2] = true;
        string newJson = JsonUtility.ToJson(data);
        File.WriteAllText(savePath, newJson);
        GameStart.xieHash();
        shop.UpdateCoinText();
        Play();
    }
    /// <summary>
    /// Draws uniformly from kachi until it hits a card not in data.scores, so it ends only while
    /// such a card exists, which the HasAllScores check before each call ensures. With kachi {3, 7,
    /// 9} and 3 and 7 owned, it redraws until it picks 9.
    /// </summary>
    int chouka(GameStart.GameData data,int[] kachi)
    {
        bool wei = true;
        int yeshu = kachi[Random.Range(0, kachi.Length)];
        while (wei == true)
        {
            yeshu = kachi[Random.Range(0, kachi.Length)];
            wei = false;
            for(int i = 0; i < data.scores.Length; i++)
            {
                if (data.scores[i] == yeshu)
                {
                    wei = true;
                }
            }
        }
        return yeshu;
    }
    IEnumerator shengli(Color color)
    {
        // The 5 s drop of baimu is cut off by the scene load after about 2 s; in between, the
        // sprite color tweens to the pack's color over 0.8 s.
        baimu.transform.DOMoveY(-14f, 5f).SetEase(Ease.OutQuart);
        yield return new WaitForSeconds(1f);
        SpriteRenderer sp = baimu.GetComponent<SpriteRenderer>();
        DOTween.To(() => sp.color, x => sp.color = x, color, 0.8f).SetEase(Ease.OutCubic);
        yield return new WaitForSeconds(1f);
        SceneManager.LoadScene("Xuanguan 5");


    }
    bool HasAllScores(int[] dataScores, int[] required)
    {
        // Null input yields false, so a missing list counts as not fully owned.
        if (dataScores == null || required == null) return false;

        // 转为哈希集合加速查找
        // 使用LINQ检查required中的每个元素是否都在dataScores中
        return new HashSet<int>(required).All(id => dataScores.Contains(id));
    }
    public void Play()
    {
        // Stops any tween still running on this transform before a new press sequence starts.
        transform.DOKill(); // 安全中断之前的动画
        Sequence seq = DOTween.Sequence();
        // Shrinks to 85% in 0.1 s, then springs back to originalScale over 0.3 s with an OutBack
        // overshoot.
        seq.Append(transform.DOScale(originalScale * 0.85f, 0.1f)
          .SetEase(Ease.OutQuad));
        seq.Append(transform.DOScale(originalScale, 0.3f)
            .SetEase(Ease.OutBack));
        seq.Play();
    }
}
