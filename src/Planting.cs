/*
 * Drives every placed plant on the board, choosing its behaviour by the integer ID. Start doubles
 * HP on difficulty 1 outside three level numbers, sets per-ID sprites and a health bar, caches the
 * First component from the main camera, and seeds liveTime so some plants act early or late.
 * Update checks a chain of state flags and tags, counts down frame counters, advances timers and
 * tint effects, and then dispatches on ID to a per-plant method; most of those methods use
 * liveTime compared with shootTime as a cooldown. OnCollisionStay handles contact effects with
 * zombies for a few IDs and depends on main having been set in Start.
 */
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using System;
using DG.Tweening;
using PrimeTween;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public partial class Planting : MonoBehaviour
{
    [Header("基本属性")]
    public int ID;//编号

    /// <summary>
    /// Cooldown threshold that behaviour methods compare against liveTime. ID 81 grows it by
    /// deltaTime every frame, and in Start ID 101 picks its hand and arm sprites by whether it is
    /// at most 3.
    /// </summary>
    public float shootTime;//可设置的计时器

    /// <summary>
    /// Start doubles this value together with maxHP on difficulty 1. Update destroys the plant once
    /// it is at or below zero, except for the one-time ID 106 revival.
    /// </summary>
    public int HP;//血量
    public int maxHP;//最大血量
    /// <summary>
    /// Update sets this to true when ID 106 revives at zero HP.
    /// </summary>
    public bool diai;//防止分身或变身化后的被影响的变量
    public bool nanguake;//防止被南瓜覆盖
    public bool isFly;//飞行状态
    public bool isFire;//着火状态
    public int plantState;//状态，1代表中毒，2代表增幅状态，3代表门外尸
    /// <summary>
    /// When true, Update skips the blue tint and the half-speed timers that iceTime would otherwise
    /// apply.
    /// </summary>
    public bool dontICE;//不会被影响速度
    public bool dontBoom;//不会被影响速度
    public int huapenState;//判断花盆状态
    public int animId;//播放模式动画
    public Animator thisAm;//自身动画组件


    /// <summary>
    /// Read by a flying plant's neighbour scan in Update: when a plant sharing the cell has this
    /// set, the flying plant refreshes its own haveTallNut.
    /// </summary>
    public bool isTallNut;//高坚果状态
    /// <summary>
    /// Frame counter, not a timer. It is set to 5 by the flying-plant scan and decremented once per
    /// Update, so it stays positive for about five frames after the last refresh, whatever the
    /// frame rate.
    /// </summary>
    public int haveTallNut;//受到高坚果影响的状态
    /// <summary>
    /// Same five-frame counter as haveTallNut, refreshed when a plant in the same cell has ID 78 or
    /// 50.
    /// </summary>
    public int haveKuanggongNut;//受到狂攻坚果影响的状态

    /// <summary>
    /// Forces the health bar in Start for IDs outside the fixed list, as long as First.hpShow is on
    /// and the plant is tagged LivePlant.
    /// </summary>
    public bool haveHealthBar;

    /// <summary>
    /// When true, Update activates ziwuti2 if it is inactive.
    /// </summary>
    public bool yeziBaohusan;

    public bool zidanwushi;//子弹五识

    [Header("子弹")]
    public GameObject zidan;//子弹
    public GameObject zidan2;//子弹2
    public GameObject zidan3;//子弹3
    public GameObject[] zidanji;//子弹集

    [Header("局内属性")]
    public int x;
    public int y;//位置属性
    /// <summary>
    /// Main cooldown clock. Update adds deltaTime to it, ice takes half of that back, and behaviour
    /// methods reset it to 0 when they act. Start seeds it per ID, so the first action comes after
    /// shootTime minus the seed rather than after the full shootTime.
    /// </summary>
    public float liveTime;//存活时间计时器
    /// <summary>
    /// Second clock that advances alongside liveTime. emotall uses it as a 1.5 second drain tick,
    /// and a shadow ID 114 pins it to a huge value each frame.
    /// </summary>
    private float _liveTime2;//其他计时器
    private float _liveTime3;//其他计时器
    /// <summary>
    /// Start resets this to 0. The ID 3 and 65 contact blast only fires while it equals 2.
    /// </summary>
    public int zhuangTai;//播种状态
    public bool potHavePlant;//花盆状态
    public bool plantHavePot;//花盆状态
    /// <summary>
    /// While true, Update returns before doing anything at all.
    /// </summary>
    public bool bengjiNa;
    /// <summary>
    /// While true, the plant follows the mouse in Update and OnCollisionStay ignores every contact.
    /// </summary>
    public bool shoutaonaqi;//手套拿起状态
    public bool isShadow;//影子状态




    /// <summary>
    /// Frame counter decremented once per Update while positive.
    /// </summary>
    public int havePumTime;//判断海蘑菇状态
    /// <summary>
    /// Set to 5 by a flying plant in the same cell, then decremented once per frame, so it lapses
    /// about five frames after that plant stops refreshing it.
    /// </summary>
    public int haveFlyTime;//判断飞行状态


    [Header("音频属性")]
    public AudioClip audioClip1;//音频
    public AudioClip audioClip2;//音频
    public AudioClip audioClip3;//音频
    public AudioSource audioS;//音频源


    [Header("通用属性")]
    public bool normalBool;//常规判断
    bool _normalBool;//常规判断
    public int cishu;//次数判断
    int _cishu;//次数判断
    int _jishu;//次数
    public bool noSharkAndAudio;//不发出音效与震动
    /// <summary>
    /// With ID 10, true adds a Cherry(99999) call in front of the usual Cherry(1800) in the same
    /// frame.
    /// </summary>
    public bool lihePlant;//核心植物触发双倍杀伤

    [Header("预设相关")]
    public ParticleSystem vanishEffect;
    public ParticleSystem vanishEffect2;
    public ParticleSystem vanishEffect3;



    [Header("坚果相关")]
    public Sprite benImage1;//常规图片
    public Sprite breakImage1;//常规图片
    public Sprite breakImage2;//常规图片
    public Sprite breakImage3;//常规图片
    public Sprite breakImage4;//常规图片
    public Sprite breakImage5;//常规图片
    public Sprite breakImage6;//常规图片
    public Sprite[] breakImages;//图片数组


    [Header("自身子物体")]
    public GameObject ziwuti;
    public GameObject ziwuti2;
    public GameObject ziwuti3;
    public GameObject ziwuti4;
    public GameObject ziwuti5;
    public GameObject ziwuti6;
    public GameObject ziwuti7;


    [Header("自身组件")]
    public SpriteRenderer spr1;
    public SpriteRenderer spr2;
    public SpriteRenderer spr3;
    public ParticleSystem prs1;
    public SpriteRenderer[] prss1;
    public SpriteRenderer[] prss2;




    [Header("BUFF相关")]
    public float iceTime;//冰冻时间计时
    /// <summary>
    /// Seconds of invincibility left, counted down in Update with a gold tint. While positive,
    /// emotall heals instead of draining HP.
    /// </summary>
    public float wudiTime;//无敌时间
    /// <summary>
    /// Seconds of yellow tint left, counted down in Update.
    /// </summary>
    public float boomTime;//爆炸时间

    [Header("特殊植物")]
    public int shortNutNumber;
    public int xifenID;//稀粉植物ID记录
    public bool isDanxiaoGuBian;//单枭骨鞭

    [Header("旋转珊瑚")]
    public bool shanHu;



    /// <summary>
    /// Looked up by name in Start only when the ID is 131.
    /// </summary>
    GameObject kacao;//卡槽

    /// <summary>
    /// Set to true while ID 99 is touching a zombie in its own lane.
    /// </summary>
    bool _daliju;//巨大卷心菜的单向撞击



    float _hpp;//测试用生命。。。






    /// <summary>
    /// Start resets this to 0.
    /// </summary>
    float _trueHpp;//实际血量的生命。。。别名墓碑植物
    int _tietuNumber;//墓碑植物。。。
    int _shangHp;//墓碑植物。。。

    bool _isStart;//墓碑植物。。。
    /// <summary>
    /// When true, the ID 34 case skips normalShoot after danxiaogu.
    /// </summary>
    bool _isDanxiao;
    /// <summary>
    /// Selects the ziwuti3 sprite for ID 120 in Start: level 1 uses breakImage2 and level 2 uses
    /// breakImage3.
    /// </summary>
    public int level;



    [Header("彩虹星等")]
    public GameObject prefab;

    /// <summary>
    /// Start assigns kami and main before the endless-mode early return, so collision handlers and
    /// spawn methods can rely on main on every path.
    /// </summary>
    GameObject kami;
    First main;


    // 播放
    public static void PlayPlantAudio(string audioName)
    {
        //创建对象
        GameObject ausioPlayer = GameObject.Instantiate(GameObject.Find("ausioPlayer"), Vector3.zero, Quaternion.identity);
        // Each clone gets the PlantAudio tag.
        ausioPlayer.tag = "PlantAudio";
        AudioClip audioclip = Resources.Load<AudioClip>(audioName);
        //播放
        AudioSource ausioS = ausioPlayer.GetComponent<AudioSource>();
        ausioS.clip = audioclip;
        ausioS.Play();
        //延时销毁
        UnityEngine.Object.Destroy(ausioPlayer, 10f);
    }

    public static Planting[] FindAllLivePlants()
    {
        // Objects tagged LivePlant that lack a Planting component are filtered out. The result is
        // an empty array when no such objects exist.
        return GameObject.FindGameObjectsWithTag("LivePlant").Select(obj => obj.GetComponent<Planting>()).Where(planting => planting != null).ToArray();
    }




    /// <summary>
    /// Unity calls this every physics step while a contact lasts, so each effect below either
    /// consumes the plant, latches a flag or is gated by a cooldown so that it does not repeat
    /// every step. The ID blocks are separate ifs, and only the ID 70 and 122/152 blocks return
    /// early.
    /// </summary>
    private void OnCollisionStay(Collision collision)
    {
        //1 脱出方法
        if (shoutaonaqi == true)
        {
            // A plant being carried by the glove never reacts to contacts.
            return;
        }
        //2 各植物的方法
        if (ID == 3 || ID == 65)
        {
            if (collision.gameObject.CompareTag("Zombie") || collision.gameObject.CompareTag("kuanggong"))
            {
                // The mine only detonates in state 2; any other zhuangTai ignores the touch.
                if (zhuangTai == 2)
                {
                    // Objects tagged kuanggong set the mine off only when their Zombie Id is 14 or
                    // 15.
                    if (collision.gameObject.CompareTag("kuanggong"))
                    {
                        Zombie zb = collision.gameObject.GetComponent<Zombie>();
                        if (zb.Id != 14 && zb.Id != 15)
                        {
                            return;
                        }
                    }
                    main.StartShake(0.6f, 0.15f, 13);
                    GameObject vanish = Resources.Load<GameObject>("效果/PotatoMine_mashed");
                    Vector3 vsspos = transform.position;
                    //退后0.5
                    vsspos.y -= 0.5f;
                    GameObject vanish2 = GameObject.Instantiate(vanish, vsspos, Quaternion.identity);
                    GameObject.Destroy(vanish2, 2.666f);
                    // Destroy is deferred to the end of the frame, so after this branch the lane
                    // blast below still runs in the same call.
                    if (collision.gameObject.CompareTag("kuanggong"))
                    {
                        GameObject.Destroy(collision.gameObject);
                        gameObject.GetComponent<AudioSource>().Play();
                        GameObject.Destroy(gameObject);
                    }
                    // Blast area: zombies on the same line whose x lies strictly within 1.5 units
                    // of the mine, so one exactly 1.5 away is untouched.
                    GameObject[] penggo = GameObject.FindGameObjectsWithTag("Zombie");
                    for (int i = 0; i < penggo.Length; i++)
                    {
                        Zombie zombie2 = penggo[i].GetComponent<Zombie>();
                        if (zombie2.line == y && penggo[i].transform.position.x < gameObject.transform.position.x + 1.5f && penggo[i].transform.position.x > gameObject.transform.position.x - 1.5f)
                        {
                            // Combined HP plus oneDefHp decides the outcome. For example, 1500 +
                            // 300 = 1800 is destroyed outright, while 1500 + 400 = 1900 instead
                            // receives TakeDamage(1800, 1, true).
                            if (zombie2.ZombieHp + zombie2.oneDefHp <= 1800)
                            {
                                GameObject.Destroy(penggo[i]);
                            }
                            if (zombie2.ZombieHp + zombie2.oneDefHp > 1800)
                            {
                                zombie2.TakeDamage(1800, 1, true);
                            }
                        }



                    }
                    gameObject.GetComponent<AudioSource>().Play();
                    GameObject.Destroy(gameObject);

                }
            }
        }
        if (ID == 53)
        {
            if (collision.gameObject.CompareTag("Zombie"))//粘屎
            {
                Zombie zombie2 = collision.gameObject.GetComponent<Zombie>();
                // Because liveTime is shared, one 40 damage hit lands per shootTime period no
                // matter how many zombies touch the plant; with shootTime 1 that is about 40
                // damage per second.
                if (liveTime > shootTime && zombie2.line == y)
                {
                    liveTime = 0f;
                    zombie2.TakeDamage(40, 1, true);
                }
            }
        }
        if (ID == 84)
        {
            if (collision.gameObject.CompareTag("Zombie"))//小震
            {
                Zombie zombie2 = collision.gameObject.GetComponent<Zombie>();

                // Zombie Ids 20 and 22 and zombies in other lanes are not pushed.
                if (zombie2.Id != 20 && zombie2.Id != 22 && zombie2.line == y)
                {
                    // The zombie is pushed back 0.003 units on every physics callback, so the push
                    // speed follows the physics step rate rather than time.
                    collision.gameObject.transform.position = new Vector3(collision.gameObject.transform.position.x - 0.003f, collision.gameObject.transform.position.y, collision.gameObject.transform.position.z);

                }
            }
        }
        if (ID == 99)
        {
            if (collision.gameObject.CompareTag("Zombie"))//巨大卷心菜
            {
                Zombie zombie2 = collision.gameObject.GetComponent<Zombie>();
                if (zombie2.line == y)
                {
                    _daliju = true;
                }

            }
        }
        if (ID == 70)
        {
            // Only a plant tagged LivePlant reacts, so preview or card copies sharing this ID do
            // nothing on contact.
            if (!CompareTag("LivePlant"))
            {
                return;
            }
            if (collision.gameObject.CompareTag("Zombie"))//冰蘑菇
            {
                Zombie zombie2 = collision.gameObject.GetComponent<Zombie>();
                // Applies only to a zombie in the same line whose zhuangtai is not 1 and whose
                // iceMaxTime is at most 15. The plant raises iceMaxTime to 15 and is consumed.
                if (zombie2.iceMaxTime <= 15f && zombie2.line == y && zombie2.zhuangtai != 1)
                {
                    zombie2.iceMaxTime = 15f;
                    GameObject vanish3 = Instantiate(vanishEffect.gameObject, transform.position, Quaternion.identity);
                    Destroy(vanish3, 1f);
                    GameObject vanish4 = Instantiate(vanishEffect2.gameObject, transform.position, Quaternion.identity);
                    Destroy(vanish4, 1f);
                    Destroy(gameObject);

                }
            }
        }
        if (ID == 122 || ID == 152)
        {
            if (!CompareTag("LivePlant"))
            {
                return;
            }
            // The normalBool latch stops a second zombie from being affected in the same frame,
            // because Destroy does not take effect until the frame ends.
            if (collision.gameObject.CompareTag("Zombie") && !normalBool)//磁力菇
            {
                Zombie zombie2 = collision.gameObject.GetComponent<Zombie>();
                // Skipped targets: Id 3 unless _zombieChufa is set, Ids 4 and 5 unless zhuangtai
                // is 0, and any zombie flagged notmeihuo. A skipped contact leaves normalBool
                // false, so a later contact can still succeed.
                if (zombie2.Id == 3 && !zombie2._zombieChufa)
                {
                    return;
                }
                if ((zombie2.Id == 4 || zombie2.Id == 5) && zombie2.zhuangtai != 0)
                {
                    return;
                }
                if (zombie2.notmeihuo)
                {
                    return;
                }
                normalBool = true;

                //魅惑僵尸
                if (ID == 122 || UnityEngine.Random.Range(0, 3) == 0)
                {
                    GameObject vanish3 = Instantiate(vanishEffect.gameObject, transform.position, Quaternion.identity);
                    PlayPlantAudio("音频/mindcontrolled");
                    collision.gameObject.GetComponent<Zombie>().meihuo();
                    Destroy(gameObject);
                }
                //变为僵王
                else
                {
                    GameObject vanish3 = Instantiate(vanishEffect.gameObject, transform.position, Quaternion.identity);
                    PlayPlantAudio("音频/mindcontrolled");
                    main.spawnZombie(23, y).transform.position = zombie2.transform.position;
                    Destroy(collision.gameObject);
                    Destroy(gameObject);
                }

            }
        }

    }





    //树树们。。
    Sprite GetTreeRandomSprite()
    {
        // The integer Range excludes 3, so each of the three sprites has a one-in-three chance.
        int rand = UnityEngine.Random.Range(0, 3);
        if (rand == 0)
        {
            return breakImage1;
        }
        if (rand == 1)
        {
            return breakImage2;
        }
        return benImage1;
    }


    // Start is called once before the first execution of Update after the MonoBehaviour is created
    void Start()
    {
        //HP加强，在Start方法中添加此部分
        if (First.Difficulty == 1 && First.guanqiaxuhao != 300 && First.guanqiaxuhao != 201 && First.guanqiaxuhao != 200)
        {
            maxHP = maxHP + maxHP;
            HP = HP + HP;

        }

        if (ID == 131)
        {
            kacao = GameObject.Find("CanvasCard");
        }

        //圣诞树圣诞星随机值
        DateTime now_date = DateTime.Now;
        // Uses the local clock: from the 24th to the 26th of December, ID 32 shows the top star
        // and gives each of its six ornaments a random sprite.
        bool isChristmas = now_date.Day >= 24 && now_date.Day <= 26;//圣诞树开启日期
        if (ID == 32 && now_date.Month == 12 && isChristmas)
        {
            //开启顶端星
            ziwuti7.SetActive(true);

            //子物体数组
            GameObject[] allZiwuti = new GameObject[] { ziwuti, ziwuti2, ziwuti3, ziwuti4, ziwuti5, ziwuti6 };

            //遍历子物体设置随机图片值
            foreach (GameObject wuti in allZiwuti)
            {
                SpriteRenderer sr = wuti.GetComponent<SpriteRenderer>();
                sr.sprite = GetTreeRandomSprite();
            }
        }

        if (ID == 120)
        {
            if (level == 1)
            {
                ziwuti3.GetComponent<SpriteRenderer>().sprite = breakImage2;

            }

            if (level == 2)
            {
                ziwuti3.GetComponent<SpriteRenderer>().sprite = breakImage3;
            }

        }

        if (ID == 101)
        {

            GameObject body = transform.Find("body").gameObject;
            GameObject hand = body.transform.Find("手掌").gameObject;
            GameObject arm = body.transform.Find("手臂").gameObject;
            SpriteRenderer spHand = hand.GetComponent<SpriteRenderer>();
            SpriteRenderer spArm = arm.GetComponent<SpriteRenderer>();
            // A shootTime of at most 3 keeps the benImage1/breakImage1 pair; anything longer
            // switches to breakImage2/breakImage3.
            if (shootTime <= 3f)
            {
                spHand.sprite = benImage1;
                spArm.sprite = breakImage1;
            }
            else
            {
                spHand.sprite = breakImage2;
                spArm.sprite = breakImage3;
            }


        }

        //血量条状态
        if (First.hpShow && CompareTag("LivePlant"))
        {
            // The bar appears only when First.hpShow is on, the plant is tagged LivePlant, and
            // either its ID is in this list or haveHealthBar is set. If the prefab fails to load,
            // no bar is made.
            if (ID == 2 || ID == 5 || ID == 5 || ID == 6 || ID == 12 || ID == 13 || ID == 29
            || ID == 30 || ID == 50 || ID == 51 || ID == 52 || ID == 53 || ID == 55 || ID == 78 || ID == 84 || ID == 101 || ID == 103 || ID == 107 || ID == 124 || ID == 125 || ID == 126 || ID == 127 || haveHealthBar == true)

            {
                GameObject xueliangJingzhi = Resources.Load<GameObject>("血量条2");
                if (xueliangJingzhi != null)
                {
                    GameObject hpBar = GameObject.Instantiate(xueliangJingzhi);
                    // Passing false keeps the bar's local transform, so every localPosition and
                    // localScale below is relative to the plant.
                    hpBar.transform.SetParent(transform, false);

                    //植物上的血量条初始化
                    hpBar.transform.localScale = new Vector3(1f, 1f, 1f);
                    hpBar.transform.localPosition = new Vector3(0.153f, -0.390f, 0f);

                    if (ID == 13)//寒冰鲁蓝
                    {

                        hpBar.transform.localScale = new Vector3(0.60240970f, 0.60240970f, 1f);
                        hpBar.transform.localPosition = new Vector3(0.039f, -0.197f, 0f);

                    }
                    if (ID == 127)//乾坤一掷
                    {

                        hpBar.transform.localScale = new Vector3(0.46083f, 0.46083f, 1f);
                        hpBar.transform.localPosition = new Vector3(-0.127f, -0.406f, 0f);

                    }
                    if (ID == 125 || ID == 126 || ID == 137)//地底瓜
                    {
                        // This needs a SortingGroup on the bar prefab. For example, y = 2 and x =
                        // 3 give 2 * 100 * 2 - 3 + 10 = 407.
                        hpBar.GetComponent<UnityEngine.Rendering.SortingGroup>().sortingOrder = y * 100 * 2 - x + 10;

                        hpBar.transform.localScale = new Vector3(0.60240970f, 0.60240970f, 1f);
                        hpBar.transform.localPosition = new Vector3(0.039f, -0.497f, 0f);

                    }
                    if (ID == 50)//毛豆菜
                    {
                        hpBar.transform.localPosition = new Vector3(0.153f, -0.550f, 0f);
                    }
                    if (ID == 55)//变异毛豆菜
                    {
                        hpBar.transform.localPosition = new Vector3(0.153f, -0.700f, 0f);
                    }
                    if (ID == 29)//玫瑰藤
                    {
                        hpBar.transform.localPosition = new Vector3(0.039f, -0.793f, 0f);
                    }
                    if (ID == 107)//橄榄尴尬果
                    {
                        hpBar.transform.localPosition = new Vector3(-0.091f, -0.382f, 0f);
                        // The negative x scale mirrors the bar horizontally.
                        hpBar.transform.localScale = new Vector3(-0.4625263f, 0.4625263f, 1f);


                    }


                }
            }
        }
        //随机值
        shortNutNumber = UnityEngine.Random.Range(0, 2);
        if (ID != 30)
        {
            shortNutNumber = 99;
        }


        //3测试用生命
        _trueHpp = 0;

        zhuangTai = 0;

        // GameObject.Find runs once here. Collision handlers, zombieSpawn and huahuazuida all use
        // main, so they depend on Start having run first.
        kami = GameObject.Find("Main Camera");
        main = kami.GetComponent<First>();




        //wuji情况
        if (First.guanqiaxuhao == 201 || First.guanqiaxuhao == 200)
        {
            if (First.wujincengshu > 0)
            {
                return;
            }
        }

        //特定时间激活自身


        if (ID == 1 || ID == 16 || ID == 19 || ID == 33 || ID == 42 || ID == 90 || ID == 92 || ID == 118 || ID == 114 || ID == 129 || ID == 135)
        {
            // Every ID listed here dispatches to SunFlower in Update. The random 21 to 23 second
            // head start differs for each copy, so copies placed together do not act in step.
            liveTime = UnityEngine.Random.Range(21f, 23f);
        }
        if (ID == 32)
        {
            liveTime = 12f;
        }
        if (ID == 29)
        {
            liveTime = 1.5f;
        }

        if (ID == 47)
        {
            // The range can be negative, so some ID 47 plants wait up to 3 seconds longer than
            // shootTime before their first action, while others start up to 1.9 seconds ahead.
            liveTime = UnityEngine.Random.Range(-3f, 1.9f);
        }
        if (ID == 54)
        {
            liveTime = UnityEngine.Random.Range(33f, 38f);

        }

    }


    //功能性植物
    public void miaoshaquanchang()
    {
        // Instantiate on a ParticleSystem returns the clone's component, so .gameObject is needed
        // to reach its object.
        GameObject vanish3 = Instantiate(vanishEffect, transform.position, Quaternion.identity).gameObject;
        vanish3.GetComponent<ParticleSystem>().Play();

        //移除僵尸（动画）
        GameObject[] kuanggongGos = GameObject.FindGameObjectsWithTag("kuanggong");
        foreach (GameObject kuanggonger in kuanggongGos)
        {
            // Each object is checked for null before it is destroyed.
            if (kuanggonger != null)
            {
                Destroy(kuanggonger);
            }
        }
        //移除僵尸（程序）
        GameObject[] zombiesGos = GameObject.FindGameObjectsWithTag("Zombie");
        foreach (GameObject zombieGo in zombiesGos)
        {
            killTheZombie(zombieGo.GetComponent<Zombie>());
        }



    }
    // Update is called once per frame
    void Update()
    {
        //各种情况下中断植物行为
        if (bengjiNa)
        {
            return;
        }

        // Nothing runs unless First.gameState is 2.
        if (First.gameState != 2)
        {
            return;
        }
        // While First.jianbukecui is set, live plants skip the whole update, but non-live copies
        // carry on.
        if (First.jianbukecui && CompareTag("LivePlant"))
        {
            return;
        }



        //脱出方法
        if (shoutaonaqi == true)
        {
            //获取鼠标发送位置
            Vector3 mousePos = Input.mousePosition;
            //转换鼠标位置
            Vector3 worldPos = UnityEngine.Camera.main.ScreenToWorldPoint(mousePos);
            //z值归0
            worldPos.z = 0;
            //跟随

            //调整位置
            worldPos.x += 0.05f;
            worldPos.y += 0.1f;
            //执行跟随
            gameObject.transform.position = worldPos;
            return;
        }



        // The four counters below count frames rather than seconds and stop at zero.
        if (havePumTime > 0)
        {
            havePumTime--;
        }



        if (haveFlyTime > 0)
        {
            haveFlyTime--;
        }
        if (haveTallNut > 0)
        {
            haveTallNut--;
        }
        if (haveKuanggongNut > 0)
        {
            haveKuanggongNut--;
        }



        //树树们特殊机制
        if (HP <= 0 && ID == 106 && shanHu == false)
        {
            HP = 300;
            shanHu = true;
            diai = true;
            Animator animator = transform.Find("body").GetComponent<Animator>();
            animator.Play("anim_dici", -1, 0);
            shootTime = 1.39f;
        }

        //榴莲核心的爆炸
        if (HP <= 0)
        {
            if (ID == 12)
            {
                BoomAll(true, 1800, 2.69f, 1.9f);
            }
            if (ID == 105)
            {
                BoomAll(true, 1100, 2.69f, 1.9f);
            }
            if (ID == 124)
            {
                miaoshaquanchang();
            }
            Destroy(gameObject);
        }


        //分类
        if (CompareTag("Plating"))
        {
            Vector3 mousePos = Input.mousePosition;
            Vector3 worldPos = UnityEngine.Camera.main.ScreenToWorldPoint(mousePos);
            worldPos.z = 5;
            gameObject.transform.position = worldPos;
            return;
        }
        // danxiaoBian runs before the PlatingCard and guanshang returns, so it also runs for
        // plants carrying those tags.
        if (isDanxiaoGuBian)
        {
            danxiaoBian();
        }

        if (CompareTag("PlatingCard"))
        {

            return;
        }


        if (CompareTag("guanshang"))
        {

            return;
        }




        //计时器叠加
        liveTime += Time.deltaTime;
        _liveTime2 += Time.deltaTime;
        //特殊锯齿星
        if (ID == 114 && isShadow)
        {
            // Pinning _liveTime2 at this size every frame keeps any threshold on it permanently
            // reached for a shadow ID 114.
            _liveTime2 = 20000004f;
        }

        if (ID == 81)
        {
            shootTime += Time.deltaTime;
        }



        // Each SetColor below overrides the ones before it in the same frame. For example, a plant
        // that is both frozen and invincible ends the frame gold, not blue.
        if (ID == 117)
        {
            Color color = new Color(1f, 1f, 1f, 1f);

            GetComponent<PlantMaterial>().SetColor(color);
        }


        //爆炸状态效果
        if (boomTime > 0)
        {
            boomTime -= Time.deltaTime;

            Color color = new Color(1f, 0.9f, 0.2f, 1f);

            GetComponent<PlantMaterial>().SetColor(color);

            if (boomTime <= 0f)
            {
                color = new Color(1f, 1f, 1f, 1f);
                GetComponent<PlantMaterial>().SetColor(color);
            }

        }

        //一次冰冻状态效果
        if (iceTime > 0 && !dontICE)
        {
            Color blueColor = new Color(0, 0.5f, 1, 1f);

            GetComponent<PlantMaterial>().SetColor(blueColor);
            iceTime -= Time.deltaTime;
            // Together with the full deltaTime added above, the timers gain only half of deltaTime
            // while frozen; for example, a 1.5 second shootTime takes 3 seconds.
            liveTime -= Time.deltaTime / 2f;
            _liveTime2 -= Time.deltaTime / 2f;
            if (iceTime <= 0f)
            {
                blueColor = new Color(1f, 1f, 1f, 1f);
                GetComponent<PlantMaterial>().SetColor(blueColor);
            }

        }

        //ID117特殊的无敌状态效果
        if (wudiTime > 0 || (ID == 117 && normalBool == true))
        {
            wudiTime -= Time.deltaTime;
            Color color = new Color(1f, 0.75f, 0f, 1f);

            GetComponent<PlantMaterial>().SetColor(color);

            if (wudiTime <= 0f)
            {
                color = new Color(1f, 1f, 1f, 1f);
                GetComponent<PlantMaterial>().SetColor(color);
            }
        }


        if (ID == 117 && normalBool == true)
        {
            Color color = new Color(1f, 0.25f, 0f, 1f);

            GetComponent<PlantMaterial>().SetColor(color);
        }







        //飞行条状态
        if (isFly && ID != 136)
        {
            GameObject[] geziPlants = gezi.GetGeziPlant(x, y);
            foreach (GameObject plantGo in geziPlants)
            {
                // Null entries from the cell lookup are skipped.
                if (plantGo == null)
                {
                    continue;
                }
                Planting plantGezi = plantGo.GetComponent<Planting>();
                if (plantGo != gameObject && plantGezi.nanguake == false)
                {
                    plantGezi.haveFlyTime = 5;
                    if (plantGezi.isTallNut)
                    {
                        haveTallNut = 5;
                    }
                    if (plantGezi.ID == 78 || plantGezi.ID == 50)
                    {
                        haveKuanggongNut = 5;
                    }

                }

            }

        }



        if (yeziBaohusan == true)
        {
            if (ziwuti2.activeSelf == false)
            {
                ziwuti2.SetActive(true);
            }
        }

        // IDs with no case here, such as 70, 122 and 152, act only through OnCollisionStay.
        // Several cases call two methods in a fixed order within the same frame.
        switch (ID)
        {
            case 0:
                {
                    //ID0 豌豆射手
                    PeaShooter();
                    break;
                }
            case 1:
                {
                    //ID1 向日葵一代
                    SunFlower();
                    break;
                }
            case 2:
                {
                    //ID2 坚果墙
                    Nut();
                    break;
                }
            case 3:
                {
                    //ID3 土豆雷
                    potatoMine();
                    break;
                }
            case 4:
                {
                    //ID4 全息射手
                    quanxiPea();
                    break;
                }
            case 5:
                {
                    //ID5 红色坚果墙
                    Nut();

                    break;
                }
            case 6:
                {
                    //ID6 寒冰射手
                    PeaShooter();

                    break;
                }
            case 7:
                {
                    //ID7 寒冰射手
                    PeaShooter();

                    break;
                }
            case 8:
                {
                    //ID8窝瓜大哥
                    PeaCher();

                    break;
                }
            case 9:
                {
                    //ID9窝瓜二弟
                    PeaCher();
                    break;
                }
            case 10:
                {
                    //ID10 櫻桃炸弾
                    //核心植物触发双倍伤害
                    if (lihePlant == true)
                    {
                        Cherry(99999);
                    }
                    Cherry(1800);

                    break;
                }
            case 11:
                {
                    //ID11 插口蕾
                    Poke();

                    break;
                }
            case 12:
                {
                    //ID12 榴莲壳
                    Nut();
                    break;
                }
            case 13:
                {
                    //ID13 毛豆菜
                    longshelan();

                    break;
                }
            case 14:
                {
                    //ID14 星星果
                    xingxingguo();

                    break;
                }
            case 15:
                {
                    //ID15 毛卫菜
                    maoweicao();
                    break;
                }
            case 16:
                {
                    //ID16 向日葵二代
                    SunFlower();
                    huaPen();


                    break;
                }
            case 17:
                {
                    //ID17 花盆
                    huaPen();

                    break;
                }
            case 18:
                {
                    //ID18 南瓜头
                    maoweicao();
                    break;
                }
            case 19:
                {
                    //ID19 大向日葵
                    SunFlower();
                    break;
                }
            case 20:
                {
                    //ID20 毒喷菇
                    PuffShroom();
                    break;
                }
            case 21:
                {
                    //ID21 迷雾毒菇
                    PuffShroom();
                    break;
                }
            case 22:
                {
                    //ID22 守护窝瓜
                    PeaCher();

                    break;
                }
            case 23:
                {
                    //ID23 原版樱桃炸弾
                    Cherry(390);
                    break;
                }
            case 24:
                {
                    //ID24 粗口瓜
                    PeaCher();
                    break;
                }
            case 25:
                {
                    //ID25 疣猪唇嘴龙
                    suijizhiwu();
                    break;
                }
            case 26:
                {
                    //ID26 任能射手
                    PeaShooter();
                    break;
                }
            case 27:
                {
                    //ID27 任能射手
                    PeaShooter();
                    break;
                }
            case 28:
                {
                    //ID28板栗射手
                    PeaShooter();
                    break;
                }
            case 29:
                {
                    //ID29 玫瑰藤
                    meigui();
                    break;
                }
            case 30:
                {
                    //ID30兽兽坚果
                    Nut();
                    break;
                }
            case 31:
                {
                    //ID31棱柱菇
                    Shiliu();
                    break;
                }
            case 32:
                {
                    //ID32神秘圣诞树
                    eyeTree();
                    break;
                }
            case 33:
                {
                    //ID33日光啪嗒
                    SunFlower();
                    break;
                }
            case 34:
                {
                    //ID34枭骨鞭
                    danxiaogu();
                    // danxiaogu can set _isDanxiao to skip the shot this frame, while ID 56 always
                    // shoots after it.
                    if (_isDanxiao)
                    {
                        break;
                    }
                    normalShoot();
                    break;
                }
            case 35:
                {
                    //ID35睡眠南瓜
                    Squash();
                    break;
                }
            case 36:
                {
                    //ID36南瓜党
                    Squash();
                    break;
                }
            case 37:
                {
                    //ID37绿色豌豆
                    GaPeaShooter();
                    break;
                }
            case 38:
                {
                    //ID38绿色目光子
                    GaPeaShooter();
                    break;
                }
            case 39:
                {
                    //ID39迷雾小鸡瓜
                    Cherry2();
                    break;
                }
            case 40:
                {
                    //ID40柱子菇
                    zhuzi();
                    break;
                }
            case 41:
                {
                    //ID41微镜陶
                    huaPen();
                    break;
                }
            case 42:
                {
                    //ID42光碟土豆
                    SunFlower();
                    break;
                }
            case 43:
                {
                    //ID43豌豆狙击手
                    PeaShooterMao();
                    break;
                }
            case 44:
                {
                    //绿色玉米射手
                    GaPeaShooter();
                    break;
                }
            case 45:
                {
                    //ID45大嘴花
                    Dazuihua();
                    break;
                }
            case 46:
                {
                    //ID46节能向日葵
                    maoweicao();
                    break;
                }
            case 47:
                {
                    //ID47早苗
                    maoweicao();
                    EWX();
                    break;
                }
            case 48:
                {
                    //ID48原版窝瓜射手
                    PeaCher();
                    break;
                }
            case 49:
                {
                    //ID49池塘窝瓜
                    PeaCher();
                    break;
                }
            case 50:
                {
                    //ID50毛毛菜
                    Nut();
                    PeaCher2();
                    break;
                }
            case 51:
                {
                    //ID51影子桃弹
                    ShadowTao();
                    break;
                }
            case 53:
                {
                    //ID53粘屎花
                    GaoJianguozhanche();
                    break;
                }
            case 54:
                {
                    //ID54·三金娘娘
                    SunJinNiang();
                    break;
                }
            case 55:
                {
                    //ID55金豌豆射手
                    SunQiang();
                    break;
                }
            case 56:
                {
                    //ID56带刺枭骨鞭
                    danxiaogu();
                    normalShoot();
                    break;
                }
            case 57:
                {

                    //ID57魔法螺
                    mofacili();
                    break;
                }
            case 58:
                {
                    //ID58电击橡果炸弹
                    Cherry(1800);
                    break;
                }
            case 59:
                {
                    Cherry3();
                    break;
                }
            case 60:
                {
                    IceShroom();
                    break;
                }
            case 61:
                {
                    //ID61灰烬棘爪
                    ZaCao();
                    break;
                }
            case 62:
                {
                    //ID62南瓜帽
                    Squash();
                    break;
                }
            case 63:
                {
                    Cherry(1800);
                    break;
                }
            case 64:
                {
                    //ID64肉坑
                    keng();
                    break;
                }
            case 65:
                {
                    //ID65点击土豆雷
                    potatoMine();
                    break;
                }
            case 66:
                {
                    sanxian();
                    break;
                }
            case 67:
                {
                    PuffShroom();
                    break;
                }
            case 68:
                {
                    sanxian();
                    break;
                }
            case 69:
                {
                    sanxian();
                    break;
                }
            case 71:
                {
                    Cherry(1800);
                    break;
                }
            case 72:
                {
                    //ID72南瓜王子
                    Squash();
                    break;
                }
            case 73:
                {
                    //ID73乱序射手
                    Suijizhuanhuan();
                    break;
                }
            case 74:
                {
                    //ID74小青瓜
                    GaPeaShooter();
                    break;
                }
            case 75:
                {
                    GaPeaShooter();
                    break;
                }
            case 76:
                {
                    //ID76电击豌豆射手
                    PeaShooter();
                    break;
                }
            case 77:
                {
                    Chulian();
                    break;
                }
            case 78:
                {
                    //ID78狂攻豆荚
                    Nut();
                    break;
                }
            case 79:
                {
                    //ID79原教旨主义射手
                    quanxiPea();
                    break;
                }
            case 80:
                {
                    eyeTree();
                    break;
                }
            case 81:
                {
                    jufengganlan();
                    break;
                }
            case 82:
                {
                    nml();
                    break;
                }
            case 84:
                {
                    //ID84小震
                    xznut();
                    break;
                }
            case 85:
                {
                    //ID85红色棱柱菇
                    Shiliu();
                    break;
                }
            case 86:
                {
                    //ID86岩浆蹂躏植物
                    rongyuan();
                    break;
                }
            case 87:
                {
                    //ID87小铁球
                    daPenShoot();
                    break;
                }
            case 88:
                {
                    //ID88小石头
                    daPenShoot();
                    break;
                }
            case 89:
                {
                    //ID89小大仁糖
                    daPenShoot();
                    break;
                }
            case 90:
                {
                    //向日小萌
                    SunFlower();
                    break;
                }
            case 92:
                {
                    //向日葵鼬
                    SunFlower();
                    break;
                }
            case 94:
                {
                    PeaShooter();
                    break;
                }
            case 95:
                {
                    Nut();
                    break;
                }
            case 97:
                {
                    caoben();
                    Nut();
                    break;
                }
            case 98:
                {
                    //ID98草垫
                    Nut();
                    break;
                }
            case 99:
                {
                    //ID99巨大卷心菜
                    Daliju();
                    break;
                }
            case 100:
                {
                    //ID100炸弹菇
                    Cherry(600);
                    break;
                }
            case 101:
                {
                    //ID101世上最后一只手
                    SShou();
                    caoben();
                    break;
                }
            case 102:
                {
                    Dazuihua();
                    break;
                }
            case 103:
                {
                    NutSnow();
                    break;
                }
            case 104:
                {
                    //ID104空心白菜
                    IceShroom2();
                    break;
                }
            case 105:
                {
                    //ID105火辣榴莲
                    Dongqing();
                    break;
                }
            case 106:
                {
                    //ID106翠绿香蒲
                    if (!shanHu)
                    {
                        Dongqing();
                    }
                    if (shanHu)
                    {
                        Dici();
                    }

                    break;
                }
            case 107:
                {
                    giveBoom();
                    break;
                }
            case 108:
                {
                    PaiJiPao();
                    break;
                }
            case 109:
                {
                    PaiJiPao();
                    break;
                }
            case 110:
                {
                    Hujisheng();

                    break;
                }
            case 111:
                {
                    daPen2Shoot();
                    break;
                }
            case 112:
                {
                    //ID112 裂荚窝瓜
                    PeaCher();
                    break;
                }
            case 113:
                {
                    //ID113 浇花极极极！
                    GaPeaShooter();
                    break;
                }
            case 114:
                {
                    //ID114 脱臼山峦
                    SunFlower();
                    break;
                }
            case 115:
                {
                    //ID115 依光草
                    maoweicao();
                    break;
                }
            case 116:
                {
                    //ID116 尖裸芽
                    Poke();
                    break;
                }
            case 117:
                {
                    //ID117 冷爆咬
                    PeaShooter();

                    break;
                }
            case 118:
                {
                    //ID118 南氵瓜
                    SunFlower();
                    nwmaoweicao();
                    break;
                }
            case 119:
                {
                    //ID119 海草瓶
                    PeaShooter();

                    break;
                }
            case 120:
                {
                    //ID120 海草罐
                    GaPeaShooter();

                    break;
                }
            case 121:
                {
                    //ID121 海草炮
                    maoweicao();

                    break;
                }
            case 123:
                {
                    //ID123梦魇裸芽
                    Poke();
                    break;
                }
            case 124:
                {
                    //ID124大爆炸品
                    Nut();
                    break;
                }
            case 125:
                {
                    //ID125大海石瓜
                    Nut();
                    break;
                }
            case 126:
                {
                    //ID126大须姜
                    Nut();
                    break;
                }
            case 127:
                {
                    //ID127七种宝石
                    normalShoot();
                    break;
                }
            case 128:
                {
                    //ID128变身茄子
                    bianshenqiezi();
                    break;
                }
            case 129:
                {
                    //粉色向日毯
                    SunFlower();

                    break;
                }
            case 130:
                {
                    //ID130夏日白玉兰
                    angelmao();

                    break;
                }
            case 131:
                {
                    hanbinghua();
                    break;
                }
            case 132:
                {
                    //ID132金盘炒饭
                    panduola();

                    break;
                }
            case 133:
                {
                    baohusan();

                    break;
                }
            case 134:
                {
                    //ID134寒杉刺
                    meigui();
                    Nut();

                    break;
                }
            case 135:
                {
                    //ID135量子光风车
                    SunFlower();
                    break;
                }
            case 136:
                {
                    //ID136复古飞机
                    flyApple();
                    break;
                }
            case 137:
                {
                    //ID137大海石
                    Nut();
                    break;
                }
            case 138:
                {
                    //ID138世冠
                    Nut();
                    emotall();
                    break;
                }
            case 139:
                {
                    huazuida();
                    break;
                }
            case 140:
                {
                    //ID140世冠
                    Shiliu();
                    Nut();
                    break;
                }
            case 141:
                {
                    //ID141樱樱酱
                    Cherry(1800);
                    break;
                }
            case 142:
                {
                    //ID142小铁球2
                    daPenShoot();
                    break;
                }
            case 143:
                {
                    //ID143小石头2
                    daPenShoot();
                    break;
                }
            case 144:
                {
                    PeaShooter();
                    break;
                }
            case 145:
                {
                    SunFlower();
                    break;
                }
            case 146:
                {
                    //星星碎金
                    normalShoot();
                    break;
                }
            case 147:
                {
                    PeaCher();
                    break;
                }
            case 148:
                {
                    PeaCher();
                    break;
                }
            case 149:
                {
                    baohusan();
                    SunFlower();
                    break;
                }
            case 150:
                {
                    baohusan();
                    break;
                }
            case 151:
                {
                    //ID151共同的进化机会！
                    zombieSpawn();
                    break;
                }
            case 153:
                {
                    baohusan();
                    break;
                }
        }
    }

    /// <summary>
    /// Runs on the plant's first update: it spawns a type 0 zombie in lane y at the plant's x,
    /// keeps the spawned y and z, and then removes the plant.
    /// </summary>
    private void zombieSpawn()
    {
        Zombie zb = main.spawnZombie(0, y);
        zb.transform.position = new Vector3(transform.position.x, zb.transform.position.y, zb.transform.position.z);
        Destroy(gameObject);
    }

    /// <summary>
    /// Plays anim_bite backwards at double speed from its end, then hands the timed steps to a
    /// coroutine; liveTime resets so the next bite waits a full shootTime.
    /// </summary>
    private void huazuida()
    {
        if (liveTime > shootTime)
        {
            liveTime = 0;
            thisAm.speed = -2;
            thisAm.Play("anim_bite", 0, 1f);
            StartCoroutine(huahuazuida());
        }
    }

    /// <summary>
    /// Timeline from the bite: the sound at 0.3 s, a charmed zombie of type 0, 1 or 2 placed 1.9
    /// units to the right on lane y at 0.5 s, swallow at 1.0 s and chew at 3.33 s. If shootTime is
    /// under 3.33 s, a new bite can begin before the previous sequence finishes.
    /// </summary>
    IEnumerator huahuazuida()
    {
        yield return new WaitForSeconds(0.3f);
        PlayPlantAudio("音频/bigchomp");
        yield return new WaitForSeconds(0.2f);
        Zombie zombie = main.spawnZombie(UnityEngine.Random.Range(0, 3), y);
        // The spawned zombie is placed on the lane's y from Zombie.lineGetY and on z = 0.
        float lineY = Zombie.lineGetY(y);
        zombie.transform.position = new Vector3(transform.position.x + 1.9f, lineY, 0);
        zombie.meihuo();
        yield return new WaitForSeconds(0.5f);
        thisAm.speed = -1;
        thisAm.Play("anim_swallow", 0, 1f);
        yield return new WaitForSeconds(2.33f);
        thisAm.speed = -1;
        thisAm.Play("anim_chew", 0, 1f);
    }

    private void emotall()
    {
        Vector3 deftrans = transform.position;
        //生命流逝
        if (_liveTime2 >= 1.5f)
        {
            _liveTime2 = 0;
            // Without invincibility, each tick removes 800 HP; for example, 3000 drops to 2200.
            // The hit particle plays only if the plant survives, and death itself is handled on
            // the next Update.
            if (wudiTime <= 0)
            {
                HP -= 800;
                if (HP > 0)
                {
                    prs1.Play();
                }
            }
            //洗礼饱和吧
            else
            {
                // While invincible, each tick heals 150 up to maxHP; for example, 3900 with maxHP
                // 4000 rises to 4050 and is clamped to 4000.
                Instantiate(vanishEffect2, deftrans, Quaternion.identity);
                HP += 150;
                if (HP > maxHP)
                {
                    HP = maxHP;
                }
            }
        }
        // This cooldown is separate from the drain tick and starts emotallnut each time liveTime
        // passes shootTime.
        if (liveTime > shootTime)
        {
            //恒久武器
            liveTime = 0;
            StartCoroutine(emotallnut());
        }

    }



}
