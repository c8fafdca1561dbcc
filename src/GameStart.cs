/*
 * On startup, ensures the save files exist in the persistent data folder, flags a tampered main
 * save, then switches to the Zhucaidan scene. A missing save.json is written with starting values
 * and immediately gets a fresh MD5 sidecar through xieHash. An existing save.json whose
 * save.json.md5 is absent or differs sets First.ZUOBIZHE. The endless and challenge files are
 * created only when missing and are never hashed. Any code that rewrites save.json has to call
 * xieHash afterwards, or the next launch marks the player as a cheater.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameStart : MonoBehaviour
{
    //启动：没有存档就新建，存档被改过就记为作弊者，然后进主菜单
    void Awake()
    {
        string lujing = Application.persistentDataPath;
        string savePath = Path.Combine(lujing, "save.json");
        // A freshly created save is hashed right away, so it is never checked on the launch that
        // creates it.
        if (!File.Exists(savePath))
        {
            GameData data = new GameData();
            data.scores = new int[] { 0, 1, 5 }; //初始卡牌：豌豆射手、向日葵、坚果墙
            data.scores2 = new int[0];
            data.shangdian = new int[0]; //空商店，由shangdian.Start抽取
            data.shangdianYishou = new bool[0];
            data.CustomZombieList = new int[] { 0 };
            data.CustomSpawnNumber = new int[] { 1, 1, 2, 3, 4 };
            data.heng = 1920;
            data.shu = 1080;
            data.music = 1f;
            data.sf = 1f;
            File.WriteAllText(savePath, JsonUtility.ToJson(data));
            xieHash();
        }
        else if (!File.Exists(savePath + ".md5") || File.ReadAllText(savePath + ".md5") != jisuanHash(savePath))
        {
            First.ZUOBIZHE = true;
        }
        //无尽存档
        foreach (string wujin in new string[] { "wujin.json", "wujin2.json" })
        {
            string wujinPath = Path.Combine(lujing, wujin);
            if (!File.Exists(wujinPath))
            {
                WujinData wujinData = new WujinData();
                wujinData.healthChengShu = 1;
                wujinData.YisuChengshu = 1f;
                File.WriteAllText(wujinPath, JsonUtility.ToJson(wujinData));
            }
        }
        //高难挑战的点数
        string gaonanPath = Path.Combine(lujing, "wjdata.json");
        if (!File.Exists(gaonanPath))
        {
            File.WriteAllText(gaonanPath, JsonUtility.ToJson(new GaonanData()));
        }
        // Loads the menu only from another scene, so a GameStart placed in Zhucaidan itself does
        // not reload it over and over.
        if (SceneManager.GetActiveScene().name != "Zhucaidan")
        {
            SceneManager.LoadScene("Zhucaidan");
        }
    }

    /// <summary>
    /// JsonUtility writes these public fields under their names as keys, so renaming one makes
    /// older saves come back with that field at its default.
    /// </summary>
    [Serializable]
    public class GameData
    {
        public int coin;
        public int coinYingtao;
        public int Difficulty; // 0正常 1简单 2困难
        public int Maoxian; //冒险模式进度
        public int MaoxianIFA;
        public int MaoxianSnow;
        public int chushisun;
        public int heng;
        public int shu;
        public int maoliang;
        public int sunPokeCishu;
        public int tianjianglihe;
        public int touzi;
        public int touzi2;
        public int zmPokeCishu;
        public int wujinceng;
        public int wujinceng2;
        public int wujinceng2Last;
        public int wujinceng3;
        public float music;
        public float sf;
        public bool pingban;
        public bool quanping;
        public bool hpShow;
        public bool kcZheDang;
        public bool treeVanishOff;
        public bool canbaohusan;
        public bool liekabao;
        public bool ptkabao;
        public bool sskabao;
        public bool xykabao;
        public int[] scores;
        public int[] scores2;
        public int[] shangdian;
        public int[] CustomZombieList;
        public int[] CustomSpawnNumber;
        public bool[] shangdianYishou;
    }

    [Serializable]
    public class WujinData
    {
        public bool wujinStart;
        public int wujincengshu;
        public int sun;
        public int healthChengShu;
        public float YisuChengshu;
        public int[] PlantID;
        public float[] LiveTime;
        public int[] PlantX;
        public int[] PlantY;
        public float[] trX;
        public float[] trY;
        public float[] shootTime;
        public int[] HP;
        public int[] level;
        public bool[] normalBools;
        public bool[] isShadow;
        public int[] chuGuai;
        public int[] chuShu;
    }

    [Serializable]
    public class GaonanData
    {
        public int Adianshu;
    }

    //写校验码
    public static void xieHash()
    {
        string path = Path.Combine(Application.persistentDataPath, "save.json");
        // The hash covers the bytes currently on disk, so this must run after save.json has been
        // written.
        File.WriteAllText(path + ".md5", jisuanHash(path));
    }

    static string jisuanHash(string path)
    {
        using (MD5 md5 = MD5.Create())
        {
            // BitConverter gives 16 bytes as "AB-CD-…"; removing the dashes and lowering the case
            // leaves 32 lowercase hex characters.
            return BitConverter.ToString(md5.ComputeHash(File.ReadAllBytes(path))).Replace("-", "").ToLowerInvariant();
        }
    }
}
