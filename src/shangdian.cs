/*
 * Runs a six-slot shop whose stock and sold flags are kept in save.json. Start fills in missing
 * stock or flags and saves them, shopChouka rolls random item indexes, and buhuo rebuilds the
 * shelf objects from those indexes. shuaxinHuojia rerolls the stock and clears the sold flags.
 * Each method reloads the file rather than holding the data, and each write here is followed by
 * xieHash.
 */
using System.IO;
using DG.Tweening;
using TMPro;
using UnityEngine;
using static GameStart;

public class shangdian : MonoBehaviour
{
    public TMP_Text coinText;          // 金币数量显示文本
    public GameObject[] shopItem;          // 商品物品预制体数组

    /// <summary>
    /// Shelves line up with the stock array by index. buhuo reads shop_List[i] for shelf i, so the
    /// stock array must have at least as many entries as there are shelves.
    /// </summary>
    public huojia[] huojias;
    // 刷新金币文本
    public void UpdateCoinText()
    {
        // Rereads the file so the label shows coins written there by callers such as the refresh
        // button.
        string filePath = Path.Combine(Application.persistentDataPath, "save.json");
        string json = File.ReadAllText(filePath);
        GameData data = JsonUtility.FromJson<GameData>(json);
        // 直接读取当前金币数量
        coinText.text = data.coin.ToString();
    }
    public void Start()
    {
        //载入存档
        string filePath = Path.Combine(Application.persistentDataPath, "save.json");
        string json = File.ReadAllText(filePath);
        GameData data = JsonUtility.FromJson<GameData>(json);
        // Missing stock is rolled and saved before display, so later visits reuse the saved shop
        // instead of rerolling.
        if (data.shangdian == null || data.shangdian.Length == 0)
        {
            int[] yizu = shopChouka(data);
            data.shangdian = yizu;

            //存档
            string j2 = JsonUtility.ToJson(data);
            File.WriteAllText(filePath, j2);
            xieHash(); //写校验码
        }

        if (data.shangdianYishou == null || data.shangdianYishou.Length == 0)
        {
            // Six flags, one per slot; a true flag locks that slot in buhuo.
            data.shangdianYishou = new bool[6];

            //存档
            string j2 = JsonUtility.ToJson(data);
            File.WriteAllText(filePath, j2);
            xieHash(); //写校验码
        }

        buhuo(data.shangdian, data);

        coinText.text = data.coin.ToString();
    }




    public void shopDelete()
    {
        for (int i = 0; i < huojias.Length; i++)
        {
            if (huojias[i].lanweisItem != null)
            {
                Destroy(huojias[i].lanweisItem);
            }
        }
    }


    public void shuaxinHuojia()
    {
        //载入存档
        string filePath = Path.Combine(Application.persistentDataPath, "save.json");
        string json = File.ReadAllText(filePath);
        GameData data = JsonUtility.FromJson<GameData>(json);

        // Clearing the flags before saving keeps a fresh roll from showing any slot as sold.
        data.shangdianYishou = new bool[6];


        int[] yizu = shopChouka(data);
        data.shangdian = yizu;

        //存档
        string j2 = JsonUtility.ToJson(data);
        File.WriteAllText(filePath, j2);
        xieHash(); //写校验码

        buhuo(data.shangdian, data);
    }

    public void buhuo(int[] shop_List, GameData data)//补货
    {
        //刷新物品
        shopDelete();



        for (int i = 0; i < huojias.Length; i++)
        {
            // The value 9999 marks an empty slot: the shelf gets the id, but no item is created.
            huojias[i].id = shop_List[i];
            if (shop_List[i] != 9999)
            {
                // Stock values index shopItem directly, so each value must be below
                // shopItem.Length.
                GameObject itemInstance = Instantiate(shopItem[shop_List[i]]);

                // 将物品设置为CellParent的子对象
                itemInstance.transform.SetParent(huojias[i].shoumailanwei);

                huojias[i].lanweisItem = itemInstance;
                huojias[i].id = shop_List[i];
                huojias[i].UpdateText();

                //让货架上的已售贴图缩小消失
                if (huojias[i].yishouTietu != null)
                {
                    // The sold sticker shrinks over 0.2 s and is destroyed when the shrink ends.
                    huojias[i].yishouTietu.transform.DOScale(0f, 0.2f).SetEase(Ease.OutQuad);
                    Destroy(huojias[i].yishouTietu, 0.2f);
                    huojias[i].yishouTietu = null;
                }



                // 如果Prefab有初始位置偏移，强制重置为CellParent中心
                itemInstance.transform.localPosition = Vector3.zero;

                // If the flags array is shorter than i, slot i stays unlocked.
                if (data.shangdianYishou.Length > i && data.shangdianYishou[i])
                {
                    huojias[i].shangSuo();
                }
            }
        }
    }


    public int[] shopChouka(GameData data)
    {
        //始初数列
        int[] yizu = new int[6] { 9999, 9999, 9999, 9999, 9999, 9999 };

        bool ifKuozhanhu = false;
        bool ifqiubi = false;
        bool ifliekabao = false;
        bool ifptKabao = false;
        bool ifxyKabao = false;
        bool ifssKabao = false;
        if (data.chushisun == 7)
        {
            ifqiubi = true;
        }
        if (data.liekabao)
        {
            ifliekabao = true;
        }
        if (data.ptkabao)
        {
            ifptKabao = true;
        }
        if (data.xykabao)
        {
            ifxyKabao = true;
        }
        if (data.sskabao)
        {
            ifssKabao = true;
        }


        if (data.canbaohusan)
        {
            ifKuozhanhu = true;
        }

        // Six items are rolled unless the catalog has six or fewer. Then the catalog size is used,
        // minus one when id 0 is excluded. For example, 5 items with chushisun 7 roll 4, so the
        // last two slots stay 9999.
        int size = 6;
        if (shopItem.Length <= size)
        {
            size = shopItem.Length;
            if (ifqiubi)
            {
                size -= 1;
            }
        }

        for (int i = 0; i < size; i++)
        {
            int id = Random.Range(0, shopItem.Length);
            bool ifyouchu = true;
            // Redraws until the id is not already stocked and is not excluded by the save. Id 0 is
            // excluded when chushisun is 7, and 8 to 12 are excluded by their flags.
            while (ifyouchu)
            {
                id = Random.Range(0, shopItem.Length);
                ifyouchu = false;
                for (int j = 0; j < 6; j++)
                {
                    if (id == yizu[j])
                    {
                        ifyouchu = true;
                    }
                    if (ifqiubi && id == 0)
                    {
                        ifyouchu = true;
                    }
                    if (ifqiubi && id == 0)
                    {
                        ifyouchu = true;
                    }

                    if (ifliekabao && id == 8)
                    {
                        ifyouchu = true;
                    }
                    if (ifKuozhanhu && id == 9)
                    {
                        ifyouchu = true;
                    }
                    if (ifptKabao && id == 10)
                    {
                        ifyouchu = true;
                    }
                    if (ifxyKabao && id == 11)
                    {
                        ifyouchu = true;
                    }
                    if (ifssKabao && id == 12)
                    {
                        ifyouchu = true;
                    }
                }
            }
            yizu[i] = id;
        }
        return yizu;
    }

}
