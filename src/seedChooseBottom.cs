/*
 * Starts a level from the seed-chooser button. A click records the chosen plant IDs, then a
 * coroutine runs the opening sequence: camera pan, ready prompts, tools, background music, level
 * title, lawnmowers, starting bonuses and the slide-in of the progress bar. Each level-specific
 * branch is chosen from the save file and from First's static level index and background number.
 * The click sets First.gameState to 1, and the coroutine sets it to 2 once music starts. Mouse
 * enter and exit fade a glow child on the button.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using DG.Tweening;
using TMPro;
using UnityEngine;
using static GameStart;

public class seedChooseBottom : MonoBehaviour
{
    public GameObject xiaotuiche;
    public ParticleSystem vanishEffect;
    public GameObject anniu1;
    public GameObject anniu2;
    public GameObject anniu3;

    public GameObject ready1;
    public GameObject ready2;
    public GameObject ready3;

    public GameObject xuanka;
    public GameObject xuanka2;

    public AudioClip au;
    public AudioClip au1;
    public AudioClip au2;
    public AudioClip au3;
    public AudioClip au4;
    public AudioClip au5;
    public AudioClip au6;
    public AudioClip au7;
    public AudioClip au8;
    public AudioClip au9;


    public GameObject chanzi1;
    public GameObject chanzi2;

    public GameObject shoutao1;
    public GameObject shoutao2;

    public GameObject jindutiao;
    public GameObject coin;
    public GameObject textG;

    public GameObject[] cardlans;
    public GameObject cardaaa;
    public TMP_Text text;

    public GameObject zimu;
    public TMP_Text zimutext;


    // 开始按钮只生效一次：滑走之前的第二次点击不再开局
    private bool yikaiju;

    private void OnMouseDown()
    {
        if (yikaiju) return;
        yikaiju = true;
        First.gameState = 1;

        // The button and the card chooser slide down together over 0.5 s, while card collection
        // and the coroutine start in the same frame.
        this.transform.DOLocalMoveY(-8f, 0.5f)
            .SetEase(Ease.InOutSine)
            .OnComplete(() =>
            {
                this.transform.DOKill();
            });

        xuanka.transform.DOLocalMoveY(-10f, 0.5f)
        .SetEase(Ease.InOutSine)
        .OnComplete(() =>
        {
            this.transform.DOKill();
        });
        //setcard
        int[] cardId = new int[] { -1, -2, -3, -4, -5, -6, -7, -8, -9, -10 };
        // A filled slot takes the plantId of its first child card. An empty slot keeps its own
        // negative placeholder, so an empty fourth slot stays -4. cardlans needs at least 10
        // entries.
        for (int i = 0; i < 10; i++)
        {
            GameObject cardlan = cardlans[i];
            if (cardlan.transform.childCount > 0)
            {
                GameObject card = cardlan.transform.GetChild(0).gameObject;
                if (card != null)
                {
                    cardId[i] = card.GetComponent<Cardproperties>().plantId;
                }
            }

        }
        // First.yeCards gets its own copy of the ten IDs rather than the local array.
        First.yeCards = new int[cardId.Length];
        System.Array.Copy(cardId, First.yeCards, cardId.Length);
        StartCoroutine(Kaiju());
    }

    /// <summary>
    /// Runs the same opening sequence without the one-click guard, without setting gameState to 1
    /// and without collecting card IDs.
    /// </summary>
    public void Like()
    {
        StartCoroutine(Kaiju());
    }
    /// <summary>
    /// The yields pace the opening. Measured from the start, the camera pan begins at 0.3 s, xuanka
    /// is moved away at 0.5 s, the ready sound plays at 3.1 s, the three prompts appear at 3.2, 3.7
    /// and 4.2 s, and the tools and music come at 4.9 s.
    /// </summary>
    IEnumerator Kaiju()
    {
        //载入存档
        string filePath88 = Path.Combine(Application.persistentDataPath, "save.json");
        string json = File.ReadAllText(filePath88);
        GameData data3 = JsonUtility.FromJson<GameData>(json);

        yield return new WaitForSeconds(0.3f);
        GameObject kami = GameObject.Find("Main Camera");
        // The pingban flag in the save picks one of two pairs of target X positions for the camera
        // and xuanka2. Both pairs use the same 2.7 s pan.
        if (!data3.pingban)
        {
            kami.transform.DOLocalMoveX(0.3209f, 2.7f)
            .SetEase(Ease.InOutSine)
            .OnComplete(() =>
            {
                this.transform.DOKill();
            });

            xuanka2.transform.DOLocalMoveX(-0.3f, 2.7f)
        .SetEase(Ease.InOutSine)
        .OnComplete(() =>
        {
            this.transform.DOKill();
        });
        }
        if (data3.pingban)
        {
            kami.transform.DOLocalMoveX(1.99f, 2.7f)
            .SetEase(Ease.InOutSine)
            .OnComplete(() =>
            {
                this.transform.DOKill();
            });

            xuanka2.transform.DOLocalMoveX(-1.47f, 2.7f)
            .SetEase(Ease.InOutSine)
            .OnComplete(() =>
            {
                this.transform.DOKill();
            });
        }
        yield return new WaitForSeconds(0.2f);
        // A zero-duration move places xuanka far below at once, after the pan has already begun.
        xuanka.transform.DOLocalMoveY(-10000f, 0f)
        .SetEase(Ease.InOutSine)
        .OnComplete(() =>
        {
            this.transform.DOKill();
        });
        yield return new WaitForSeconds(2.6f);
        GetComponent<AudioSource>().Play();


        yield return new WaitForSeconds(0.1f);

        // Each prompt lives exactly as long as the wait that follows it (0.5 s, 0.5 s, 0.7 s), so
        // the three show one after another without overlap.
        Destroy(Instantiate(ready1, new Vector3(1.549503f, -0.4991568f, 0.0f), Quaternion.identity), 0.5f);
        yield return new WaitForSeconds(0.5f);

        Destroy(Instantiate(ready2, new Vector3(1.249503f, -0.3891568f, 0.0f), Quaternion.identity), 0.5f);
        yield return new WaitForSeconds(0.5f);

        Destroy(Instantiate(ready3, new Vector3(1.159503f, -0.4991568f, 0.0f), Quaternion.identity), 0.7f);

        yield return new WaitForSeconds(0.7f);
        chanzi1.SetActive(true);
        chanzi2.SetActive(true);

        // Gloves turn on when First.ifa is set or for level indexes 24, 29 and 103. The shovels
        // just enabled are turned off again for 9 and 509.
        if (First.ifa)
        {
            shoutao1.SetActive(true);
            shoutao2.SetActive(true);
        }
        if (First.guanqiaxuhao == 24 || First.guanqiaxuhao == 29 || First.guanqiaxuhao == 103)
        {
            shoutao1.SetActive(true);
            shoutao2.SetActive(true);
        }
        if (First.guanqiaxuhao == 9 || First.guanqiaxuhao == 509)
        {
            chanzi1.SetActive(false);
            chanzi2.SetActive(false);
        }
        // Removes every object tagged daijiZombie that exists at this point.
        GameObject[] daijiZombies = GameObject.FindGameObjectsWithTag("daijiZombie");
        foreach (GameObject daijiZombie in daijiZombies)
        {
            Destroy(daijiZombie);
        }


        AudioSource kami88 = kami.GetComponent<AudioSource>();
        // Music is chosen in layers. au is the default, First.BG replaces it, then the two level
        // lists override in that order. Level 100 is in both lists, so it ends with au7 at volume
        // 0.5. Branches that set no volume keep the AudioSource's current volume.
        kami88.clip = au;
        if (First.BG == 0)
        {
            kami88.clip = au;
        }
        if (First.BG == 1)
        {
            kami88.clip = au1;
        }
        if (First.BG == 2)
        {
            kami88.clip = au2;
        }
        if (First.BG == 3)
        {
            kami88.clip = au6;
            kami88.volume = 0.5f;
        }
        if (First.BG == 4)
        {
            kami88.clip = au4;

        }
        if (First.BG == 5)
        {
            kami88.clip = au5;
            kami88.volume = 0.4f;
        }
        if (First.BG == 6)
        {
            kami88.clip = au8;
            kami88.volume = 0.5f;
        }
        if (First.BG == 7)
        {
            kami88.clip = au9;
            kami88.volume = 0.5f;
        }
        if (First.guanqiaxuhao == 100 || First.guanqiaxuhao == 104 || First.guanqiaxuhao == 101 || First.guanqiaxuhao == 4 || First.guanqiaxuhao == 9 || First.guanqiaxuhao == 14 || First.guanqiaxuhao == 19 || First.guanqiaxuhao == 24 || First.guanqiaxuhao == 504 || First.guanqiaxuhao == 509 || First.guanqiaxuhao == 29 || First.guanqiaxuhao == 34)
        {
            kami88.clip = au3;
        }
        if (First.guanqiaxuhao == 100 || First.guanqiaxuhao == 103 || First.guanqiaxuhao == 105 || First.guanqiaxuhao == 604 || First.guanqiaxuhao == 519 || First.guanqiaxuhao == 19)
        {
            kami88.clip = au7;
            kami88.volume = 0.5f;
        }

        kami88.Play();

        First.gameState = 2;

        coin.SetActive(true);


        //载入存档
        string filePath = Path.Combine(Application.persistentDataPath, "save.json");
        string yanhang = File.ReadAllText(filePath);
        GameData data = JsonUtility.FromJson<GameData>(yanhang);

        //无尽轮回存档
        string filePath3 = Path.Combine(Application.persistentDataPath, "wujin.json");
        string yanhang3 = File.ReadAllText(filePath3);
        WujinData wujinData = JsonUtility.FromJson<WujinData>(yanhang3);



        textG.SetActive(true);

        anniu1.SetActive(true);
        anniu2.SetActive(true);
        // anniu1 and anniu2 always appear; anniu3 appears only when First.jianbukecui is set.
        if (First.jianbukecui)
        {
            anniu3.SetActive(true);
        }

        // The title rules run in order, and later matches overwrite earlier ones. For index 604
        // the range rules give 冒险IF-A 第105关, then 冰天雪地 第5关, and the exact match below finally sets
        // 冰天雪地 种子雨. Indexes from 50 to 499 with no exact match leave the text unchanged.
        if (First.guanqiaxuhao < 50)
        {
            text.text = "抽卡冒险 第" + (First.guanqiaxuhao + 1).ToString() + "关";
        }
        if (First.guanqiaxuhao >= 500)
        {
            text.text = "冒险IF-A 第" + (First.guanqiaxuhao + 1 - 500).ToString() + "关";
        }
        if (First.guanqiaxuhao >= 600)
        {
            text.text = "冰天雪地 第" + (First.guanqiaxuhao + 1 - 600).ToString() + "关";
        }
        if (First.guanqiaxuhao == 700)
        {
            int xx = data.wujinceng2 + 1;
            text.text = "限定-无尽轮回 第" + xx.ToString() + "层";
        }
        if (First.guanqiaxuhao == 200)
        {
            // A negative multiplier is shown as 1, so a HelthCheng of -3 prints 僵尸血量1倍. These
            // locals only feed the label.
            int addLikeT = First.HelthCheng;
            float addLikeP = First.WalkSpeed;
            if (addLikeT < 0)
            {
                addLikeT = 1;
            }
            if (addLikeP < 0)
            {
                addLikeP = 1;
            }
            text.text = "草坪无尽 第" + (First.wujincengshu + 1).ToString() + "轮 | 僵尸血量" + addLikeT.ToString() + "倍 | 僵尸移速" + addLikeP.ToString() + "倍";
        }
        if (First.guanqiaxuhao == 201)
        {
            int addLikeT = First.HelthCheng;
            float addLikeP = First.WalkSpeed;
            if (addLikeT < 0)
            {
                addLikeT = 1;
            }
            if (addLikeP < 0)
            {
                addLikeP = 1;
            }
            text.text = "黑夜无尽 第" + (First.wujincengshu + 1).ToString() + "轮 | 僵尸血量" + addLikeT.ToString() + "倍 | 僵尸移速" + addLikeP.ToString() + "倍";
        }

        if (First.guanqiaxuhao == 300)
        {
            text.text = "高难挑战 " + gaonananniu.gaonan.allNumber.ToString() + "点";
        }

        if (First.guanqiaxuhao == 49)
        {
            text.text = "无尽轮回 第" + (data.wujinceng + 1).ToString() + "层";
        }
        if (First.guanqiaxuhao == 529)
        {
            text.text = "A无尽轮回 第" + (data.wujinceng3 + 1).ToString() + "层";
        }

        if (First.guanqiaxuhao == 4)
        {
            text.text = "锤僵尸";
        }
        if (First.guanqiaxuhao == 504)
        {
            text.text = "锤僵尸2";
        }
        if (First.guanqiaxuhao == 604)
        {
            text.text = "冰天雪地 种子雨";
        }
        // Levels 9, 24, 29, 509 and 600 show the zimu panel, and only 24, 29 and 600 set its text.
        // The waits further down hide it again.
        if (First.guanqiaxuhao == 9)
        {
            zimu.SetActive(true);
            text.text = "单枪匹马";
        }
        if (First.guanqiaxuhao == 14)
        {
            text.text = "彩虹狂欢";
        }
        if (First.guanqiaxuhao == 19)
        {
            text.text = "百变派对";
        }
        if (First.guanqiaxuhao == 24)
        {
            zimu.SetActive(true);
            text.text = "抓住矿工！";
            zimutext.text = "不要让矿工逃走！！！\n（本关有手套喔）";
        }
        if (First.guanqiaxuhao == 29)
        {
            zimu.SetActive(true);
            text.text = "心灵手巧";
            zimutext.text = "魔法磁力菇可以消除子弹~~\n请使用手套移动魔法磁力菇，保护你的植物\n手套快捷键为w";
        }
        if (First.guanqiaxuhao == 600)
        {
            zimu.SetActive(true);
            zimutext.text = "哇，天上下礼盒啦~~\n点击可以打开礼盒！\n快看看里面有什么吧~";
        }
        if (First.guanqiaxuhao == 34)
        {
            text.text = "坚不可摧";
        }
        if (First.guanqiaxuhao == 39)
        {
            text.text = "SUPER坚不可摧";
        }
        if (First.guanqiaxuhao == 509)
        {
            zimu.SetActive(true);
            text.text = "单枪匹马2";
        }
        if (First.guanqiaxuhao == 100)
        {
            text.text = "随机植物";
        }
        if (First.guanqiaxuhao == 101)
        {
            text.text = "锤子舞会";
        }
        if (First.guanqiaxuhao == 102)
        {
            text.text = "孟德尔挑战";
        }
        if (First.guanqiaxuhao == 103)
        {
            text.text = "全部随机！！";
        }
        if (First.guanqiaxuhao == 104)
        {
            text.text = "锤僵尸3";
        }
        if (First.guanqiaxuhao == 105)
        {
            text.text = "种子雨随机礼盒";
        }




        // No lawnmowers spawn when First.BG is 5. Otherwise one spawns per lane, i from 0 to 4, at
        // x -5 with a y chosen by i, and xiaotuiche.line records the lane.
        if (First.BG != 5)
        {
            for (int i = 0; i < 5; i++)
            {
                Vector3 spawnposition = new Vector3(-5f, 2.666f, 0.0f);
                if (i == 1)
                {
                    spawnposition = new Vector3(-5f, 0.83f, 0.0f);
                }
                if (i == 2)
                {
                    spawnposition = new Vector3(-5f, -0.89f, 0.0f);
                }
                if (i == 3)
                {
                    spawnposition = new Vector3(-5f, -2.46f, 0.0f);
                }
                if (i == 4)
                {
                    spawnposition = new Vector3(-5f, -4.34f, 0.0f);
                }
                GameObject rush = Instantiate(xiaotuiche, spawnposition, Quaternion.identity);


                ParticleSystem instance = Instantiate(vanishEffect, spawnposition, Quaternion.identity);
                instance.Play();
                // The vanish effect is removed 0.2 s before its main duration ends.
                Destroy(instance.gameObject, instance.main.duration - 0.2f);

                xiaotuiche xtc = rush.GetComponent<xiaotuiche>();
                xtc.line = i;
            }
        }

        // haveCat is true if any Card-tagged object is in cardState 1 with plantId 38. Every
        // Card-tagged object needs both components, or the lookups below get null.
        bool haveCat = false;
        GameObject[] cards = GameObject.FindGameObjectsWithTag("Card");
        for (int i = 0; i < cards.Length; i++)
        {
            CardClick cardclick = cards[i].GetComponent<CardClick>();
            Cardproperties cardPro = cards[i].GetComponent<Cardproperties>();
            if (cardclick.cardState == 1 && cardPro.plantId == 38)
            {
                haveCat = true;
            }
        }

        // The three 0.3 s waits run even without such a card, so this step always takes 0.9 s.
        // With one, three sun objects are loaded from Resources and spawned at the same point.
        for (int i = 0; i < 3; i++)
        {
            yield return new WaitForSeconds(0.3f);
            if (haveCat)
            {
                GameObject sunPlant = Resources.Load<GameObject>("植物预设体/阳光");
                Vector3 sunpaw = new Vector3(1.8938f, -0.4669996f, 1.0f);
                Instantiate(sunPlant, sunpaw, Quaternion.identity);
            }
        }

        if (First.guanqiaxuhao == 44)
        {
            // Level 44 starts with two sky card drops through First on the camera.
            kami.GetComponent<First>().SpawnSkyPlantCard(100);
            kami.GetComponent<First>().SpawnSkyPlantCard(10);
        }

        // The pause before play is 8.1 s. Endless levels 200 and 201 wait 2 s instead once
        // wujincengshu is past the first round.
        if (First.guanqiaxuhao != 200 && First.guanqiaxuhao != 201)
        {
            yield return new WaitForSeconds(8.1f);
        }
        if (First.guanqiaxuhao == 200 || First.guanqiaxuhao == 201)
        {
            if (First.wujincengshu == 0)
            {
                yield return new WaitForSeconds(8.1f);
            }
            else
            {
                yield return new WaitForSeconds(2f);

            }
        }

        if (First.guanqiaxuhao == 9 || First.guanqiaxuhao == 509 || First.guanqiaxuhao == 24)
        {
            zimu.SetActive(false);
        }

        // The progress bar and the title slide in together. The 3.1 s wait that follows outlasts
        // both tweens.
        jindutiao.transform.DOLocalMoveY(-4.9800f, 2f)
        .SetEase(Ease.InOutSine);

        textG.transform.DOLocalMoveX(3.18f, 1.6f)
        .SetEase(Ease.OutCubic);
        yield return new WaitForSeconds(3.1f);

        //小猫爪奖励————————————————————————

        if (data.zmPokeCishu > 0)
        {
            // Each level start spends one stored zmPokeCishu charge for a card 123 drop. The
            // coroutine then saves the file and calls xieHash.
            data.zmPokeCishu--;
            kami.GetComponent<First>().SpawnSkyPlantCard(123);
            string json999 = JsonUtility.ToJson(data);
            File.WriteAllText(filePath, json999);
            xieHash();
        }



        yield return new WaitForSeconds(5f);

        // These panels close 5 s after the reward step; those for 9, 509 and 24 closed earlier.
        if (First.guanqiaxuhao == 29 || First.guanqiaxuhao == 600)
        {
            zimu.SetActive(false);
        }


    }

    private void OnMouseExit()
    {
        // Only the glow's alpha is tweened, to 0 over 0.05 s, and every step forces RGB to white.
        // The SeedChooser_Button_Glow child must exist for the lookup to succeed.
        SpriteRenderer sprite = gameObject.transform.Find("SeedChooser_Button_Glow").gameObject.GetComponent<SpriteRenderer>();
        // DOTween.To将任意数据类型（如 Color、Vector3）的变化过程“可视化”
        DOTween.To(getter: () => sprite.color.a, setter: (x) =>
      {
          sprite.color = new Color(1f, 1f, 1f, x);
      }, endValue: 0f, duration: 0.05f);
    }

    void OnMouseEnter()
    {
        // Mirrors OnMouseExit, fading the glow in to alpha 1.
        SpriteRenderer sprite = gameObject.transform.Find("SeedChooser_Button_Glow").gameObject.GetComponent<SpriteRenderer>();
        // DOTween.To将任意数据类型（如 Color、Vector3）的变化过程“可视化”
        DOTween.To(getter: () => sprite.color.a, setter: (x) =>
      {
          sprite.color = new Color(1f, 1f, 1f, x);
      }, endValue: 1f, duration: 0.05f);
    }


}
