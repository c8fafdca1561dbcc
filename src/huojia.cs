/*
 * Runs one shop slot: it shows an item's price and name, and a click opens a detail panel with the
 * description. UpdateText reads the save file and, by id, passes cost, name and description to Ut,
 * which stores them and fills the slot's texts. Ut2 later copies the stored values into the shared
 * panel. All slots share the last clicked slot and one panel item through static fields, so
 * opening a slot replaces the previous panel content. Once shangSuo places a sold marker, clicks
 * and hover highlighting stop.
 */
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UIElements;
public class huojia : MonoBehaviour
{
    /// <summary>
    /// Last slot clicked; every slot sees the same value.
    /// </summary>
    public static huojia nowHuojia;
    public GameObject yishou;
    public GameObject yishouTietu;
    public SpriteRenderer thisSprite;
    public int id = 9999;
    public Sprite spr1;
    public Sprite spr2;
    public int id2;
    public Transform shoumailanwei;
    public GameObject lanweisItem;
    public TMP_Text coinText;
    public TMP_Text nameText;
    public TMP_Text jieshaoText;
    public TMP_Text name2Text;
    public TMP_Text costText;
    /// <summary>
    /// This field, not the GameObject's name, is what Ut2 shows.
    /// </summary>
    public string name;
    public int cost;
    public string jieshao;
    public GameObject zhanshikuang;
    /// <summary>
    /// Static, so only one panel item is kept across all slots at a time.
    /// </summary>
    private static GameObject zhanshikuangItem;
    public GameObject gm1;
    public GameObject gm2;
    private void OnMouseDown()
    {
        // A slot with a sold marker ignores clicks.
        if (yishouTietu != null)
        {
            return;
        }
        // Opening a slot clears the buy button's lock and hides its lock image.
        gm2.GetComponent<shopBuyBottom>().thisBoolSuo = false;
        gm2.GetComponent<shopBuyBottom>().thisSuo.SetActive(false);
        nowHuojia = this;
        // gm1 and gm2 pop open with an overshooting ease over 0.3 seconds.
        gm1.transform.DOScale(108, 0.3f).SetEase(Ease.OutBack);
        gm2.transform.DOScale(0.76135f, 0.3f).SetEase(Ease.OutBack);
        // The previous slot's panel item is destroyed before a new one is made, so repeated clicks
        // do not stack copies.
        if (zhanshikuangItem != null)
        {
            Destroy(zhanshikuangItem);
        }
        // Ut2 uses whatever Ut last stored, so UpdateText should have run first.
        Ut2();
        zhanshikuangItem = Instantiate(lanweisItem);
        zhanshikuangItem.transform.SetParent(zhanshikuang.transform);
        zhanshikuangItem.transform.localPosition = Vector3.zero;
    }
    public void OnMouseEnter()
    {
        if (yishouTietu != null)
        {
            return;
        }
        thisSprite.sprite = spr2;
    }
    public void OnMouseExit()
    {
        thisSprite.sprite = spr1;
    }
    public void UpdateText()
    {
        string path2 = System.IO.Path.Combine(Application.persistentDataPath, "save.json");
        string json2 = System.IO.File.ReadAllText(path2);
        GameStart.GameData data2 = JsonUtility.FromJson<GameStart.GameData>(json2);
        // Each id block calls Ut; an id without a block keeps the previous values.
        if (id == 9999)
        {
            Ut(0, "一片空白", "关于他的技能效果啊那是非常的牛逼啊，具体牛逼在什么地方呢我也不知道反正这里写他的技能效果，如果字数不够呢字就缩小一点吧应该也是");
        }
        if (id == 0)
        {
            int coin = 100;
            int[] coins = new int[] { 1000, 3000, 30000, 100000, 600000, 999999 };
            // coin stays 100 unless chushisun is 1 to 6; a chushisun of 3 picks coins[2], which is
            // 30000.
            for (int i = 0; i < 6; i++)
            {
                if (data2.chushisun == i + 1)
                {
                    coin = coins[i];
                }
            }
            Ut(coin, "初始阳光", "购买后永久增加25初始阳光。\n当前购买次数：" + data2.chushisun.ToString());
        }
        if (id == 1)
        {
            // The price steps are checked in order, and each later match overwrites the earlier
            // one. At maoliang 300 the last match is the 270 step, so the cost is 1500.
            Ut(50, "猫粮", "商店为什么会卖这个？不清楚。\n要不然疯狂的购买吧？");
            if (data2.maoliang >= 20)
            {
                Ut(100, "猫粮", "神奇的猫粮，可以增加猫豆子的子弹伤害！！！\n当前购买次数：" + data2.maoliang.ToString());
            }
            if (data2.maoliang >= 100)
            {
                Ut(300, "猫粮", "神奇的猫粮，可以增加猫豆子的子弹伤害！！！\n当前购买次数：" + data2.maoliang.ToString());
            }
            if (data2.maoliang >= 150)
            {
                Ut(800, "猫粮", "神奇的猫粮，可以增加猫豆子的子弹伤害！！！\n当前购买次数：" + data2.maoliang.ToString());
            }
            if (data2.maoliang >= 270)
            {
                Ut(1500, "猫粮", "神奇的猫粮，可以增加猫豆子的子弹伤害！！！\n当前购买次数：" + data2.maoliang.ToString());
            }
            if (data2.maoliang >= 540)
            {
                Ut(3000, "猫粮", "神奇的猫粮，可以增加猫豆子的子弹伤害！！！\n当前购买次数：" + data2.maoliang.ToString());
            }
            if (data2.maoliang >= 700)
            {
                Ut(5000, "猫粮", "神奇的猫粮，可以增加猫豆子的子弹伤害！！！\n当前购买次数：" + data2.maoliang.ToString());
            }
            if (data2.maoliang >= 1000)
            {
                Ut(10000, "猫粮", "神奇的猫粮，可以增加猫豆子的子弹伤害！！！\n当前购买次数：" + data2.maoliang.ToString());
            }
            if (data2.maoliang >= 1500)
            {
                Ut(20000, "猫粮", "神奇的猫粮，可以增加猫豆子的子弹伤害！！！\n当前购买次数：" + data2.maoliang.ToString());
            }
            if (data2.maoliang >= 2500)
            {
                Ut(30000, "猫粮", "神奇的猫粮，可以增加猫豆子的子弹伤害！！！\n当前购买次数：" + data2.maoliang.ToString());
            }
            if (data2.maoliang >= 5000)
            {
                Ut(30000, "猫粮", "神奇的猫粮，可以增加猫豆子的子弹伤害！！！\n当前购买次数：" + data2.maoliang.ToString());
            }
            if (data2.maoliang >= 8000)
            {
                Ut(60000, "猫粮", "神奇的猫粮，可以增加猫豆子的子弹伤害！！！\n当前购买次数：" + data2.maoliang.ToString());
            }
        }
        if (id == 2)
        {
            Ut(1500, "樱桃炸弹", "商店特供樱桃炸弹——\n无冷却，0阳光！\n只不过需要购买使用次数~~\n当前购买次数：" + data2.coinYingtao.ToString());
        }
        if (id == 3)
        {
            Ut(2000, "阳光精灵球", "商店特供阳光精灵球——\n局内开始时，自动种植一个！\n需要购买使用次数~~\n当前购买次数：" + data2.sunPokeCishu.ToString());
        }
        if (id == 4)
        {
            Ut(1000, "僵尸精灵球", "商店特供僵尸精灵球——\n局内开始时，天上掉落一个！\n需要购买使用次数~~\n当前购买次数：" + data2.zmPokeCishu.ToString());
        }
        if (id == 5)
        {
            Ut(300, "天降礼盒", "商店特供天降礼盒——\n局内第三轮开始时，天上掉落一个！\n需要购买使用次数~~\n当前购买次数：" + data2.tianjianglihe.ToString());
        }
        if (id == 6)
        {
            // The amount shown is ten per purchase, so a touzi of 3 shows 30.
            Ut(500, "投资", "快快把你的金币存起来吧！\n每一次购买，都可以使你结算时额外获得10金币！\n获胜额外金币数量：" + (data2.touzi * 10).ToString());
        }
        if (id == 7)
        {
            Ut(20000, "货币投资", "快快把你的金币存起来吧！\n每一次购买，都可以使你获得的所有货币价值+1！\n当前购买次数：" + data2.touzi2.ToString());
        }
        if (id == 8)
        {
            Ut(300, "随机劣卡包", "购买后，抽取一张随机劣质卡。\n若没有劣质卡可抽，则什么也不会发生");
        }
        if (id == 9)
        {
            Ut(500, "破烂叶子保护伞", "购买后，获取破烂叶子保护伞。");
        }
        if (id == 10)
        {
            Ut(1000, "随机普通卡包", "购买后，抽取一张随机普通卡。\n若没有普通卡可抽，则什么也不会发生");
        }
        if (id == 11)
        {
            Ut(2000, "随机稀有卡包", "购买后，抽取一张随机稀有卡。\n若没有稀有卡可抽，则什么也不会发生");
        }
        if (id == 12)
        {
            Ut(20000, "随机史诗卡包", "购买后，抽取一张随机史诗卡。\n若没有史诗卡可抽，则什么也不会发生");
        }
        
    }
    public void Ut(int newCost,string newName,string newJieshao)
    {
        cost = newCost;
        name = newName;
        jieshao = newJieshao;
        // Only price and name reach the slot; the description waits for Ut2.
        coinText.text = newCost.ToString();
        nameText.text = newName;
        return;
    }
    /// <summary>
    /// Places the sold marker under shoumailanwei and records it in yishouTietu, which blocks
    /// clicks and hover on this slot from then on.
    /// </summary>
    public void shangSuo()
    {
        GameObject shang = Instantiate(yishou, transform.position, Quaternion.identity);
        shang.transform.SetParent(shoumailanwei);
        shang.transform.localPosition = Vector3.zero;
        yishouTietu = shang;
        shang.transform.DOScale(2.5f, 0.233f).SetEase(Ease.OutBack);
    }
    public void Ut2()
    {
        name2Text.text = name;
        costText.text = cost.ToString();
        jieshaoText.text = jieshao;
    }
}
