/*
 * Runs one level of a lane-based defense game from the camera object. Start reads save.json, and
 * for levels 200 and 201 an endless-mode file. From these it sets the static options, restores
 * saved plants, marks blocked cells and places mubei by BG and level, spawns idle zombies, sets
 * the starting Sun, and writes the save back. Update keeps an fps estimate, toggles the shovel and
 * glove flags by key, drops sun, cards or gifts on one shared timer, and sums zombie HP to decide
 * when the next wave spawns and when the level is won. Kaiju pans the camera and prepares the card
 * slots, and zuihouyibo flashes the final-wave text. wujinshengli saves the board to the endless
 * file and reloads the scene. The many static fields carry state across scene reloads and between
 * classes.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Must sit on an object that also has a Camera component: StartShake shakes that Camera, and Kaiju
/// slides this same transform to x 6.6 to pan the view.
/// </summary>
public class First:MonoBehaviour 
{
    /// <summary>
    /// Indexed [x, y] with 9 columns and 5 rows, filled by BuildGridCache; a slot with no matching
    /// cell stays null.
    /// </summary>
    public gezi[,] gridCache;
    /// <summary>
    /// Built by enumerating gridCache, which walks the last index fastest, so the flat index is x *
    /// 5 + y; for example cell (2, 3) sits at index 13.
    /// </summary>
    public gezi[] flatArray;
    /// <summary>
    /// Written every frame in Update as the reciprocal of the smoothed frame time in deltaTime.
    /// </summary>
    public static float fps;
    public float deltaTime;
    public static bool pingban;
    public static bool canGun;
    public static bool suijimubei;
    public static bool fanhuishangdian;
    public static int yemian;
    public static bool shoutaoNaqi;
    public static bool xuankabaimu;
    public static int cardID;
    public static bool donghuashangxian;
    public static int xiyoudu;
    public GameObject ziwuti1;
    public GameObject ziwuti2;
    public GameObject ziwuti3;
    public GameObject ziwuti4;
    public GameObject ziwuti5;
    public GameObject ziwuti6;
    public GameObject ziwuti7;
    public GameObject ziwuti8;
    public GameObject ziwuti9;
    public GameObject ziwuti10;
    public GameObject ziwuti11;
    public GameObject ziwuti12;
    public GameObject liheBG;
    public GameObject gm3;
    public GameObject nowBG;
    public Sprite[] bgg;
    public GameObject[] anniuGroup;
    public GameObject kacao;
    public GameObject xuanka;
    public GameObject xuankaanniu;
    public GameObject qzys;
    public GameObject qzys2;
    /// <summary>
    /// Row of the zombie spawned just before in the weighted wave loop, so two spawns in a row
    /// never share a row.
    /// </summary>
    public int shangLine;

    /// <summary>
    /// Seeds a fresh System.Random from a new GUID's hash on every call, so the pick does not
    /// depend on the state of UnityEngine.Random; Next's upper bound 5 is exclusive.
    /// </summary>
    public static int GetRandomRow() // 0-based: generates 0..4 for 5 rows
    {
        int seed = System.Guid.NewGuid().GetHashCode();
        return new System.Random(seed).Next(0, 5);
    }



    /// <summary>
    /// Start copies it from the save, but the wave code reads data.Difficulty itself and triples
    /// the wave weight when it equals 2.
    /// </summary>
    public static int Difficulty; // 0普通 1困难

    /// <summary>
    /// Endless tier from the endless file: tier 0 adds 50 starting Sun, and tier 2 or higher
    /// shortens the first wave delay from 13 to 3 seconds.
    /// </summary>
    public static int wujincengshu;
    /// <summary>
    /// Reset to 1 in every Start because static values outlive a scene reload; only levels 200 and
    /// 201 raise it from the endless file.
    /// </summary>
    public static float WalkSpeed;
    public static int HelthCheng;
    public static bool ZUOBIZHE;
    /// <summary>
    /// Kaiju also branches on 8, 9, 10 and 11. Value 11 switches Update's shared timer to dropping
    /// random cards every 3.9 seconds and sets the first timer value to 100.
    /// </summary>
    public static int teshuState; // 0无特殊效果 1全部祭礼 2无赠礼自选卡 3只有黄油 4全上 5带农药 6欲求满足 7拧巴
    /// <summary>
    /// Used as an index into bgg for the background sprite, and it picks which cells Start blocks
    /// or fills with mubei.
    /// </summary>
    public static int BG; // 0白天草地 1黑夜草地 2黑夜泳池 3雾 4屋檐 5死花园 6海石花石 7带木贝
    public static int mofaState; // 0无魔法效果 1魔法心智

    /// <summary>
    /// 200 and 201 are endless levels backed by wujin.json and wujin2.json; 300 takes its starting
    /// and falling sun from gaonananniu.gaonan.
    /// </summary>
    public static int guanqiaxuhao; //现在关卡的序号，每一个关卡的序号都是唯一的

    public static float jiasubeishu; //现在的加速倍数

    /// <summary>
    /// Update only runs the fps, sorting and Sun text steps until this reaches 2; the teshuState
    /// branch of Kaiju sets 1 and wujinshengli sets 0 before the reload.
    /// </summary>
    public static int gameState; // 0闭幕 1开幕 2游戏阶段
    /// <summary>
    /// Start computes the first value, and Kaiju may overwrite it once the camera pan ends, for
    /// example 1500 when teshuState is 1.
    /// </summary>
    public int Sun; //现在一共有多少阳光

    public static int nowGezi; //现在有多少格子

    /// <summary>
    /// When false, Start moves every anniuGroup object to (999, 999, 999) so it is out of view.
    /// </summary>
    public static bool zuobi;
    public static int maoliang;
    public static int huobitouzi;

    /// <summary>
    /// When true, Update returns before the wave logic each frame and skips sky sun and BG 3
    /// volleys; Kaiju gives levels 34 and 39 5000 Sun and level 524 4000.
    /// </summary>
    public static bool jianbukecui;
    public static bool ifa;
    public static Tween moveTween;

    public TMPro.TMP_Text SunText; // 在Inspector里面赋值
    public TMPro.TMP_Text CoinText; // 在Inspector里面赋值
    public GameObject jindutiao; // 小僵尸进度条的指针
    public GameObject jindutiao2; // 大僵尸进度条的指针
    public GameObject[] plantId;
    public GameObject vanishEffect; // 木贝被覆盖时播放的消失特效

    /// <summary>
    /// Seconds of liveTime before the next wave: 13 at start, 3 in endless tier 2 and up, then a
    /// random 32 to 45 after each wave, or 10 to 20 at endless tier 5 and up.
    /// </summary>
    public float nextWellen; //下一波的时间
    /// <summary>
    /// A value under 0.43 after 3 seconds of the current wave starts the next wave early.
    /// </summary>
    public float baifenbi; // 现在还剩多少僵尸血量
    public float allZombieHp; //场上所有僵尸的血量
    public float allZombieMaxHp; // 场上所有僵尸的最大血量

    public bool isWin;
    /// <summary>
    /// Seconds since the current wave began; reset to 0 whenever a wave spawns.
    /// </summary>
    public float liveTime;
    /// <summary>
    /// One timer shared by sky sun, card rain and gift drops; whichever branch fires resets it, so
    /// later branches in the same frame see 0.
    /// </summary>
    public float sunTime;
    public float shangWellen;

    public int wellen; //现在是第几波了
    public int MaxWellen; //一共有多少波

    /// <summary>
    /// One weight budget per wave; its length is the wave count, and wujinshengli refills it from
    /// the endless file before a reload.
    /// </summary>
    public static int[] zombieChuguai;
    /// <summary>
    /// The BG 7 wave code adds a mubei only while this holds fewer than 45 entries, the 9 by 5 cell
    /// count.
    /// </summary>
    public List<mubei> mubeilist = new List<mubei>();
    public static bool hpShow;
    public static bool treeVanishOff;
    /// <summary>
    /// Zombie ids that index into zombies; both the idle display zombies and the weighted wave
    /// draws pick from this array.
    /// </summary>
    public static int[] chuguaiZombies;
    public static int[] yeCards;


    public GameObject[] zombies;

    //以下是落地震动的变量
    public static GameObject[] shoutaoPlants;
    public float duration; // 震动持续时间
    public float magnitude; // 震动幅度
    Vector3 _originalPos; // 初始位置
    /// <summary>
    /// Set on the first shake so that overlapping shakes all return to the position held before any
    /// shake started.
    /// </summary>
    bool isjiluoriginalPos = false; // 是否记录过初始位置
    /// <summary>
    /// isLast is set when the final wave spawns and stops later wave triggers; isLast2 stops
    /// further progress bar moves after the final wave's update.
    /// </summary>
    private bool isLast = false;
    private bool isLast2 = false;
    /// <summary>
    /// Timer for the BG 3 volleys; the first volley comes after 30 seconds, and each later interval
    /// is a new random 30 to 50.
    /// </summary>
    public float liveTimeBg3;
    public float Bg3ChufaTime = 30f;
    public GameObject zimu;
    public GameObject bg3ZombieZidan; //3-16的僵尸子弹
    /// <summary>
    /// Update disables this once gameState reaches 2.
    /// </summary>
    public UnityEngine.Rendering.SortingGroup sortingGroup;

    /// <summary>
    /// 镜头震动
    /// </summary>
    public void StartShake(float dura, float man, int vibrato)
    {
        // Records the rest position only once, since a second call during a running shake would
        // otherwise record an offset position.
        if (!isjiluoriginalPos)
        {
            _originalPos = transform.localPosition;
        }
        isjiluoriginalPos = true;
        // Shakes with strength man and vibrato shakes, randomness 90 and fade out. On completion
        // it snaps back to the recorded position and kills every tween on this transform, the
        // camera pan included.
        gameObject.GetComponent<Camera>().DOShakePosition(dura, man, vibrato, 90f, true, ShakeRandomnessMode.Full).OnComplete(() =>
        {
            transform.localPosition = _originalPos;
            transform.DOKill();
        });
    }

    /// <summary>
    /// Plain array lookup, so ID must be from 0 to plantId.Length - 1.
    /// </summary>
    public GameObject IDTakePlant(int ID)
    {
        return plantId[ID];
    }

    /// <summary>
    /// Reads each tagged cell's own geziX and geziY instead of relying on scene order; cells
    /// outside 0..8 by 0..4 are ignored, and if two cells share coordinates the one found last
    /// wins.
    /// </summary>
    private void BuildGridCache()
    {
        gridCache = new gezi[9, 5];
        foreach (GameObject g in GameObject.FindGameObjectsWithTag("gezi"))
        {
            gezi cell = g.GetComponent<gezi>();
            if (cell != null)
            {
                int x = cell.geziX;
                int y = cell.geziY;
                if (x >= 0 && x < 9 && y >= 0 && y < 5)
                {
                    gridCache[x, y] = cell;
                }
            }
        }
        flatArray = gridCache.Cast<gezi>().ToArray();
    }

    /// <summary>
    /// Returns null for out-of-range coordinates and also for an in-range slot that no cell filled.
    /// </summary>
    public gezi GetGezi(int x, int y)
    {
        if (x >= 0 && x < 9 && y >= 0 && y < 5)
        {
            return gridCache[x, y];
        }
        return null;
    }

    void Start()
    {
        // Runs first so the cache is ready before the rest of Start; the lookups later in this
        // method still search cells by tag.
        BuildGridCache();
        // donghuashangxian is static, so the tween capacities are raised once per run of the app
        // even though wujinshengli reloads this scene.
        if (!donghuashangxian)
        {
            DOTween.SetTweensCapacity(750, 150);
            PrimeTween.PrimeTweenConfig.SetTweensCapacity(1000);
            donghuashangxian = true;
        }
        // Replaces the list with an empty one so no mubei entries carry over from an earlier
        // scene.
        mubeilist = new List<mubei>(50);
        CardClick.linShiTC = 0;
        CardClick.linshiC = false;
        // Bullets still tagged zidan are deactivated and handed back to ObjectPool so none fly at
        // level start.
        GameObject[] zidans = GameObject.FindGameObjectsWithTag("zidan");
        for (int i = 0; i < zidans.Length; i++)
        {
            zidans[i].SetActive(false);
            ObjectPool.Recycle(zidans[i], zidans[i].GetComponent<zidan>());
        }
        // Stays false until Kaiju finishes the camera pan and sets it true.
        canGun = false;
        string savePath = System.IO.Path.Combine(Application.persistentDataPath, "save.json");
        // File.ReadAllText throws if save.json does not exist, so Start expects the save to have
        // been written already.
        GameStart.GameData data = JsonUtility.FromJson<GameStart.GameData>(System.IO.File.ReadAllText(savePath));
        CoinText.text = data.coin.ToString();
        Difficulty = data.Difficulty;
        maoliang = data.maoliang;
        huobitouzi = data.touzi2;
        pingban = data.pingban;
        treeVanishOff = data.treeVanishOff;
        hpShow = data.hpShow;
        //平板布局
        if (data.pingban)
        {
            Camera.main.orthographicSize = 5.8f;
            ziwuti3.transform.localScale = new Vector3(0.0123f, 0.0123f, 0.7626327f);
            ziwuti1.transform.localScale = new Vector3(1.567234f, 1.567234f, 1.567234f);
            ziwuti4.transform.localPosition = new Vector3(-166.9f, -9.3f, 0f);
            ziwuti7.transform.localPosition = new Vector3(7f, 4.55f, 0f);
            ziwuti8.transform.localPosition = new Vector3(7.03f, 4.59f, 0f);
            ziwuti5.transform.localPosition = new Vector3(1.49f, -5.75f, 0f);
            ziwuti6.transform.localPosition = new Vector3(6.27f, -5.75f, 0f);
            ziwuti9.transform.localPosition = new Vector3(7.15f, -6.66f, 0f);
            ziwuti10.transform.localPosition = new Vector3(8.5f, 4.55f, 0f);
            ziwuti11.transform.localPosition = new Vector3(-3.9f, -5.01f, 0f);
            ziwuti11.transform.localScale = new Vector3(1.559788f, 1.559788f, 0f);
            ziwuti12.transform.localPosition = new Vector3(-3.774f, -4.89f, 0f);
        }
        // Defaults for non-endless levels; the endless branch below replaces them.
        HelthCheng = 1;
        WalkSpeed = 1f;
        //无尽模式读取存档
        if (guanqiaxuhao == 200 || guanqiaxuhao == 201)
        {
            string wujinPath = System.IO.Path.Combine(Application.persistentDataPath, "wujin.json");
            if (guanqiaxuhao == 201)
            {
                wujinPath = System.IO.Path.Combine(Application.persistentDataPath, "wujin2.json");
            }
            GameStart.WujinData wujin = JsonUtility.FromJson<GameStart.WujinData>(System.IO.File.ReadAllText(wujinPath));
            HelthCheng = wujin.healthChengShu;
            WalkSpeed = wujin.YisuChengshu;
            // Clamps both multipliers to at least 1, so a file value of 0 becomes 1.
            if (HelthCheng < 1)
            {
                HelthCheng = 1;
            }
            if (WalkSpeed < 1f)
            {
                WalkSpeed = 1f;
            }
            wujincengshu = wujin.wujincengshu;
            Sun = wujin.sun;
            int[] plantIDs = wujin.PlantID;
            if (plantIDs != null)
            {
                // PlantID drives the loop, so trX, trY, PlantX, PlantY, LiveTime, shootTime and HP
                // need at least as many entries; level, isShadow and normalBools are
                // length-checked because they may be shorter.
                for (int i = 0; i < plantIDs.Length; i++)
                {
                    Vector3 plantPos = new Vector3(wujin.trX[i], wujin.trY[i], 0f);
                    foreach (GameObject g in GameObject.FindGameObjectsWithTag("gezi"))
                    {
                        gezi cell = g.GetComponent<gezi>();
                        // Scans every cell for the saved coordinates; id 73 is never restored.
                        if (cell.geziX == wujin.PlantX[i] && cell.geziY == wujin.PlantY[i] && plantIDs[i] != 73)
                        {
                            GameObject plant = gezi.plantPlant(cell.geziX, cell.geziY, plantIDs[i]);
                            // Overwrites whatever position plantPlant gave with the saved world
                            // position.
                            plant.transform.position = plantPos;
                            Planting pl = plant.GetComponent<Planting>();
                            pl.liveTime = wujin.LiveTime[i];
                            pl.shootTime = wujin.shootTime[i];
                            // Id 46 always restarts with shootTime 7 instead of the saved value.
                            if (pl.ID == 46)
                            {
                                pl.shootTime = 7f;
                            }
                            pl.HP = wujin.HP[i];
                            if (wujin.level != null && wujin.level.Length > i)
                            {
                                pl.level = wujin.level[i];
                            }
                            if (wujin.isShadow != null && wujin.isShadow.Length > i && wujin.isShadow[i])
                            {
                                // Restores the shadow state by calling moonLevelUp rather than
                                // copying the flag.
                                pl.moonLevelUp();
                            }
                            if (wujin.normalBools != null && wujin.normalBools.Length > i)
                            {
                                pl.normalBool = wujin.normalBools[i];
                            }
                        }
                    }
                }
            }
        }
        // Restarts both gm3 animators on their first clips at normal speed.
        Animator gmAnimator = gm3.GetComponent<Animator>();
        gmAnimator.Play("gen");
        Animator touAnimator = gm3.transform.Find("tou").GetChild(0).GetComponent<Animator>();
        touAnimator.Play("daiji");
        gmAnimator.speed = 1f;
        touAnimator.speed = 1f;
        // BG must be below bgg.Length.
        nowBG.GetComponent<SpriteRenderer>().sprite = bgg[BG];

        // 不能种植的格子
        int[,] teshuGezi = { { 3, 3 }, { 3, 4 }, { 4, 3 }, { 4, 4 }, { 5, 1 }, { 6, 2 }, { 7, 2 }, { 7, 3 }, { 7, 4 }, { 8, 0 }, { 8, 1 }, { 8, 4 } };
        // 木贝位置：x, y, 种类
        int[,] mubei42 = { { 6, 0, 2 }, { 8, 0, 0 }, { 8, 3, 2 }, { 7, 2, 2 }, { 6, 4, 0 }, { 6, 2, 2 }, { 4, 0, 0 }, { 4, 1, 2 }, { 4, 3, 0 }, { 3, 0, 0 },
                           { 3, 1, 2 }, { 3, 4, 2 }, { 1, 0, 2 }, { 1, 1, 0 }, { 1, 2, 2 }, { 2, 3, 2 }, { 2, 4, 0 }, { 0, 2, 0 }, { 0, 3, 2 }, { 0, 4, 0 } };
        // Each row is x, y, kind; the kind goes to spawnMubei. BG 7 levels 46, 47 and 48 use these
        // tables, and BG 6 level 42 uses mubei42.
        int[,] mubei46 = { { 5, 2, 1 }, { 0, 3, 2 }, { 8, 0, 0 }, { 3, 4, 1 }, { 7, 1, 2 }, { 2, 2, 0 }, { 6, 3, 1 }, { 1, 0, 2 }, { 4, 1, 0 }, { 8, 4, 1 },
                           { 0, 2, 2 }, { 3, 0, 0 }, { 5, 4, 1 }, { 7, 3, 2 }, { 2, 4, 0 } };
        int[,] mubei47 = { { 1, 2, 0 }, { 4, 4, 2 }, { 7, 0, 1 }, { 2, 3, 0 }, { 5, 1, 2 }, { 8, 2, 1 }, { 0, 4, 0 }, { 3, 3, 2 }, { 6, 1, 1 }, { 8, 4, 0 },
                           { 2, 0, 2 }, { 5, 3, 1 }, { 1, 1, 0 }, { 7, 4, 2 }, { 4, 0, 1 }, { 0, 2, 0 }, { 3, 1, 2 }, { 6, 3, 1 }, { 8, 1, 0 }, { 2, 4, 2 } };
        int[,] mubei48 = { { 3, 2, 1 }, { 7, 4, 0 }, { 0, 0, 2 }, { 5, 3, 1 }, { 8, 1, 0 }, { 2, 4, 2 }, { 6, 0, 1 }, { 4, 2, 0 }, { 1, 3, 2 }, { 8, 4, 1 },
                           { 3, 0, 0 }, { 5, 1, 2 }, { 0, 2, 1 }, { 7, 3, 0 }, { 2, 1, 2 }, { 6, 4, 1 }, { 4, 0, 0 }, { 1, 2, 2 }, { 8, 3, 1 }, { 3, 4, 0 },
                           { 5, 0, 2 }, { 0, 1, 1 }, { 7, 2, 0 }, { 2, 3, 2 }, { 6, 1, 1 } };

        // BG 6 and 7 block columns 0 to 2 plus the x, y pairs in teshuGezi; BG 2 blocks row 2 and
        // columns 5 to 8; BG 4 blocks every cell. Any other BG leaves the cells untouched.
        switch (BG)
        {
            case 7:
                foreach (GameObject g in GameObject.FindGameObjectsWithTag("gezi"))
                {
                    gezi cell = g.GetComponent<gezi>();
                    if (cell.geziX < 3)
                    {
                        cell.PlantState = 2;
                    }
                    for (int i = 0; i < teshuGezi.GetLength(0); i++)
                    {
                        if (cell.geziX == teshuGezi[i, 0] && cell.geziY == teshuGezi[i, 1])
                        {
                            cell.PlantState = 2;
                        }
                    }
                    if (suijimubei)
                    {
                        // Random.Range(0, 8) == 1 gives each cell a 1 in 8 chance, with a random
                        // kind from 0 to 2.
                        if (Random.Range(0, 8) == 1)
                        {
                            cell.spawnMubei(Random.Range(0, 3));
                        }
                    }
                    else
                    {
                        // Levels other than 46, 47 and 48 get no table, so a BG 7 level outside
                        // those has no fixed mubei.
                        int[,] mubeiTable = null;
                        if (guanqiaxuhao == 46)
                        {
                            mubeiTable = mubei46;
                        }
                        if (guanqiaxuhao == 47)
                        {
                            mubeiTable = mubei47;
                        }
                        if (guanqiaxuhao == 48)
                        {
                            mubeiTable = mubei48;
                        }
                        if (mubeiTable != null)
                        {
                            for (int i = 0; i < mubeiTable.GetLength(0); i++)
                            {
                                if (cell.geziX == mubeiTable[i, 0] && cell.geziY == mubeiTable[i, 1])
                                {
                                    cell.spawnMubei(mubeiTable[i, 2]);
                                }
                            }
                        }
                    }
                }
                break;
            case 6:
                foreach (GameObject g in GameObject.FindGameObjectsWithTag("gezi"))
                {
                    gezi cell = g.GetComponent<gezi>();
                    if (cell.geziX < 3)
                    {
                        cell.PlantState = 2;
                    }
                    for (int i = 0; i < teshuGezi.GetLength(0); i++)
                    {
                        if (cell.geziX == teshuGezi[i, 0] && cell.geziY == teshuGezi[i, 1])
                        {
                            cell.PlantState = 2;
                        }
                    }
                    if (suijimubei)
                    {
                        // On BG 6 the chance is 1 in 5, and continue skips every fixed layout
                        // below.
                        if (Random.Range(0, 5) == 1)
                        {
                            cell.spawnMubei(Random.Range(0, 3));
                        }
                        continue;
                    }
                    int x = cell.geziX;
                    int y = cell.geziY;
                    // Level 40 fills column 8 and rows 1 and 3 of columns 3 to 7: 5 + 10 = 15
                    // cells.
                    if (guanqiaxuhao == 40)
                    {
                        if (x == 8 || (x >= 3 && x <= 7 && (y == 1 || y == 3)))
                        {
                            cell.spawnMubei(0);
                        }
                    }
                    if (guanqiaxuhao == 41)
                    {
                        // Level 41 fills columns 0, 5 and 8 plus the top and bottom rows: 15 + 12
                        // = 27 cells.
                        if (x == 0 || x == 5 || x == 8 || y == 0 || y == 4)
                        {
                            cell.spawnMubei(0);
                        }
                    }
                    if (guanqiaxuhao == 42)
                    {
                        for (int i = 0; i < mubei42.GetLength(0); i++)
                        {
                            if (x == mubei42[i, 0] && y == mubei42[i, 1])
                            {
                                cell.spawnMubei(mubei42[i, 2]);
                            }
                        }
                    }
                    // Column 0 gets kind 0; columns 3 to 5 get kind 1 except the listed rows; the
                    // bottom two rows of columns 6 to 8 get kind 0.
                    if (guanqiaxuhao == 43)
                    {
                        if (x == 0)
                        {
                            cell.spawnMubei(0);
                        }
                        if (x == 3 && y != 3 && y != 4)
                        {
                            cell.spawnMubei(1);
                        }
                        if (x == 4 && y != 4 && y != 3 && y != 1)
                        {
                            cell.spawnMubei(1);
                        }
                        if (x == 5 && y != 4 && y != 3)
                        {
                            cell.spawnMubei(1);
                        }
                        if ((x == 6 || x == 7 || x == 8) && (y == 4 || y == 3))
                        {
                            cell.spawnMubei(0);
                        }
                    }
                    // No cell meets two of these conditions, so each gets one spawnMubei call at
                    // most; column 0 and cells (2,1), (2,3), (4,1), (4,3) stay empty.
                    if (guanqiaxuhao == 44)
                    {
                        if (x == 7 || x == 8)
                        {
                            cell.spawnMubei(0);
                        }
                        if ((x == 1 || x == 3) && (y == 1 || y == 3))
                        {
                            cell.spawnMubei(2);
                        }
                        if ((x == 2 || x == 4) && (y == 0 || y == 2 || y == 4))
                        {
                            cell.spawnMubei(2);
                        }
                        if (x == 5 && y != 1 && y != 3)
                        {
                            cell.spawnMubei(1);
                        }
                        if (x == 5 && (y == 1 || y == 3))
                        {
                            cell.spawnMubei(2);
                        }
                        if (x == 6)
                        {
                            cell.spawnMubei(1);
                        }
                        if ((x == 1 || x == 3) && (y == 0 || y == 2 || y == 4))
                        {
                            cell.spawnMubei(1);
                        }
                    }
                }
                break;
            case 2:
                foreach (GameObject g in GameObject.FindGameObjectsWithTag("gezi"))
                {
                    gezi cell = g.GetComponent<gezi>();
                    // Row 2 and columns 5 to 8 become unplantable.
                    if (cell.geziY == 2)
                    {
                        cell.PlantState = 2;
                    }
                    if (cell.geziX > 4)
                    {
                        cell.PlantState = 2;
                    }
                }
                break;
            case 4:
                foreach (GameObject g in GameObject.FindGameObjectsWithTag("gezi"))
                {
                    // Blocks every cell first, then plants id 41 across the first huapenLie
                    // columns; for example level 32 gives 4 columns by 5 rows, 20 plants.
                    g.GetComponent<gezi>().PlantState = 2;
                }
                int huapenLie = 3;
                switch (guanqiaxuhao)
                {
                    case 30:
                    case 31:
                        huapenLie = 5;
                        break;
                    case 32:
                    case 33:
                        huapenLie = 4;
                        break;
                }
                for (int y = 0; y < 5; y++)
                {
                    for (int x = 0; x < huapenLie; x++)
                    {
                        gezi.plantPlant(x, y, 41);
                    }
                }
                break;
        }
        // Hidden by moving them far away rather than deactivating them.
        if (!zuobi)
        {
            for (int i = 0; i < anniuGroup.Length; i++)
            {
                anniuGroup[i].transform.position = new Vector3(999f, 999f, 999f);
            }
        }
        shangWellen = 0f;
        // Kaiju runs alongside Update from here; Update stays idle until gameState becomes 2.
        StartCoroutine(Kaiju());
        // 3.9 means the first sky sun falls 5 seconds into play, at the 8.9 threshold. With
        // teshuState 11 or BG 5 the value 100 passes every threshold, so the first card or gift
        // comes on the first playing frame.
        sunTime = 3.9f;
        if (teshuState == 11)
        {
            sunTime = 100f;
        }
        if (BG == 5)
        {
            sunTime = 100f;
        }
        //生成待机僵尸
        List<GameObject> daijiZombies = new List<GameObject>();
        // Twelve idle zombies: the first ones follow chuguaiZombies in order and the rest are
        // random picks; with 3 ids, indices 0 to 2 use them and 3 to 11 are random.
        for (int i = 0; i < 12; i++)
        {
            int zombieId = chuguaiZombies[Random.Range(0, chuguaiZombies.Length)];
            if (i < chuguaiZombies.Length)
            {
                zombieId = chuguaiZombies[i];
            }
            // x from 9.7 to 13.7, to the right of the lanes; y anywhere between -5 and 2.37.
            Vector3 daijiPos = new Vector3(Random.Range(9.7f, 13.7f), Random.Range(2.37f, -5f), 0f);
            GameObject daiji = Instantiate(zombies[zombieId], daijiPos, Quaternion.identity);
            daiji.tag = "daijiZombie";
            daijiZombies.Add(daiji);
        }
        // Sorts by y descending, then x descending, so higher and farther zombies get lower
        // indices and lower, nearer ones get larger sorting orders.
        daijiZombies.Sort((z1, z2) =>
        {
            int result = z1.transform.position.y.CompareTo(z2.transform.position.y);
            if (result != 0)
            {
                return -result;
            }
            return -z1.transform.position.x.CompareTo(z2.transform.position.x);
        });
        for (int i = 0; i < daijiZombies.Count; i++)
        {
            daijiZombies[i].GetComponent<PlantMaterial>().SetSortingOrder(i);
        }
        // Time before the first wave in a normal level.
        nextWellen = 13f;
        if (guanqiaxuhao == 200 || guanqiaxuhao == 201)
        {
            if (wujincengshu >= 2)
            {
                nextWellen = 3f;
            }
        }
        // vSync is turned off so the 120 target frame rate takes effect.
        Application.targetFrameRate = 120;
        QualitySettings.vSyncCount = 0;
        // Non-endless levels start from 50 while endless levels keep the saved Sun. Levels 0 to 2
        // add 200, level 21 adds 400, level 300 takes 100, 75, 25 or 0 by setting, and the others
        // add chushisun * 25; for example level 1 with chushisun 2 gets 50 + 200 + 50 = 300.
        if (guanqiaxuhao != 200 && guanqiaxuhao != 201)
        {
            Sun = 50;
        }
        if (guanqiaxuhao == 200 || guanqiaxuhao == 201)
        {
            if (wujincengshu == 0)
            {
                Sun += 50;
            }
        }
        if (guanqiaxuhao == 0 || guanqiaxuhao == 1 || guanqiaxuhao == 2)
        {
            Sun += 200;
        }
        if (guanqiaxuhao == 21)
        {
            Sun += 400;
        }
        if (guanqiaxuhao == 300)
        {
            if (gaonananniu.gaonan.sunStartNumber == 0)
            {
                Sun = 100;
            }
            if (gaonananniu.gaonan.sunStartNumber == 1)
            {
                Sun = 75;
            }
            if (gaonananniu.gaonan.sunStartNumber == 2)
            {
                Sun = 25;
            }
            if (gaonananniu.gaonan.sunStartNumber == 3)
            {
                Sun = 0;
            }
        }
        if (guanqiaxuhao != 300)
        {
            Sun += data.chushisun * 25;
        }
        // Only its length is used; with wellen 0 the progress is 0, so the pointer eases to x
        // 0.72007 and scale x 0 over 5 seconds.
        int[] chushiWellen = { 1, 1, 2, 4, 4, 6, 7, 9, 12 };
        wellen = 0;
        float jindu = (float)wellen / chushiWellen.Length;
        Vector3 jinduPos = jindutiao.transform.localPosition;
        jinduPos.x = 0.72007f * (1f - jindu);
        jindutiao.transform.DOLocalMoveX(jinduPos.x, 5f).SetEase(Ease.OutCubic).OnComplete(() => { DOTween.Kill(jindutiao.transform); });
        jindutiao.transform.DOScaleX(jindu, 5f).SetEase(Ease.OutCubic).OnComplete(() => { DOTween.Kill(jindutiao.transform); });
        // Uses up one saved charge to plant id 11 at cell (0, 2); the save is written right after
        // so the charge stays spent.
        if (data.sunPokeCishu > 0)
        {
            data.sunPokeCishu--;
            gezi.plantPlant(0, 2, 11);
        }
        // Every save write in this class is followed by GameStart.xieHash.
        string jsn = JsonUtility.ToJson(data);
        System.IO.File.WriteAllText(savePath, jsn);
        GameStart.xieHash();
    }

    void Update()
    {
        // Exponential smoothing with factor 0.1: from 0.0167 with a 0.0333 frame the value becomes
        // about 0.0184, so fps reads about 54.5.
        deltaTime += (Time.unscaledDeltaTime - deltaTime) * 0.1f;
        fps = 1.0f / deltaTime;
        // Runs every frame, before the gameState check, so the row counters are capped even before
        // play begins.
        ResetZombieLine();
        // The sorting group is disabled once play begins and is never enabled again in this class.
        if( gameState == 2 && sortingGroup.enabled)
        {
            sortingGroup.enabled = false;
        }
            SunText.SetText(Sun.ToString());
        if (gameState != 2)
        {
            return;
        }
        // Q toggles the shovel unless a card is being planted, either glove flag is set, or the
        // level is 9 or 509.
        if (!CardClick.isPlanting && Input.GetKeyDown(KeyCode.Q) && !ShovelBank.shoutaoNaqi && !shoutaoNaqi && guanqiaxuhao != 9 && guanqiaxuhao != 509)
        {
            if (ShovelBank.chanziNaqi )
            {
                ShovelBank.chanziNaqi = false;
            }
            else 
            {
                ShovelBank.chanziNaqi = true;
            }
        }
        // W toggles the glove only while the shovel is not held, and only in levels 500 to 599
        // other than 504, 509, 519 and 524, or in levels 24, 29 and 103.
        if (!ShovelBank.chanziNaqi && !shoutaoNaqi && Input.GetKeyDown(KeyCode.W))
        {
            if(((guanqiaxuhao > 499 && guanqiaxuhao != 509 && guanqiaxuhao != 504 && guanqiaxuhao != 519 && guanqiaxuhao != 524 && guanqiaxuhao < 600) || (guanqiaxuhao == 24|| guanqiaxuhao == 29 || guanqiaxuhao == 103)))
            {
                if (ShovelBank.shoutaoNaqi)
                {
                    ShovelBank.shoutaoNaqi = false;
                }
                else
                {
                    ShovelBank.shoutaoNaqi = true;
                }
            }
        }
        shangWellen += Time.deltaTime;
        if (shangWellen > 0.02f) 
        {
            shangWellen = 0f; 
        }
        // BG 3 volleys run only while jianbukecui is false.
        if (BG == 3 && !jianbukecui)
        {
            bg3Time();
        }
            sunTime += Time.deltaTime;
        //素材天降
        if (sunTime > 8.9f)
        {
            //阳关
            if (BG == 0 || BG == 3 || BG == 4)
            {
                // Sky sun falls only on BG 0, 3 and 4 outside the excluded levels; in level 300,
                // sunNumber 2 turns it off and sunNumber 1 swaps in the small sun. sunTime is
                // reset only when a sun actually spawns.
                if (guanqiaxuhao != 9 && guanqiaxuhao != 509 && (gaonananniu.gaonan.sunNumber != 2 || guanqiaxuhao != 300) && guanqiaxuhao != 29 && !jianbukecui && guanqiaxuhao != 34 && guanqiaxuhao != 39 && guanqiaxuhao != 524)
                {
                    sunTime = 0f;
                    GameObject sun = Resources.Load<GameObject>("植物预设体/阳光");
                    if (gaonananniu.gaonan.sunNumber == 1 && guanqiaxuhao == 300)
                    {
                        sun = Resources.Load<GameObject>("植物预设体/小阳光");
                    }
                    Instantiate(sun,new Vector3(UnityEngine.Random.Range(-4.75f, 7.15f), 4.48f,0f), Quaternion.identity);
                }
            }
        }
        // Card rain every 3.9 seconds, except in level 604; a pick of index 141 is replaced by 25.
        // The spawned card is marked temporary with cardState 1.
        if (sunTime > 3.9f && teshuState == 11 && guanqiaxuhao != 604)
        {
            sunTime = 0f;
            GameObject[] cards = ziwuti3.GetComponent<guanqiaStart>().cards;
            int randomintcont = UnityEngine.Random.Range(0, cards.Length);
            if(randomintcont == 141)
            {
                randomintcont = 25;
            }

            CardClick card = Instantiate(cards[randomintcont], Vector3.zero, Quaternion.identity).GetComponent<CardClick>();
            card.isLinshi = true;
            card.cardState = 1;
        }
        // BG 5 drops a gift every 5.33 seconds outside level 604.
        if (sunTime > 5.33f && BG == 5 && guanqiaxuhao != 604)
        {
            sunTime = 0f;
            Instantiate(liheBG, Vector3.zero, Quaternion.identity);
        }
        // Level 604 drops a gift and a random temporary card together every 6 seconds.
        if (sunTime > 6 && guanqiaxuhao == 604)
        {
            sunTime = 0f;
            Instantiate(liheBG, Vector3.zero, Quaternion.identity);
            GameObject[] cards = ziwuti3.GetComponent<guanqiaStart>().cards;
            CardClick card = Instantiate(cards[UnityEngine.Random.Range(0, cards.Length)], Vector3.zero, Quaternion.identity).GetComponent<CardClick>();
            card.isLinshi = true;
            card.cardState = 1;
        }
        liveTime += Time.deltaTime;
        baifenbi = 1f;
        // Sums HP over Zombie-tagged objects that are not mubei, plus every kuanggong-tagged one,
        // so baifenbi is the share of HP left across all of them.
        GameObject[] allzom = GameObject.FindGameObjectsWithTag("Zombie");
        if (zombies != null)
        {
            allZombieHp = 0f;
            allZombieMaxHp = 0f;
            for (int c = 0; c < allzom.Length; c++)
            {
                Zombie zombie = allzom[c].GetComponent<Zombie>();
                if (!zombie.isMubei)
                {
                    allZombieHp += zombie.ZombieHp;
                    allZombieMaxHp += zombie.maxZombieHp;
                }
            }
            GameObject[] kuanggong = GameObject.FindGameObjectsWithTag("kuanggong");
            foreach (GameObject a in kuanggong)
            {
                Zombie zombie = a.GetComponent<Zombie>();
                allZombieHp += zombie.ZombieHp;
                allZombieMaxHp += zombie.maxZombieHp;
            }
            // With no zombies both sums are 0, so the ratio is not a number and the 0.43 test
            // fails; the third condition of the wave test covers an empty board instead.
            baifenbi = allZombieHp / allZombieMaxHp;
        }
        if(allzom == null)
        {
            baifenbi = 0;
        }
        if (jianbukecui)
        {
            return;
        }
        // && binds tighter than ||, so a wave spawns on the timer, or below 43 percent HP after 3
        // seconds, or on an empty board once a wave has spawned and 1 second has passed.
        if (liveTime >= nextWellen || baifenbi < 0.43f && liveTime > 3 || (allZombieMaxHp == 0 && wellen != 0 && liveTime > 1))
        {   
            // Progress after this wave; with 5 waves and wellen 1 it is 0.4, so the pointer goes
            // to x 0.72007 * 0.6 = 0.432 and scale x 0.4.
            float jindu = (float)(wellen + 1) / zombieChuguai.Length;
            if (wellen <= zombieChuguai.Length && isLast2 == false)
            {
                // Marks the final wave's bar update, so later triggers leave the bar alone.
                if(wellen == zombieChuguai.Length - 1)
                {
                    isLast2 = true;
                }
                // Kills the running bar tweens before starting new ones so two sets do not fight
                // over the transform.
                DOTween.Kill(jindutiao.transform);
                Vector3 wozhi = jindutiao.transform.localPosition;
                Vector3 jindudangqian = jindutiao.transform.localScale;
                wozhi.x = 0.72007f * (1f - jindu);
                jindutiao.transform.DOLocalMoveX(wozhi.x, 5f).SetEase(Ease.OutCubic).OnComplete(() => { DOTween.Kill(jindutiao.transform); });
                jindutiao.transform.DOScaleX(jindu, 5f).SetEase(Ease.OutCubic).OnComplete(() => { DOTween.Kill(jindutiao.transform); });
            }
            // The first wave plays the arrival clip on the object named yinxiao.
            if (wellen == 0)
            {
                GameObject yinxiao = GameObject.Find("yinxiao");
                AudioClip audio = Resources.Load<AudioClip>("音频/僵尸来了");
                AudioSource yinxiaoAudio = yinxiao.GetComponent<AudioSource>();
                yinxiaoAudio.clip = audio;
                yinxiaoAudio.Play();
            }
            // The win comes when every wave has spawned and no zombie HP is left; isWin makes it
            // fire once. Endless levels go to wujinshengli, and the others fade in the trophy and
            // move it to (0.1, -0.32) over 2 seconds.
            if (wellen >= zombieChuguai.Length && allZombieHp == 0)
            {
                if (!isWin)
                {
                    isWin = true;
                    if(guanqiaxuhao == 200 || guanqiaxuhao == 201)
                    {
                        StartCoroutine(wujinshengli());
                        return;
                    }
                    GameObject jiangbei = GameObject.Find("trophy_hi_res");
                    jiangbei.GetComponent<Wins>().liveTime = 0;
                    SpriteRenderer jiangbeiSpriteRenderer = jiangbei.GetComponent<SpriteRenderer>();
                    Color color = jiangbeiSpriteRenderer.color;
                    color.a = 1f;
                    jiangbeiSpriteRenderer.color = color;
                    // 目标位置
                    Vector3 targetPosition = new Vector3(0.1f, -0.32f, 0f);
                    moveTween = jiangbei.transform.DOLocalMove(targetPosition, 2f).SetEase(Ease.OutCubic).OnComplete(() => { DOTween.Kill(jiangbei.transform); });
                    return;
                }
            }
            // After the final wave has spawned, later triggers end here until the win check
            // passes.
            if (wellen >= zombieChuguai.Length && isLast == true)
            {
                return;
            }
            if (wellen == zombieChuguai.Length - 1)
            {
                isLast = true;
                StartCoroutine(zuihouyibo());
            }
            liveTime = 0;
            // Weight to spend on this wave; a trigger past the last entry spends 1.
            int needZombieWeight = 1;
            if (wellen < zombieChuguai.Length)
            {
                needZombieWeight = zombieChuguai[wellen];
            }
            string savePath = System.IO.Path.Combine(Application.persistentDataPath, "save.json");
            string SaveFile = System.IO.File.ReadAllText(savePath);
            GameStart.GameData data = JsonUtility.FromJson<GameStart.GameData>(SaveFile);
            //生成僵尸
            GameStart.WujinData wujin = JsonUtility.FromJson<GameStart.WujinData>(System.IO.File.ReadAllText(System.IO.Path.Combine(Application.persistentDataPath, guanqiaxuhao == 201 ? "wujin2.json" : "wujin.json")));
            // Harder difficulty triples the budget outside levels 300, 200 and 201, so 8 becomes
            // 24.
            if (data.Difficulty == 2 && guanqiaxuhao != 300 && guanqiaxuhao != 200 && guanqiaxuhao != 201)
            {
                //更困难
                needZombieWeight *= 3;
            }
            bool isShengcheng = true;
            // Each BG 7 wave turns one random cell without a mubei into one. Plants on that cell
            // are destroyed first, and id 124 calls miaoshaquanchang before being destroyed; the
            // cell then gets a random kind and the vanish effect.
            if (BG == 7 && mubeilist.Count < 45)
            {
                // BG7木贝生成逻辑
                gezi mubeiGezi = null;
                int bengjix = Random.Range(0, 9);
                int bengjiy = Random.Range(0, 5);
                bool isbushi = true;

                GameObject[] gezis = GameObject.FindGameObjectsWithTag("gezi");
                // Redraws cells until one without a mubei turns up.
                while (isbushi)
                {
                    isbushi = true;
                    bengjix = Random.Range(0, 9);
                    bengjiy = Random.Range(0, 5);
                    for (int i = 0; i < gezis.Length; i++)
                    {
                        gezi g = gezis[i].GetComponent<gezi>();
                        if (g.geziX == bengjix && g.geziY == bengjiy && !g.thisHaveMubei)
                        {
                            isbushi = false;
                            mubeiGezi = g;
                        }
                    }
                }

                // 删除位置上的所有植物
                GameObject[] allLivePlants = GameObject.FindGameObjectsWithTag("LivePlant");
                for (int i = 0; i < allLivePlants.Length; i++)
                {
                    if (allLivePlants[i] == null)
                        continue;
                    Planting plantScript = allLivePlants[i].GetComponent<Planting>();
                    if (plantScript.x == mubeiGezi.geziX && plantScript.y == mubeiGezi.geziY)
                    {
                        // 火爆辣椒（ID=124）被摧毁时先触发秒杀
                        if (plantScript.ID == 124)
                        {
                            plantScript.miaoshaquanchang();
                        }
                        Destroy(allLivePlants[i]);
                        
                    }
                }
                
                // 在该位置生成木贝
                mubeiGezi.spawnMubei(Random.Range(0, 3));
                Instantiate(vanishEffect, mubeiGezi.transform.position, Quaternion.identity);
            }
            // The first wave of level 40 or 41 is a fixed set of rows and ids, and isShengcheng
            // skips the weighted spawn for it.
            if (guanqiaxuhao == 40 && wellen == 0)
            {
                isShengcheng = false;
                spawnZombie(30, 2);
                spawnZombie(0, 2);
                spawnZombie(1, 2);
                spawnZombie(0, 1);
                spawnZombie(0, 3);
            }
            if (guanqiaxuhao == 41 && wellen == 0)
            {
                isShengcheng=false;
                spawnZombie(31, 2);
                spawnZombie(0, 1);
                spawnZombie(0, 3);
            }
            // The third wave uses up one saved gift charge, drops a gift and writes the save back.
            if(wellen == 2 && data.tianjianglihe > 0)
            {
                data.tianjianglihe--;
                Instantiate(liheBG, Vector3.zero, Quaternion.identity);
                string jsn1 = JsonUtility.ToJson(data);
                System.IO.File.WriteAllText(savePath, jsn1);
                GameStart.xieHash();
            }
            if (isShengcheng)
            {
                // Draws ids until the budget is exactly spent: a draw heavier than what is left is
                // thrown away, id 20 is kept 1 time in 4 and id 22 2 times in 3. For example,
                // budget 3 with a weight-4 draw redraws, and a weight-2 draw spawns and leaves 1.
                while (needZombieWeight > 0)
                {
                    // 生成随机僵尸
                    int zombieId = chuguaiZombies[Random.Range(0, chuguaiZombies.Length)];
                    if (needZombieWeight - zombies[zombieId].GetComponent<Zombie>().chuguaiquanzhong < 0)
                    {
                        continue;
                     }
                    if (zombieId == 20 && Random.Range(0, 4) != 3)
                    {
                        continue;
                     }
                    if (zombieId == 22 && Random.Range(0, 3) == 1)
                    {
                        continue;
                     }
                    // 不与上一只僵尸同一行
                    int line = GetRandomRow() ; // 0-based
                    while (shangLine == line)
                    {
                        line = Random.Range(0, 5);
                    }
                    shangLine = line;
                    Zombie zombieScript = spawnZombie(zombieId, line);
                    GameObject zhongZombie = zombieScript.gameObject;
                    needZombieWeight -= zombieScript.chuguaiquanzhong;
                    // Ids 20 and 22 are then moved off the spawn edge onto a grid cell.
                    if (zombieId == 20 || zombieId == 22)
                    {
                        int bengjix = Random.Range(0, 9);
                        int bengjiy = Random.Range(0, 5);
                        GameObject[] gezis = GameObject.FindGameObjectsWithTag("gezi");
                        // Tries 45 random positions, x from 0 to 9 and y from 0 to 5, redrawing up
                        // to 10 times to avoid repeats. Positions whose GetGeziPlant result holds
                        // a non-null plant are kept, and one of them is chosen at random; with
                        // none, the earlier random cell stands.
                        if (zombieId == 20)
                        {
                            // 对于罐子怪：优先选择至少有一个植物的碟子，碟子随机
                            System.Collections.Generic.List<Vector2Int> validPotPositions = new System.Collections.Generic.List<Vector2Int>();
                            System.Collections.Generic.HashSet<Vector2Int> testedPositions = new System.Collections.Generic.HashSet<Vector2Int>();

                            // 测试最多 45 次以找到至少一个有植物的碟子
                            for (int attempt = 0; attempt < 45; attempt++)
                            {
                                // 生成随机位置，确保不重复
                                Vector2Int randomPos;
                                int tryCount = 0;
                                do
                                {
                                    randomPos = new Vector2Int(Random.Range(0, 10), Random.Range(0, 6));
                                    tryCount++;
                                } while (testedPositions.Contains(randomPos) && tryCount < 10);

                                testedPositions.Add(randomPos);

                                GameObject[] plantsAtPos = gezi.GetGeziPlant(randomPos.x, randomPos.y);
                                if (plantsAtPos != null)
                                {
                                    foreach (GameObject plant in plantsAtPos)
                                    {
                                        if (plant != null)
                                        {
                                            validPotPositions.Add(randomPos);
                                            break;
                                        }
                                    }
                                }
                            }

                            // 如果找到了有植物的碟子，使用它；否则使用随机位置
                            if (validPotPositions.Count > 0)
                            {
                                Vector2Int selectedPos = validPotPositions[Random.Range(0, validPotPositions.Count)];
                                bengjix = selectedPos.x;
                                bengjiy = selectedPos.y;
                            }
                        }
                        // Only x is redrawn, from 2 to 7; the row stays the earlier random one.
                        if (zombieId == 22)
                        {
                            // 僵王博士：随机 x 坐标 2..7
                            bengjix = Random.Range(2, 8);
                        }
                        // If no cell has the chosen coordinates, the zombie keeps the position
                        // spawnZombie gave it.
                        foreach (GameObject g in gezis)
                        {
                            gezi gezi = g.GetComponent<gezi>();
                            if (gezi.geziX == bengjix && gezi.geziY == bengjiy)
                            {
                                // Places the zombie 0.5 below the cell center and moves its line
                                // and sorting order to that row with the same formula spawnZombie
                                // uses.
                                Vector3 fixVector = gezi.transform.position;
                                fixVector.y -= 0.5f;
                                zhongZombie.transform.position = fixVector;
                                zombieScript.bengjiX = gezi.geziX;
                                zombieScript.line = gezi.geziY;
                                zombieScript.bengjiY = gezi.geziY;
                                zombieScript.SetSortingOrder((2 * zombieScript.bengjiY + 1) * 100 + lineZombieCount[zombieScript.bengjiY]);
                            }
                        }
                    }

                }
            }
            // Advances the wave and draws a new delay.
            wellen++;
            nextWellen = UnityEngine.Random.Range(32f, 45f);
            if (guanqiaxuhao == 200 || guanqiaxuhao == 201)
            {
                // The tier is read from the level's own file: wujin.json for 200, wujin2.json for 201.
                if (wujin.wujincengshu >= 5)
                {
                    nextWellen = UnityEngine.Random.Range(10f, 20f);
                }
            }
        }
         

    }
    /// <summary>
    /// Each volley fires one bullet per row from x 10 to 13 at fixed row heights. The count is 1 to
    /// 3, with a 3 redrawn once, so the chances are 4/9 for 1, 4/9 for 2 and 1/9 for 3.
    /// </summary>
    private void bg3Time()
    {
        liveTimeBg3 += Time.deltaTime;
        if (liveTimeBg3 >= Bg3ChufaTime)
        {
            Bg3ChufaTime = Random.Range(30f, 50f);
            liveTimeBg3 = 0f;
            int cishu = Random.Range(1, 4);
            if (cishu == 3)
            {
                cishu = Random.Range(1, 4);
            }
            for (int c = 0; c < cishu; c++)
            {
                for (int i = 0; i < 5; i++)
                {
                    float dy = 1.92f;
                    switch (i)
                    {
                        case 0: dy = 2.22f; break;
                        case 1: dy = 0.5f; break;
                        case 2: dy = -1.4f; break;
                        case 3: dy = -2.9f; break;
                        case 4: dy = -4.7f; break;
                    }
                    Vector3 pos = new Vector3(
                        Random.Range(10f, 13f),
                        dy,
                        0f
                    );
                    GameObject zidanObj = Instantiate(bg3ZombieZidan, pos, Quaternion.identity);
                    zidan zidanScript = zidanObj.GetComponent<zidan>();
                    zidanScript.Line = i;
                    // A negative speed drawn between -7.1 and -2.2.
                    zidanScript.speed = Random.Range(-2.2f, -7.1f);
                }
            }
        }
    }
    /// <summary>
    /// number2 indexes the card list of guanqiaStart on ziwuti3; the card is marked temporary with
    /// cardState 1, the same as the card rain.
    /// </summary>
    public void SpawnSkyPlantCard(int number2)
    {
        GameObject[] cards = ziwuti3.GetComponent<guanqiaStart>().cards;
        CardClick card = Instantiate(cards[number2], Vector3.zero, Quaternion.identity).GetComponent<CardClick>();
        card.isLinshi = true;
        card.cardState = 1;
    }
    //关卡胜利，WUJIN专用
    private IEnumerator wujinshengli()
    {
        zimu.SetActive(true);
        yield return new WaitForSeconds(5f);
        string wujinjilusuo = System.IO.Path.Combine(Application.persistentDataPath, "wujin.json");
        if (guanqiaxuhao == 201) {
            wujinjilusuo = System.IO.Path.Combine(Application.persistentDataPath, "wujin2.json");
        }
        GameStart.WujinData jsonWujin = JsonUtility.FromJson<GameStart.WujinData>(System.IO.File.ReadAllText(wujinjilusuo));
        // The tier is raised before the thresholds below, so they see the new tier.
        jsonWujin.wujincengshu++;
        GameObject[] allPlant = GameObject.FindGameObjectsWithTag("LivePlant");
        int liveShu = allPlant.Length;
        int[] plantIDs = new int[liveShu];
        float[] liveTimes = new float[liveShu];
        int[] plantX = new int[liveShu];
        int[] plantY = new int[liveShu];
        float[] trX = new float[liveShu];
        float[] trY = new float[liveShu];
        float[] shootTime = new float[liveShu];
        int[] HP = new int[liveShu];
        int[] level = new int[liveShu];
        bool[] normalBools = new bool[liveShu];
        bool[] isShadow = new bool[liveShu];
        for (int i = 0; i < liveShu; i++)
        {
            Planting pl = allPlant[i].GetComponent<Planting>();
            plantIDs[i] = pl.ID;
            liveTimes[i] = pl.liveTime;
            plantX[i] = pl.x;
            plantY[i] = pl.y;
            trX[i] = allPlant[i].transform.position.x;
            trY[i] = allPlant[i].transform.position.y;
            shootTime[i] = pl.shootTime;
            HP[i] = pl.HP;
            level[i] = pl.level;
            normalBools[i] = pl.normalBool;
            isShadow[i] = pl.isShadow;
        }
        jsonWujin.wujinStart = true;
        jsonWujin.PlantID = plantIDs;
        jsonWujin.LiveTime = liveTimes;
        jsonWujin.PlantX = plantX;
        jsonWujin.PlantY = plantY;
        jsonWujin.trX = trX;
        jsonWujin.trY = trY;
        jsonWujin.sun = Sun;
        jsonWujin.shootTime = shootTime;
        jsonWujin.HP = HP;
        jsonWujin.level = level;
        jsonWujin.normalBools = normalBools;
        jsonWujin.isShadow = isShadow;
        int[] zhong = new int[9];
        // Slots 0 to 7 of the next level's zombie id list get random ids from 1 to 25.
        for (int i = 0; i < zhong.Length - 1; i++)
        {
            zhong[i] = UnityEngine.Random.Range(1, 26);
        }
        jsonWujin.chuGuai = zhong;
        // Up to tier 7 the budgets grow by the tier; at tier 3 the first entry becomes 9. Tiers 8
        // to 10 keep the budgets already in the file.
        if (jsonWujin.wujincengshu <= 7)
        {
            int[] numa = { 6, 6, 8, 12, 12, 12, 12, 12, 16, 16, 16, 18, 18, 18, 26, 26, 30 ,30,34,36};
            for (int i = 0; i < numa.Length-1; i++)
            {
                numa[i] = numa[i] + jsonWujin.wujincengshu;
            }
            jsonWujin.chuShu = numa;
        }
        if (jsonWujin.wujincengshu > 10)
        {
            // Above tier 10 each budget is 10 * (tier - 3) with a cap of 399; tier 12 gives 90,
            // and tier 43 would give 400, capped to 399.
            int[] numa = { 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10,10,10,10,10,10 };
            for (int i = 0; i < numa.Length-1; i++)
            {
                numa[i] = numa[i] *( (jsonWujin.wujincengshu - 3));
                if (numa[i] > 399)
                {
                    numa[i] = 399;
                }
            }
            jsonWujin.chuShu = numa;
        }
        // Later thresholds overwrite earlier ones, so tier 35 ends with health 2 and speed 1.2,
        // tier 170 with 3 and 1.5, and tier 301 with 3 and 2.0.
        if (jsonWujin.wujincengshu <= 20)
            {
                jsonWujin.healthChengShu = 1;
                jsonWujin.YisuChengshu = 1f;
            }
            if (jsonWujin.wujincengshu > 20)
            {
                jsonWujin.healthChengShu = 2;
                jsonWujin.YisuChengshu = 1f;
            }
            if (jsonWujin.wujincengshu > 30)
            {
                jsonWujin.healthChengShu = 2;
                jsonWujin.YisuChengshu = 1.2f;
            }
            if (jsonWujin.wujincengshu > 50)
            {
                jsonWujin.healthChengShu = 2;
                jsonWujin.YisuChengshu = 1.3f;
            }
            if (jsonWujin.wujincengshu > 80)
            {
                jsonWujin.healthChengShu = 2;
                jsonWujin.YisuChengshu = 1.4f;
            }
            if (jsonWujin.wujincengshu > 100)
            {
                jsonWujin.healthChengShu = 2;
                jsonWujin.YisuChengshu = 1.5f;
        }
        if (jsonWujin.wujincengshu > 130)
        {
            jsonWujin.healthChengShu = 2;
            jsonWujin.YisuChengshu = 1.5f;
        }
        if (jsonWujin.wujincengshu > 160)
        {
            jsonWujin.healthChengShu = 3;
            jsonWujin.YisuChengshu = 1.5f;
        }
        if (jsonWujin.wujincengshu > 260)
        {
            jsonWujin.healthChengShu = 3;
            jsonWujin.YisuChengshu = 1.7f;
        }
        if (jsonWujin.wujincengshu > 300)
        {
            jsonWujin.healthChengShu = 3;
            jsonWujin.YisuChengshu = 2.0f;
        }
            string jsn2 = JsonUtility.ToJson(jsonWujin);
        // Written back to the same file it was read from.
        if (guanqiaxuhao == 200) {
            wujinjilusuo = System.IO.Path.Combine(Application.persistentDataPath, "wujin.json");
            System.IO.File.WriteAllText(wujinjilusuo, jsn2);
        }
        if (guanqiaxuhao == 201)
        {
            wujinjilusuo = System.IO.Path.Combine(Application.persistentDataPath, "wujin2.json");
            System.IO.File.WriteAllText(wujinjilusuo, jsn2);
        }
        // Clears the statics that a normal level sets, and gives level 201 the pool background, BG
        // 2, for the reload.
        Time.timeScale = 1;
        gameState = 0;
        nowGezi = 0;
        teshuState = 0;
        BG = 0;
        if (guanqiaxuhao == 201)
        {
            BG = 2;
        }
        // Copied into the statics because Start and Update read the zombie ids and wave budgets
        // from them after the reload.
        int[] yu = jsonWujin.chuGuai;
        chuguaiZombies = new int[yu.Length];
        System.Array.Copy(yu, chuguaiZombies, yu.Length);
        int[] yu2 = jsonWujin.chuShu;
        zombieChuguai = new int[yu2.Length];
        System.Array.Copy(yu2, zombieChuguai, yu2.Length);
        // Reloading the active scene runs Start again, which restores the plants from the file
        // just written.
        UnityEngine.SceneManagement.SceneManager.LoadScene(UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex);
        yield return new WaitForSeconds(2.9f);
    }
    
    /// <summary>
    /// Spawn counter per row used as the low part of the sorting order; ResetZombieLine sets it
    /// back to 0 after it passes 89, so each row stays in its own band of hundreds.
    /// </summary>
    public int[] lineZombieCount = new int[5];
    /// <summary>
    /// 僵尸上限重置
    /// </summary>
    private void ResetZombieLine()
    { for(int i = 0; i < 5; i++)
        {
            if (lineZombieCount[i] > 89)
            {
                lineZombieCount[i] = 0;
            }
        }
    }
    /// <summary>
    /// 在特定的一行生成一个僵尸
    /// </summary>
    public Zombie spawnZombie(int id,int line)
    {
        GameObject zhong = Instantiate(zombies[id], new Vector3(), Quaternion.identity);
        Zombie zma = zhong.GetComponent<Zombie>();
        lineZombieCount[line]++;
        zma.SetLine(line);
        zma.SetSortingOrder((2 * line + 1) * 100 + lineZombieCount[line]);
        float posY = Zombie.lineGetY(line);
        if (zma.Id == 16)
        {
            posY -= 0.266f;
        }
        zhong.transform.position =
            new UnityEngine.Vector3(UnityEngine.Random.Range(9.8f, 11f), posY, 0f);
        return zma;
    }

    //开关幕的函数
    IEnumerator Kaiju()
    {
        string readPath = System.IO.Path.Combine(Application.persistentDataPath, "save.json");
        string jsonContent = System.IO.File.ReadAllText(readPath);
        GameStart.GameData data = JsonUtility.FromJson<GameStart.GameData>(jsonContent);
        // Waits 1.2 seconds, pans the camera to x 6.6 over 2.7 seconds, and waits out the pan
        // before enabling firing.
        yield return new WaitForSeconds(1.2f);
        transform.DOLocalMoveX(6.6f, 2.7f).SetEase(Ease.InOutCubic);
        yield return new WaitForSeconds(2.7f);

        canGun = true;
        // These levels get a large Sun from this point, overwriting the value Start set.
        if (jianbukecui)
        {
            if (guanqiaxuhao == 34 || guanqiaxuhao == 39)
            {
                Sun = 5000;
            }
            if(guanqiaxuhao == 524)
            {
                Sun = 4000;
            }
        }
        // Levels 40 to 43 begin with fixed plants once the pan ends; level 43 plants two ids into
        // cell (4, 1).
        if (guanqiaxuhao == 40)
        {
            gezi.plantPlant(3, 2, 50);
        }
        if (guanqiaxuhao == 41)
        {
            gezi.plantPlant(3, 2, 120);
        }
        if (guanqiaxuhao == 42)
        {
            gezi.plantPlant(3, 2, 37);
            gezi.plantPlant(6, 3, 11);
            gezi.plantPlant(7, 0, 78);
            gezi.plantPlant(6, 1, 78);
            gezi.plantPlant(5, 2, 78);
            gezi.plantPlant(5, 3, 78);
            gezi.plantPlant(5, 4, 78);
        }
        if(guanqiaxuhao == 43)
        {
            gezi.plantPlant(4, 1, 90);
            gezi.plantPlant(4, 1, 125);
        }

        // With a special state, preset cards go straight into the numbered slot objects, and the
        // player's own choice is skipped.
        if (teshuState != 0)
        {

            if (teshuState == 1)
            {
                Sun = 1500;
                if (guanqiaxuhao == 103)
                {
                    Sun += 1500;
                }
                // Eight copies of card 25 for slots 0 to 7.
                for (int i = 0; i < 8; i++)
                {
                    GameObject[] cards = GameObject.Find("CanvasCard").GetComponent<guanqiaStart>().cards;
                    GameObject cardParent = GameObject.Find("选卡格 (" + i + ")");
                    GameObject card = Instantiate(cards[25], transform.position, transform.rotation);
                    card.transform.SetParent(cardParent.transform, true);
                    // Zero duration, so the card snaps to the center of its slot.
                    card.transform.DOLocalMove(Vector3.zero, 0f).SetEase(Ease.OutQuad).OnComplete(() => { DOTween.Kill(transform); });
                    card.transform.localScale = new Vector3(1.029246f, 0.7490278f, 0.008400473f);
                    card.GetComponent<CardClick>().cardState = 1;
                    card.GetComponent<Cardproperties>().xifenID = i;
                }

            }
            if (teshuState == 2)
            {
                Sun = 100;
                int[] cardids = { 1, 1, 2, 2, 2, 30, 30, 23 };
                for (int i = 0; i < 8; i++)
                {
                    GameObject[] cards = GameObject.Find("CanvasCard").GetComponent<guanqiaStart>().cards;
                    GameObject cardParent = GameObject.Find("选卡格 (" + i + ")");
                    GameObject card = Instantiate(cards[cardids[i]], transform.position, transform.rotation);
                    card.transform.SetParent(cardParent.transform, true);
                    card.transform.DOLocalMove(Vector3.zero, 0f).SetEase(Ease.OutQuad).OnComplete(() => { DOTween.Kill(transform); });
                    card.transform.localScale = new Vector3(1.029246f, 0.7490278f, 0.008400473f);
                    card.GetComponent<CardClick>().cardState = 1;
                    card.GetComponent<Cardproperties>().xifenID = i;
                }

            }
            if (teshuState == 3)
            {
                Sun = 100;
                int[] cardids = { 23 };
                for (int i = 0; i < 1; i++)
                {
                    GameObject[] cards = GameObject.Find("CanvasCard").GetComponent<guanqiaStart>().cards;
                    GameObject cardParent = GameObject.Find("选卡格 (" + i + ")");
                    GameObject card = Instantiate(cards[cardids[i]], transform.position, transform.rotation);
                    card.transform.SetParent(cardParent.transform, true);
                    card.transform.DOLocalMove(Vector3.zero, 0f).SetEase(Ease.OutQuad).OnComplete(() => { DOTween.Kill(transform); });
                    card.transform.localScale = new Vector3(1.029246f, 0.7490278f, 0.008400473f);
                    card.GetComponent<CardClick>().cardState = 1;
                    card.GetComponent<Cardproperties>().xifenID = i;
                }

            }
            if (teshuState == 4)
            {
                // Levels 9 and 509 place a fixed shooter at (0, 2) with 999999 HP and a short
                // first shot delay.
                if (guanqiaxuhao == 9)
                {
                    GameObject jpwdin = gezi.plantPlant(0, 2, 38);
                    jpwdin.GetComponent<Planting>().shootTime = 1f;
                    jpwdin.GetComponent<Planting>().liveTime = 0.98f;
                    jpwdin.GetComponent<Planting>().HP = 999999;
                    jpwdin.GetComponent<Planting>().maxHP = 999999;
                }
                if (guanqiaxuhao == 509)
                {
                    GameObject jpwdin = gezi.plantPlant(0, 2, 50);
                    jpwdin.GetComponent<Planting>().shootTime = 1.2f;
                    jpwdin.GetComponent<Planting>().liveTime = 0.98f;
                    jpwdin.GetComponent<Planting>().HP = 999999;
                    jpwdin.GetComponent<Planting>().maxHP = 999999;
                }
                Sun = 0;
                int[] cardids = { 23 };
                for (int i = 0; i < 0; i++)
                {
                    GameObject[] cards = GameObject.Find("CanvasCard").GetComponent<guanqiaStart>().cards;
                    GameObject cardParent = GameObject.Find("选卡格 (" + i + ")");
                    GameObject card = Instantiate(cards[cardids[i]], transform.position, transform.rotation);
                    card.transform.SetParent(cardParent.transform, true);
                    card.transform.DOLocalMove(Vector3.zero, 0f).SetEase(Ease.OutQuad).OnComplete(() => { DOTween.Kill(transform); });
                    card.transform.localScale = new Vector3(1.029246f, 0.7490278f, 0.008400473f);
                    card.GetComponent<CardClick>().cardState = 1;
                    card.GetComponent<Cardproperties>().xifenID = i;
                }

            }
            //今日诸事大凶
            if (teshuState == 5)
            {
                Sun = 150;
                int[] cardids = { 1, 19, 11, 14, 23, 6, 6, 6 };
                for (int i = 0; i < 8; i++)
                {
                    GameObject[] cards = GameObject.Find("CanvasCard").GetComponent<guanqiaStart>().cards;
                    GameObject cardParent = GameObject.Find("选卡格 (" + i + ")");
                    GameObject card = Instantiate(cards[cardids[i]], transform.position, transform.rotation);
                    card.transform.SetParent(cardParent.transform, true);
                    card.transform.DOLocalMove(Vector3.zero, 0f).SetEase(Ease.OutQuad).OnComplete(() => { DOTween.Kill(transform); });
                    card.transform.localScale = new Vector3(1.029246f, 0.7490278f, 0.008400473f);
                    card.GetComponent<CardClick>().cardState = 1;
                    card.GetComponent<Cardproperties>().xifenID = i;
                }
            }
            //大饱眼福
            if (teshuState == 9)
            {
                Sun = 350;
                int[] cardids = { 1, 19, 11, 14, 58, 6, 6, 6 };
                for (int i = 0; i < 8; i++)
                {
                    GameObject[] cards = GameObject.Find("CanvasCard").GetComponent<guanqiaStart>().cards;
                    GameObject cardParent = GameObject.Find("选卡格 (" + i + ")");
                    GameObject card = Instantiate(cards[cardids[i]], transform.position, transform.rotation);
                    card.transform.SetParent(cardParent.transform, true);
                    card.transform.DOLocalMove(Vector3.zero, 0f).SetEase(Ease.OutQuad).OnComplete(() => { DOTween.Kill(transform); });
                    card.transform.localScale = new Vector3(1.029246f, 0.7490278f, 0.008400473f);
                    card.GetComponent<CardClick>().cardState = 1;
                    card.GetComponent<Cardproperties>().xifenID = i;
                }
            }
            if (teshuState == 6)
            {
                Sun = 30000;
                // Ten slots, so slot objects numbered 0 to 9 must exist by name.
                int[] cardids = { 56, 56, 56, 56, 56, 56, 56, 41, 41, 41 };
                for (int i = 0; i < 10; i++)
                {
                    GameObject[] cards = GameObject.Find("CanvasCard").GetComponent<guanqiaStart>().cards;
                    GameObject cardParent = GameObject.Find("选卡格 (" + i + ")");
                    GameObject card = Instantiate(cards[cardids[i]], transform.position, transform.rotation);
                    card.transform.SetParent(cardParent.transform, true);
                    card.transform.DOLocalMove(Vector3.zero, 0f).SetEase(Ease.OutQuad).OnComplete(() => { DOTween.Kill(transform); });
                    card.transform.localScale = new Vector3(1.029246f, 0.7490278f, 0.008400473f);
                    card.GetComponent<CardClick>().cardState = 1;
                    card.GetComponent<Cardproperties>().xifenID = i;
                }
            }
            if (teshuState == 10)
            {
                Sun = 5000;
                int[] cardids = { 25, 25, 25, 25, 25, 25, 25, 25, 25, 25 };
                for (int i = 0; i < 10; i++)
                {
                    GameObject[] cards = GameObject.Find("CanvasCard").GetComponent<guanqiaStart>().cards;
                    GameObject cardParent = GameObject.Find("选卡格 (" + i + ")");
                    GameObject card = Instantiate(cards[cardids[i]], transform.position, transform.rotation);
                    card.transform.SetParent(cardParent.transform, true);
                    card.transform.DOLocalMove(Vector3.zero, 0f).SetEase(Ease.OutQuad).OnComplete(() => { DOTween.Kill(transform); });
                    card.transform.localScale = new Vector3(1.029246f, 0.7490278f, 0.008400473f);
                    card.GetComponent<CardClick>().cardState = 1;
                    card.GetComponent<Cardproperties>().xifenID = i;
                }
            }
            //恐怖雾影
            if (teshuState == 7)
            {
                Sun = 100;
                int[] cardids = { 54, 11, 76, 69, 62, 63, 5, 5, 5, 58 };
                for (int i = 0; i < 10; i++)
                {
                    GameObject[] cards = GameObject.Find("CanvasCard").GetComponent<guanqiaStart>().cards;
                    GameObject cardParent = GameObject.Find("选卡格 (" + i + ")");
                    GameObject card = Instantiate(cards[cardids[i]], transform.position, transform.rotation);
                    card.transform.SetParent(cardParent.transform, true);
                    card.transform.DOLocalMove(Vector3.zero, 0f).SetEase(Ease.OutQuad).OnComplete(() => { DOTween.Kill(transform); });
                    card.transform.localScale = new Vector3(1.029246f, 0.7490278f, 0.008400473f);
                    card.GetComponent<CardClick>().cardState = 1;
                    card.GetComponent<Cardproperties>().xifenID = i;
                }
            }
            // No cards here: the level starts with id 69 down column 0, id 57 in rows 1 to 3 of
            // column 1, and no Sun.
            if (teshuState == 8)
            {
                gezi.plantPlant(0, 0, 69);
                gezi.plantPlant(0, 1, 69);
                gezi.plantPlant(0, 2, 69);
                gezi.plantPlant(0, 3, 69);
                gezi.plantPlant(0, 4, 69);
                gezi.plantPlant(1, 1, 57);
                gezi.plantPlant(1, 2, 57);
                gezi.plantPlant(1, 3, 57);
                Sun = 0;
            }
            //天降正义
            if (teshuState == 11)
            {
                Sun = 100;
                int[] cardids = { 25, 25, 17 };
                for (int i = 0; i < 3; i++)
                {
                    GameObject[] cards = GameObject.Find("CanvasCard").GetComponent<guanqiaStart>().cards;
                    GameObject cardParent = GameObject.Find("选卡格 (" + i + ")");
                    GameObject card = Instantiate(cards[cardids[i]], transform.position, transform.rotation);
                    card.transform.SetParent(cardParent.transform, true);
                    card.transform.DOLocalMove(Vector3.zero, 0f).SetEase(Ease.OutQuad).OnComplete(() => { DOTween.Kill(transform); });
                    card.transform.localScale = new Vector3(1.029246f, 0.7490278f, 0.008400473f);
                    card.GetComponent<CardClick>().cardState = 1;
                    // In this state the slot ids start at 1 instead of 0.
                    card.GetComponent<Cardproperties>().xifenID = i + 1;
                }

            }
            // Special states skip the chooser and go to state 1; states 4 and 8 also leave the
            // card tray where it is.
            gameState = 1;
            if (teshuState != 4 && teshuState != 8)
            {
                kacao.transform.DOLocalMove(new Vector3(-3.07f, 4.039755f, 9.828633f), 0.8f).OnComplete(() => { DOTween.Kill(kacao.transform); });
            }
            yield return new WaitForSeconds(1f);
            // After 1 second this calls Like on the chooser button, and then the coroutine ends so
            // the layout moves below do not run.
            GameObject.Find("SeedChooser_Button").GetComponent<seedChooseBottom>().Like();
            yield break;
        }
        // Slides the tray, chooser and button to the tablet or standard layout over 0.39 seconds.
        if (data.pingban)
        {
            kacao.transform.DOLocalMove(new Vector3(-1.7f,4.59f, 9.828633f), 0.39f).OnComplete(() => { DOTween.Kill(kacao.transform); });
            xuanka.transform.DOLocalMove(new Vector3(-3.25f,0.65f,  9.828633f), 0.39f).OnComplete(() => { DOTween.Kill(xuanka.transform); });
            xuankaanniu.transform.DOLocalMove(new Vector3(-3.3f, -2.68f, 9.828633f), 0.39f).OnComplete(() => { DOTween.Kill(xuankaanniu.transform); });
        }
        if (!data.pingban)
        {
            kacao.transform.DOLocalMove(new Vector3(-3.07f, 4.039755f, 9.828633f), 0.39f).OnComplete(() => { DOTween.Kill(kacao.transform); });
            xuanka.transform.DOLocalMove(new Vector3(-4.90849f, -0.93f, 9.828633f), 0.39f).OnComplete(() => { DOTween.Kill(xuanka.transform); });
            xuankaanniu.transform.DOLocalMove(new Vector3(0.5732008f, -4.22621f, 9.828633f), 0.39f).OnComplete(() => { DOTween.Kill(xuankaanniu.transform); });
        }
    }
    /// <summary>
    /// 让最后的字一波出现
    /// </summary>
    IEnumerator zuihouyibo()
    {
        GameObject wave = GameObject.Find("FinalWave");
        SpriteRenderer textRenderer = wave.GetComponent<SpriteRenderer>();
        textRenderer.DOFade(1.0f, 0.333f).SetEase(Ease.OutSine).OnComplete(() => { DOTween.Kill(textRenderer); });
        yield return new WaitForSeconds(2.9f); // 等待2.9秒
        textRenderer.DOFade(0.0f, 0.333f).SetEase(Ease.OutSine).OnComplete(() => { DOTween.Kill(textRenderer); });
    }
}
