/*
 * Handles the click on the level-win object. It loads save.json and decides whether this win
 * grants a random card or only coins. It then plays the reveal, updates progress counters and card
 * lists, writes the save and calls GameStart.xieHash before loading the next scene. getChouka
 * makes the card-or-coins decision and swaps the sprite. Chouka draws a card ID by weighted rarity
 * tier from the lists in getXiyouGroup, and sendPlant appends bonus IDs without duplicates. Levels
 * 500–599, 600–699 and 700 keep their own progress fields.
 */
using System.Collections;
using System.IO;
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Wins : MonoBehaviour
{
    public Sprite qiandaizi;
    public GameObject zuanshi;
    public SpriteRenderer thisSr;
    private bool isClick;
    private int wuqiong = 49;
    public GameObject baimu;
    public float liveTime;
    public float hoverScale=1.25f;       // 放大倍数
    public float duration=0.3f;          // 动画时长
    public Ease easeType=Ease.OutBack;  // 动画曲线
    private Vector3 originalScale;
 /// <summary>
 /// Returns true when this win gives coins instead of a card, and then shows qiandaizi. The card
 /// total is First.plantId.Length − 1, minus each of the eight listed IDs not yet owned; e.g. 155
 /// entries with three missing gives 151. No card is drawn when the owned count reaches that total,
 /// when the level is below data.Maoxian, when it is in 100–499, or when xiawanfalseCanChouka is
 /// set.
 /// </summary>
 private bool getChouka(GameStart.GameData data)
    {
        int kapaiNumber = GameObject.Find("Main Camera").GetComponent<First>().plantId.Length;
        kapaiNumber--;
        int[] kaikaiNumber = new int[] { 20, 25, 33, 41, 17, 141, 146, 150 };
        int yichulecount = 0;
        foreach (int item in kaikaiNumber)
        {
            if (System.Array.IndexOf(data.scores, item) == -1)
            {
                yichulecount++;
            }
        }
        kapaiNumber = kapaiNumber - yichulecount;
        bool xiawanfalseCanChouka = false;
        // Set for levels already cleared: 500–599 below MaoxianIFA + 500, 600–699 below
        // MaoxianSnow + 600, or level 700 while wujinceng2Last exceeds wujinceng2.
        if (First.guanqiaxuhao >= 500 && First.guanqiaxuhao < 600 && First.guanqiaxuhao < data.MaoxianIFA + 500)
        {
            xiawanfalseCanChouka = true;
        }
        if (First.guanqiaxuhao >= 600 && First.guanqiaxuhao < 700 && First.guanqiaxuhao < data.MaoxianSnow + 600)
        {
            xiawanfalseCanChouka = true;
        }
        if (data.wujinceng2Last > data.wujinceng2 && First.guanqiaxuhao==700)
        {
            xiawanfalseCanChouka = true;
        }
        bool buchouka = false;
        if (data.scores.Length >= kapaiNumber || First.guanqiaxuhao < data.Maoxian ||
         (First.guanqiaxuhao > 99 && First.guanqiaxuhao < 500 || xiawanfalseCanChouka))
        {
            thisSr.sprite=qiandaizi;
            buchouka = true;
        }
        return buchouka;
    }

    private void OnMouseDown()
    {
        First.xuankabaimu=false;
        // Later clicks return here, so rewards and save writes run once.
        if (isClick)
        {
            return;
        }
        isClick = true;
        // shengli waits with scaled WaitForSeconds, which never finishes while timeScale is 0.
        Time.timeScale=1;
        string jsonFilePath = Path.Combine(Application.persistentDataPath, "save.json");
        string json = File.ReadAllText(jsonFilePath);
        GameStart.GameData data=JsonUtility.FromJson<GameStart.GameData>(json);

        StartCoroutine(shengli(data,getChouka(data)));
        // The wjdata.json update runs after shengli reaches its first wait and before any of its
        // saves.
        if (First.guanqiaxuhao==300)
        {
            string filePath = Path.Combine(Application.persistentDataPath, "wjdata.json");
            string json2 = File.ReadAllText(filePath);
            GameStart.GaonanData gaonanData = JsonUtility.FromJson<GameStart.GaonanData>(json2);
            gaonanData.Adianshu=gaonananniu.gaonan.allNumber;
            string jsonFile = JsonUtility.ToJson(gaonanData);
            File.WriteAllText(filePath, jsonFile);
        }
    }

    /// <summary>
    /// Coins always rise by touzi × 10. Without a card they also rise by 500 + touzi2 and a zuanshi
    /// appears; e.g. touzi 3 and touzi2 100 add 630.
    /// </summary>
    private IEnumerator shengli(GameStart.GameData data,bool buchouka)
    {
        First.fanhuishangdian=false;
        if (buchouka)
        {
            Instantiate(zuanshi, transform.position, Quaternion.identity);
            data.coin=data.coin+500+data.touzi2;
        }
        data.coin=data.coin+data.touzi*10;
        if(buchouka)
        {
            First.xuankabaimu=true;
            GetComponent<Animator>().Play("dianji");
            yield return new WaitForSeconds(2f);
            baimu.transform.DOMoveY(-13f,7.5f).SetEase(Ease.OutQuart);
            yield return new WaitForSeconds(3f);

            string jsonFilePath2 = Path.Combine(Application.persistentDataPath, "save.json");


            // On the coin path, MaoxianIFA, MaoxianSnow and Maoxian advance only when the level
            // equals the stored progress. The level-49, 529 and 700 counters rise on every win.
            if (First.guanqiaxuhao >= 500 && First.guanqiaxuhao - 500 == data.MaoxianIFA && First.guanqiaxuhao < 600)
            {
                data.MaoxianIFA = (First.guanqiaxuhao + 1) - 500;
            }
            if (First.guanqiaxuhao >= 600 && First.guanqiaxuhao - 600 == data.MaoxianSnow && First.guanqiaxuhao < 700)
            {
                data.MaoxianSnow = (First.guanqiaxuhao + 1) - 600;
            }
            if (First.guanqiaxuhao < wuqiong && First.guanqiaxuhao == data.Maoxian)
            {
                data.Maoxian = First.guanqiaxuhao + 1;
            }
            if (First.guanqiaxuhao == wuqiong)
            {
                data.wujinceng = data.wujinceng + 1;
            }

            if (First.guanqiaxuhao == 529)
            {
                data.wujinceng3 = data.wujinceng3 + 1;
            }

            if (First.guanqiaxuhao == 700)
            {
                        data.wujinceng2++;
                        if(data.wujinceng2Last<data.wujinceng2)
                        {
                            data.wujinceng2Last=data.wujinceng2;
                        }
                        int[] destiny = new int[] { 0, 1, 5, 41, 20,33,17 };
                        // scores2 starts from seven fixed IDs and gains 5 + wujinceng2 distinct
                        // drawn IDs, capped at 47; e.g. wujinceng2 of 3 adds 8, giving 15. Each
                        // draw repeats until the ID is new to the array.
                        int length=6+data.wujinceng2-1;
                        if (length > 47)
                        {
                            length = 47;
                        }
                        for (int i2 = 0; i2 < length; i2++)
                        {
                            bool zhong = true;
                            int liqiuNumber = Chouka();
                            while (zhong)
                            {
                                liqiuNumber = Chouka();
                                zhong = false;
                                for (int gg = 0; gg < destiny.Length; gg++)
                                {
                                    if (destiny[gg] == liqiuNumber)
                                    {
                                        zhong = true;
                                    }
                                }
                            }
                            System.Array.Resize(ref destiny, destiny.Length + 1);
                            destiny[destiny.Length - 1] = liqiuNumber;
                        }
                        data.scores2 = destiny;
            }


                // After the write, level 700 returns to xuanguan and others to Zhucaidan; the card
                // path is skipped.
                string jsonData2 = JsonUtility.ToJson(data);

                File.WriteAllText(jsonFilePath2, jsonData2);
                GameStart.xieHash();
                if (First.guanqiaxuhao == 700)
                {
                    SceneManager.LoadScene("xuanguan");
                }
                else
                {
                    SceneManager.LoadScene("Zhucaidan");
                }
                yield break;
        }

        // Card path: draws until the ID is not already in data.scores.
        bool jixu = true;
        int number = Chouka();
        while (jixu)
        {
            number = Chouka();
            jixu = false;
            for (int i = 0; i < data.scores.Length; i++)
            {
                if (data.scores[i] == number)
                {
                    jixu = true;
                }
            }
        }

        // Scans tiers 0 to 5 for the drawn ID; an ID found in none stays at tier 1.
        int xiyoudu = 1;
        for (int i = 0; i < 6; i++)
        {
            int[] xiyou=getXiyouGroup(i);
            for (int j = 0; j < xiyou.Length; j++)
            {
                if (number==xiyou[j])
                {
                    xiyoudu=i;
                }
            }
        }
        GetComponent<Animator>().Play("dianji");

        yield return new WaitForSeconds(1f);

        baimu.transform.DOMoveY(-14f,5f).SetEase(Ease.OutQuart);
        yield return new WaitForSeconds(1f);

        First.cardID=number;
        First.xiyoudu=xiyoudu;

        // Tier 1 keeps baimu's colour; other tiers fade to their own colour over 0.8 s, e.g. tier
        // 5 to (0.4, 0, 0).
        if(xiyoudu!=1)
        {
            Color color=new Color();
            color.a=1;
            if(xiyoudu==0)
            {
                color.r=0.5f;
                color.g=0.5f;
                color.b=0.5f;
            }
            if(xiyoudu==2)
            {
                color.r=0.13521990f;
                color.g=0.8741f;
                color.b=1;
            }
            if(xiyoudu==3)
            {
                color.r=1;
                color.g=0.3301886f;
                color.b=0.6654127f;
            }
            if(xiyoudu==4)
            {
                color.r=1;
                color.g=0.87f;
                color.b=0;
            }
            if(xiyoudu==5)
            {
                color.r=0.4f;
                color.g=0;
                color.b=0;
            }
            SpriteRenderer sp = baimu.GetComponent<SpriteRenderer>();
            DOTween.To(() => sp.color, x => sp.color = x, color, 0.8f).SetEase(Ease.OutCubic);
        }

        yield return new WaitForSeconds(1f);
        string jsonFilePath = Path.Combine(Application.persistentDataPath, "save.json");
        GameStart.GameData newdata = new GameStart.GameData();
        // Array.Resize gives newscores a new array, so data.scores keeps the old list until it is
        // replaced before the write.
        int[] newscores = data.scores;
        System.Array.Resize(ref newscores, newscores.Length + 1);
        newscores[newscores.Length - 1] = number;
        newdata.scores = newscores;


        // Drawing 15, 18, 86, 115 or 121 also grants 17; level 9 grants 20 and 33, level 14 grants
        // 41.
        if (number == 15 ||number == 18||number == 86||number == 115||number == 121)
        {
            newdata.scores= sendPlant(newdata, 17);
        }
        if (First.guanqiaxuhao ==9 )
        {
            newdata.scores= sendPlant(newdata, 20);
        }
        if (First.guanqiaxuhao ==9 )
        {
            newdata.scores= sendPlant(newdata, 33);
        }
        if (First.guanqiaxuhao ==14 )
        {
            newdata.scores= sendPlant(newdata, 41);
        }

        // Unlike the coin path, these fields are set from the level on every win: MaoxianIFA for
        // 500–528, MaoxianSnow for 600–699, Maoxian below 49.
        if (First.guanqiaxuhao >= 500 && First.guanqiaxuhao <529)
        {
            data.MaoxianIFA = (First.guanqiaxuhao + 1) - 500;
        }
        if (First.guanqiaxuhao >= 600 && First.guanqiaxuhao < 700)
        {
            data.MaoxianSnow = (First.guanqiaxuhao + 1) - 600;
        }
        if (First.guanqiaxuhao < wuqiong)
        {
            data.Maoxian = First.guanqiaxuhao + 1;
        }
        if (First.guanqiaxuhao == wuqiong)
        {
            data.wujinceng=data.wujinceng+1;
        }

        if (First.guanqiaxuhao == 529)
        {
            data.wujinceng3=data.wujinceng3+1;
        }

        if (First.guanqiaxuhao == 700)
        {
            data.wujinceng2++;
                        if(data.wujinceng2Last<data.wujinceng2)
                        {
                            data.wujinceng2Last=data.wujinceng2;
                        }
                        // The drawn card joins the seeds, then 4 + wujinceng2 distinct IDs follow,
                        // capped at 48; wujinceng2 of 1 gives 8 + 5 = 13 entries.
                        int[] destiny = new int[] { 0, 1, 5, 41, 20,33,17,number };
                        int length=5+data.wujinceng2-1;
                        if (length > 48)
                        {
                            length = 48;
                        }
                        for (int i = 0; i < length; i++)
                        {
                            jixu = true;
                            number = Chouka();
                            while (jixu)
                            {
                                number = Chouka();
                                jixu = false;
                                for (int j = 0; j < destiny.Length; j++)
                                {
                                    if (destiny[j] == number)
                                    {
                                        jixu = true;
                                    }
                                }
                            }
                            System.Array.Resize(ref destiny, destiny.Length + 1);
                            destiny[destiny.Length - 1] = number;
                        }
                        data.scores2 = destiny;
        }



        // newdata only carries the new score list; every other field is written from data.
        data.scores = newdata.scores;

        string jsonData = JsonUtility.ToJson(data);

        File.WriteAllText(jsonFilePath, jsonData);
        GameStart.xieHash();
        SceneManager.LoadScene("Xuanguan 5");
    }

    /// <summary>
    /// Returns scores with plantNumber appended when missing, else the same array; data2.scores is
    /// unchanged, so callers assign the result.
    /// </summary>
    public static int[] sendPlant(GameStart.GameData data2, int plantNumber)
    {
        bool youle = false;
        int[] _scores = data2.scores;
        for (int j = 0; j < _scores.Length; j++)
        {
            if (_scores[j] == plantNumber)
            {
                youle = true;
            }
        }
        if (youle == false)
        {
            System.Array.Resize(ref _scores, _scores.Length + 1);
            _scores[_scores.Length - 1] = plantNumber;
        }
        return _scores;
    }
    /// <summary>
    /// Returns a new array for tiers 1 to 5; any other state, including 0, returns the tier-0 list.
    /// </summary>
    public static int[] getXiyouGroup(int state)//0废，1蓝，2绿，3紫，4金，5红
    {
        int[] all=new int[]{6, 8, 30, 36, 42, 43, 64, 68, 80, 96, 112, 128, 151, 152};
        if(state==1)//蓝
        {
            int[] xiyou1 = new int[] { 2, 3, 9, 16, 22, 26, 27, 34, 35, 45, 48, 52, 59, 66, 70, 74, 78, 84, 87, 95, 108, 111, 125, 133 };
            return xiyou1;
        }
        if(state==2)//绿
        {
            int[] xiyou2 = new int [] { 4,7,10,11,12,15,19, 21,23,24, 28,31,37,53,57, 60,61,62, 63,65,69, 71,72, 73,79, 88, 91,92,98, 99, 100,102,103,116, 119,121,122, 123,126, 129,145,148};
            return xiyou2;
        }
        if(state==3)//紫
        {
            int[] xiyou3 = new int[] { 13,18,29,39, 49,51,55,56, 58,67,76,81, 83,85,86,89, 90,93,94,97, 105,106,107,113, 114,115,117,127,131,132, 134,135,137,139, 140,142,144,147,149};
            return xiyou3;
        }
        if(state==4)//金
        {
            int[] xiyou4 = new int[] { 14, 38,44,50, 54,75,77,82, 104,109,110, 118,120,130, 40,136, 138,143,153};
            return xiyou4;
        }
        if(state==5)//红
        {
            int[] xiyou5 = new int[] { 32,46,101,124};
            return xiyou5;
        }
        return all;
    }



    /// <summary>
    /// A roll of 1–10000 picks the tier, and then an ID is chosen uniformly from that tier's list.
    /// Up to 1500 gives tier 0 (15%), 5500 tier 1 (40%), 8000 tier 2 (25%), 9500 tier 3 (15%), 9950
    /// tier 4 (4.5%) and 10000 tier 5 (0.5%). Random.Range excludes its int upper bound, so the
    /// roll never exceeds 10000.
    /// </summary>
    private int Chouka()
    {
        First threpFirst=GameObject.Find("Main Camera").GetComponent<First>();
        int liqiuNumber = Random.Range(1, 10001);
        if (liqiuNumber<=1500)//不是稀有
        {
            int[] all=getXiyouGroup(0);
            return all[Random.Range(0,all.Length)];
        }
        else if (liqiuNumber<=5500)//蓝
        {
            int[] all=getXiyouGroup(1);
            return all[Random.Range(0,all.Length)];
        }
        else if (liqiuNumber<=8000)//绿
        {
            int[] all=getXiyouGroup(2);
            return all[Random.Range(0,all.Length)];
        }
        else if (liqiuNumber<=9500)//紫
        {
            int[] all=getXiyouGroup(3);
            return all[Random.Range(0,all.Length)];
        }
        else if (liqiuNumber<=9950)//金
        {
            int[] all=getXiyouGroup(4);
            return all[Random.Range(0,all.Length)];
        }
        else if (liqiuNumber<=10000)//红
        {
            int[] all=getXiyouGroup(5);
            return all[Random.Range(0,all.Length)];
        }
        else{
        return liqiuNumber;
        }
    }
	// Use this for initialization
	void Start () {
        string jsonFilePath = Path.Combine(Application.persistentDataPath, "save.json");
        string json = File.ReadAllText(jsonFilePath);
        GameStart.GameData setdata = JsonUtility.FromJson<GameStart.GameData>(json);
        // Called only for its sprite change, so the coin sprite shows before the click.
        getChouka(setdata);
                        originalScale = transform.localScale;
	}
	
	// Update is called once per frame
	void Update () {
        // Accumulates scaled frame time.
        liveTime=liveTime+Time.deltaTime;
	}




}
