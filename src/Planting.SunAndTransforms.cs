/*
 * Runs timed plant behaviours as coroutines, plus one immediate method, each branching on the
 * plant's ID field. They cover spawning zidan prefabs through spawnSun, a one-time upgrade,
 * turning into a random plant, a delayed self-removal that may upgrade neighbours or release a
 * zombie, and a jump-and-slam attack. All of them read and write fields on the same Planting
 * instance, such as zidan, zidan2, HP, cishu, zhuangTai and shootTime. Because of that,
 * moonLevelUp changing zidan or shootTime also changes what later routines fire. StartPokeSun
 * calls moonLevelUp on neighbouring plants, and the isShadow flag limits each plant to one
 * upgrade.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;
using DG.Tweening;

public partial class Planting : MonoBehaviour
{
    /// <summary>
    /// Number of objects per ring in the ID 62 attack; each ring spaces them 2π/objectCount radians
    /// apart, so 10 gives 36° steps. At 0 or below the ring loop does not run, so no division
    /// happens.
    /// </summary>
    public int objectCount = 10; // 圈子上的物体数量
    /// <summary>
    /// Distance of each ring object from the ring centre in the ID 62 attack, in world units.
    /// </summary>
    public float radius = 5f;// 圈的半径
    IEnumerator StartSun()//阳光产生的工具，顾名思义
    {
        if (ID == 124)
        {
            int number = 1;
            // Count rises as HP falls: HP 10000 passes only the first test and gives 2, HP 5000
            // passes both and gives 3, and anything above 13334 stays at 1.
            if (HP <= 13334) { number = 2; }
            if (HP <= 6667) { number = 3; }
            for (int i = 0; i < number; i++)
            {
                spawnSun(zidan);
                yield return new WaitForSeconds(0.1f);
            }
            // Returns so that ID 124 skips the 1.2s wait and every branch below.
            yield break;
        }
        yield return new WaitForSeconds(1.2f);
        if (ID == 42)
        {
            spawnSun(zidan);
            // cishu persists on the instance, so the second cycle that reaches here removes this
            // plant right after its second spawn.
            cishu++;
            if (cishu == 2)
            {
                Destroy(this.gameObject);
            }
        }
        if (ID == 1 || ID == 16 || ID == 129 || ID == 149)
        {
            spawnSun(zidan);
        }
        // Only produces while main.wellen is below the length of First.zombieChuguai.
        if (ID == 145 && main.wellen < First.zombieChuguai.Length)//羊角菜
        {
            // Random.Range with ints excludes the maximum, so r is 0–99. Values 0–69 (70%) give
            // zidan, 70–98 (29%) give zidan2, and 99 (1%) gives zidan3.
            int r = Random.Range(0, 100);
            if (r <= 69) { spawnSun(zidan); } if (r <= 98 && r > 69) { spawnSun(zidan2); } if (r <= 99 && r > 98) { spawnSun(zidan3); }
        }
        if (ID == 92)//双子阳光花生
        {
            spawnSun(zidan);
            yield return new WaitForSeconds(0.1f);
            spawnSun(zidan);
        }
        if (ID == 118)//白日星
        {
            spawnSun(zidan2);
            yield return new WaitForSeconds(0.1f);
            spawnSun(zidan2);
        }
        if (ID == 90)//占卜师，也就是东山者的阳光生产位置比较神秘
        {
            GameObject[] livePlants = GameObject.FindGameObjectsWithTag("LivePlant");
            int index = 0;
            Planting picked;
            // Make up to 100 random picks for a live plant that is not ID 64 or 90 and has no
            // plant in its pot; if none fits, index keeps the last pick.
            for (int i = 0; i < 100; i++)
            {
                // Random.Range(0, 0) returns 0, so if no LivePlant exists livePlants[0] will be read.
                index = Random.Range(0, livePlants.Length);
                Planting candidate = livePlants[index].GetComponent<Planting>();
                if (candidate.ID != 64 && candidate.ID != 90 && candidate.potHavePlant == false)
                {
                    break;
                }
            }
            // The last pick is read and tested again, because the loop may have used all 100 tries
            // without finding a match.
            picked = livePlants[index].GetComponent<Planting>();
            if (picked.ID != 64 && picked.ID != 90 && picked.potHavePlant == false)
            {
                Instantiate(vanishEffect, picked.transform.position, Quaternion.identity);
                // Costs the chosen plant 20% of its maxHP, rounded, so maxHP 300 loses 60. This
                // path gives three spawns plus the one below, four in total, against one when no
                // plant qualifies.
                picked.HP -= Mathf.RoundToInt(picked.maxHP * 0.2f);
                for (int i = 0; i < 3; i++)
                {
                    spawnSun(zidan);
                    yield return new WaitForSeconds(0.1f);
                }
            }
            spawnSun(zidan);
        }
        if (ID == 19)//苹果树的双生产属性
        {
            spawnSun(zidan);
            // Range(0, 4) returns 0 to 3, so the bonus zidan2 comes one time in four.
            if (Random.Range(0, 4) == 0)
            {
                yield return new WaitForSeconds(0.1f);
                spawnSun(zidan2);
            }
        }
        if (ID == 135)//大豆子弹的三生产模式
        {
            spawnSun(zidan);
            yield return new WaitForSeconds(0.18f);
            spawnSun(zidan2);
            yield return new WaitForSeconds(0.18f);
            spawnSun(zidan3);
        }
        if (ID == 33)//开花向日葵的双模式
        {
            // Only zhuangTai values 0 and 3 produce anything; any other state gives nothing this
            // cycle.
            if (zhuangTai == 0) { spawnSun(zidan); }//开花前阳光
            if (zhuangTai == 3) { spawnSun(zidan2); }//开后前阳光
        }
        if (ID == 114)//慈母星
        {
            if (zhuangTai == 0) { spawnSun(zidan); }//开花前阳光
            if (zhuangTai == 3) { spawnSun(zidan); yield return new WaitForSeconds(0.1f); spawnSun(zidan); }//开后前阳光
        }
    }
    IEnumerator StartSunJin()//南瓜头神的阳光生产模式
    {
        // Needs a child named body that has an Animator. The routine runs about 0.6 + 17×0.25 +
        // 0.36 = 5.21 seconds, with seventeen spawns, before returning to idle.
        Animator am = transform.Find("body").gameObject.GetComponent<Animator>();
        am.CrossFade("anim_changuang", 0.1f);
        yield return new WaitForSeconds(0.6f);
        for (int i = 0; i < 17; i++)
        {
            spawnSun(zidan);
            yield return new WaitForSeconds(0.25f);
        }
        yield return new WaitForSeconds(0.36f);
        am.CrossFade("anim_idle", 0.033f);
    }
    public void moonLevelUp()//月升星，月亮星相关
    {
        // isShadow marks the upgrade as applied, so repeated calls, for example from several
        // StartPokeSun neighbours, change nothing after the first one.
        if (isShadow == true) return;
        isShadow = true;
        //月升属性
        switch (ID)
        {
            case 114://慈母星升级
                Instantiate(vanishEffect2, transform.position, Quaternion.Euler(-90, 0, 0));
                break;
            case 115://月川
                shootTime = 1.8f;//攻击速度变快
                Instantiate(vanishEffect2, transform.position, Quaternion.Euler(-90, 0, 0));
                ziwuti.GetComponent<SpriteRenderer>().sprite = benImage1;
                ziwuti2.GetComponent<SpriteRenderer>().sprite = breakImage1;
                ziwuti3.GetComponent<SpriteRenderer>().sprite = breakImage2;
                ziwuti4.GetComponent<SpriteRenderer>().sprite = breakImage3;
                // Later shots use these zidanji prefabs and the shorter shootTime, so zidanji
                // needs at least two entries.
                zidan = zidanji[0];
                zidan2 = zidanji[1];
                break;
            case 119://晨尺星
                shootTime = 2.7f;//攻击速度变快
                Instantiate(vanishEffect2, transform.position, Quaternion.Euler(-90, 0, 0));
                ziwuti.GetComponent<SpriteRenderer>().sprite = benImage1;
                break;
            case 142://卡戎
                ziwuti.GetComponent<SpriteRenderer>().sprite = benImage1;
                ziwuti3.GetComponent<SpriteRenderer>().sprite = breakImage1;
                ziwuti2.GetComponent<SpriteRenderer>().sprite = breakImage2;
                break;
            case 143://冰封卡戎
                ziwuti.GetComponent<SpriteRenderer>().sprite = benImage1;
                ziwuti3.GetComponent<SpriteRenderer>().sprite = breakImage1;
                ziwuti2.GetComponent<SpriteRenderer>().sprite = breakImage2;
                // Replaces vanishEffect itself, so any later code that spawns vanishEffect uses
                // vanishEffect2's prefab.
                vanishEffect = vanishEffect2;
                shootTime = 2.6f;
                break;
            case 144://伊欧卡
                ziwuti.GetComponent<SpriteRenderer>().sprite = benImage1;
                ziwuti2.GetComponent<SpriteRenderer>().sprite = breakImage1;
                // zidan2 becomes the main shot, and the previous zidan value is no longer held on
                // this instance.
                zidan = zidan2;
                shootTime = 4.5f;
                break;
            case 149:
                zidan = zidan2;
                // prss1, prss2 and breakImages each need at least 7 entries; both renderer arrays
                // receive the same seven sprites.
                for (int i = 0; i < 7; i++)
                {
                    prss1[i].sprite = breakImages[i];//设置地刺
                }
                //设置装甲
                for (int i = 0; i < 7; i++)
                {
                    prss2[i].sprite = breakImages[i];//设置地刺
                }
                break;
        }
    }
    IEnumerator StartBianShen()//生成随机植物
    {
        yield return new WaitForSeconds(1.0f + 0.0f);
        // This local ID shadows the field, so the pick only decides what gets planted. Later rolls
        // override earlier ones, so the highest group whose roll hits wins. Group 5 has a 1-in-180
        // roll, group 1 is used only when its 1-in-10 roll hits and no later roll does, and group
        // 0 is the fallback.
        int ID = Wins.getXiyouGroup(0)[Random.Range(0, Wins.getXiyouGroup(0).Length)];
        if (Random.Range(0, 10) == 1)
        {
            ID = Wins.getXiyouGroup(1)[Random.Range(0, Wins.getXiyouGroup(1).Length)];
        }
        if (Random.Range(0, 20) == 1)
        {
            ID = Wins.getXiyouGroup(2)[Random.Range(0, Wins.getXiyouGroup(2).Length)];
        }
        if (Random.Range(0, 30) == 1)
        {
            ID = Wins.getXiyouGroup(3)[Random.Range(0, Wins.getXiyouGroup(3).Length)];
        }
        if (Random.Range(0, 70) == 1)
        {
            ID = Wins.getXiyouGroup(4)[Random.Range(0, Wins.getXiyouGroup(4).Length)];
        }
        if (Random.Range(0, 180) == 1)
        {
            ID = Wins.getXiyouGroup(5)[Random.Range(0, Wins.getXiyouGroup(5).Length)];
        }
        ParticleSystem hcg = Instantiate(vanishEffect, transform.position, Quaternion.identity);
        hcg.Play();
        // The spawned effect object is removed once its main duration has passed.
        Destroy(hcg.gameObject, hcg.main.duration);
        // For ID 64, any other LivePlant that shares this x, y cell is removed before planting.
        if (ID == 64)
        {
            foreach (GameObject livePlant in GameObject.FindGameObjectsWithTag("LivePlant"))
            {
                Planting other = livePlant.GetComponent<Planting>();
                if (other.x == this.x && other.y == this.y && livePlant != this.gameObject)
                {
                    Destroy(livePlant);
                }
            }
        }
        // isHavePot() is read while this plant still exists. Unity's Destroy takes effect at the
        // end of the frame, so the new plant is placed before this one goes.
        gezi.plantPlant(x, y, ID, isHavePot());
        Destroy(this.gameObject);
    }
    IEnumerator StartPokeSun()//红莲灰或者青莲灰开始产生时间
    {
        yield return new WaitForSeconds(0.78f);
        if (ID == 116)
        {
            Instantiate(ziwuti2, transform.position, Quaternion.identity);

            yield return new WaitForSeconds(0.33f);
            // Neighbours are plants whose x and y each differ from this plant's by at most 1,
            // excluding this plant's own cell.
            Planting[] surroundingPlants = FindAllLivePlants().Where(p => Mathf.Abs(p.x - x) <= 1 && Mathf.Abs(p.y - y) <= 1 && !(p.x == x && p.y == y)).ToArray();
            // 遍历筛选出来的所有植物并执行操作
            for (int i = 0; i < surroundingPlants.Length; i++)
            {
                Instantiate(vanishEffect2, transform.position, Quaternion.identity);
                if (surroundingPlants[i] != null)
                {
                    Planting planting = surroundingPlants[i];
                    if (planting.ID != 114 && planting.ID != 115 || planting.isShadow == true)
                    {
                        Instantiate(ziwuti, planting.transform.position, Quaternion.identity);
                    }
                    planting.moonLevelUp();
                    // Waits 0.33s between neighbours but not after the last one.
                    if (i < surroundingPlants.Length - 1)
                    {
                        yield return new WaitForSeconds(0.33f);
                    }
                }
            }
        }
        if (ID == 11)//电子大嘴花的双生产
        {
            // Five spawns with four 0.1s gaps, about 0.4s in all.
            for (int i = 0; i < 5; i++)
            {
                spawnSun(zidan);
                if (i < 4)
                {
                    yield return new WaitForSeconds(0.1f);
                }
            }
        }
        if (ID == 123)//刺弥兰花
        {
            // Puts zidan on row y at this plant's x as a Zombie, then calls meihuo and SetLine on
            // it before counting it in main.lineZombieCount.
            float lineY = Zombie.lineGetY(y);
            Vector3 newPosition = new Vector3(transform.position.x, lineY, 0f);
            GameObject zombieGo = Instantiate(zidan, newPosition, Quaternion.identity);
            Zombie zombie = zombieGo.GetComponent<Zombie>();
            zombie.meihuo();
            zombie.SetLine(y);
            main.lineZombieCount[y]++;
            // Sorting order groups zombies by row, then by spawn count: y = 2 with lineZombieCount
            // now 3 gives 5·100 + 3 = 503.
            zombie.SetSortingOrder(((y * 2) + 1) * 100 + main.lineZombieCount[y]);
            ParticleSystem gg1 = Instantiate(vanishEffect, transform.position, Quaternion.identity);
            gg1.Play();
            Destroy(this.gameObject);
            // Returns so that ID 123 skips the reversed grow animation below.
            yield break;
        }
        yield return new WaitForSeconds(0.05f);
        Animator am = transform.Find("body").gameObject.GetComponent<Animator>();
        am.StartPlayback();
        am.Play("anim_grow", 0, 1f); // 从动画的最后一帧开始播放
        am.speed = -2f; // 将播放速度设置为负值，使动画反向播放     
        yield return new WaitForSeconds(0.4f);
        // The reversed grow animation has run for 0.4s by this point; the effect plays and the
        // plant is removed 0.05s later.
        ParticleSystem gg = Instantiate(vanishEffect, transform.position, Quaternion.identity);
        gg.Play();
        yield return new WaitForSeconds(0.05f); Destroy(this.gameObject);
    }
    IEnumerator StartWogua(GameObject zombiea)//抹茶芦荟，抹茶相关攻击
    {
        // zombiea must be non-null on entry. This first position is kept if the zombie is gone by
        // the time of the jump.
        Vector3 pos_1 = zombiea.transform.position;
        pos_1.y += 3f;
        pos_1.x -= 0.6f;
        AudioClip w2 = Resources.Load<AudioClip>("音频/squash_hmm");
        if (Random.Range(0, 2) == 0)
        {
            w2 = Resources.Load<AudioClip>("音频/squash_hmm2");
        }
        AudioSource wan = this.gameObject.GetComponent<AudioSource>();
        wan.clip = w2;
        wan.Play();
        yield return new WaitForSeconds(1.5f);
        GetComponent<PlantMaterial>().SetSortingOrder(900);
        foreach (GameObject comi in GameObject.FindGameObjectsWithTag("gezi"))
        {
            gezi r = comi.GetComponent<gezi>();
            // Marks this plant's grid cell as empty, then removes the BoxCollider and the Circle
            // child before the jump.
            if (r.geziX == this.x & r.geziY == this.y)
            {
                r.thisHavePlant = false;
            }
        }
        Destroy(GetComponent<BoxCollider>());
        Destroy(transform.Find("Circle").gameObject);
        Animator am = transform.Find("body").gameObject.GetComponent<Animator>();
        am.speed = 2.5f;
        am.CrossFade("anim_jumpup", 0f);
        //初始化地点偏移
        if (zombiea != null)
        {
            // Recomputed after the 1.5s wait so the jump aims at the zombie's current position. A
            // destroyed zombie compares equal to null, which leaves the earlier position in place.
            pos_1 = zombiea.transform.position;
            pos_1.y += 3f;
            pos_1.x -= 0.6f;
        }
        //植物向上移动
        transform.DOLocalMove(pos_1, 0.666f).SetEase(Ease.InCubic);
        //判断如果是小旋涡草或者青莲灰，延迟上升，因为要把森林小鬼抓进嘴巴里
        if (ID == 36 || ID == 72)
        {
            // ID 36 stays up 8s longer and ID 72 stays up 12s longer, both before the shared 0.8s
            // wait.
            yield return new WaitForSeconds(8.0f);
            if (ID == 72)
            {
                yield return new WaitForSeconds(4.0f);
            }
        }
        yield return new WaitForSeconds(0.8f);
        am.CrossFade("anim_jumpdown", 0f);
        // Drops to pos_1.y − 2.5, which is 0.5 above the y that pos_1 was built from.
        transform.DOLocalMoveY(pos_1.y - 2.5f, 0.233f).SetEase(Ease.InOutQuad);
        yield return new WaitForSeconds(0.222f);
        w2 = Resources.Load<AudioClip>("音频/gargantuar_thump");
        wan.clip = w2;
        wan.Play();
        GameObject[] zgg = GameObject.FindGameObjectsWithTag("Zombie");
        for (int i = 0; i < zgg.Length; i++)
        {
            Zombie zh = zgg[i].GetComponent<Zombie>();
            if (zh.line == y)
            {
                // Hits only zombies on row y whose x lies between 0.5 left and 1.3 right of the
                // plant.
                if (zgg[i].transform.position.x < this.gameObject.transform.position.x + 1.3f && zgg[i].transform.position.x > this.gameObject.transform.position.x - 0.5f)
                {
                    // For combined HP up to 1800: ZombieHp 1000 with no armour takes 900. Ids 20,
                    // 22, 23, 24 and 25 then also take their remaining ZombieHp. The second test
                    // below reads HP after this damage.
                    if (zh.oneDefHp + zh.ZombieHp <= 1800)
                    {
                        if (zh.oneDefHp > 0)
                        {
                            zh.TakeDamage((int)(zh.ZombieHp * 0.9f + zh.oneDefHp), 1, true);
                        }
                        zh.TakeDamage((int)(zh.ZombieHp * 0.9f), 1, true);
                        if (zh.Id == 23 || zh.Id == 24 || zh.Id == 25 || zh.Id == 20 || zh.Id == 22) { zh.TakeDamage(zh.ZombieHp, 1, true); }
                    }
                    if (zh.oneDefHp + zh.ZombieHp > 1800)
                    {
                        // Zombies with more combined HP take a flat 1800.
                        zh.TakeDamage(1800, 1, true);
                    }
                }
            }
        }
        if (ID == 72)//森林小鬼角色怎么不等别的植物砸，直接砸队友？
        {
            //第一批范围判定
            GameObject dd = Instantiate(Resources.Load<GameObject>("效果/EndEffectA"));
            dd.transform.position = new Vector3(transform.position.x, transform.position.y - 0.33f, transform.position.z);
            Destroy(dd, 5f);
            Vector3 spherePosition = gameObject.transform.position; // 圆心位置
            float sphereRadius = 4.5f; // 圆半径
                                       // 使用 Physics.OverlapSphere 进行圆范围检测
            Collider[] colliders = Physics.OverlapSphere(spherePosition, sphereRadius);
            for (int i = 0; i < colliders.Length; i++)
            {
                if (colliders[i].CompareTag("Zombie"))
                {
                    // 这里是僵尸进入范围后的代码
                    Zombie wohuiErye = colliders[i].gameObject.GetComponent<Zombie>();
                    bool noHui = false;
                    if (wohuiErye.noHui == true)
                    {
                        noHui = true;
                        // Zombies flagged noHui never reach SpawnHui. Ids 14, 15, 16, 27 and 29
                        // lose their armour and are left with 20 ZombieHp. Ids 20 and 22–25 take
                        // up to 1800 with damage type 0, and other noHui zombies are untouched.
                        if (wohuiErye.Id == 14 || wohuiErye.Id == 15 || wohuiErye.Id == 16 || wohuiErye.Id == 29 || wohuiErye.Id == 27)
                        {
                            if (wohuiErye.oneDefHp > 0)
                            {
                                wohuiErye.TakeDamage(wohuiErye.oneDefHp, 0, true);
                            }
                            wohuiErye.TakeDamage(wohuiErye.ZombieHp - 20, 0, true);
                        }
                        if (wohuiErye.Id == 20 || wohuiErye.Id == 22 || wohuiErye.Id == 23 || wohuiErye.Id == 24 || wohuiErye.Id == 25)
                        {
                            if (wohuiErye.ZombieHp <= 1800)
                            {
                                wohuiErye.TakeDamage(wohuiErye.ZombieHp, 0, true);
                            }
                            if (wohuiErye.ZombieHp > 1800)
                            {
                                wohuiErye.TakeDamage(1800, 0, true);
                            }
                        }
                    }
                    if (noHui == false)
                    {
                        // Unflagged zombies with combined HP up to 1800 get SpawnHui instead of
                        // damage, while heavier ones take 1800.
                        if (wohuiErye.ZombieHp + wohuiErye.oneDefHp <= 1800)
                        {
                            wohuiErye.SpawnHui();
                        }
                        else if (wohuiErye.ZombieHp + wohuiErye.oneDefHp > 1800)
                        {
                            wohuiErye.TakeDamage(1800, 1, true);
                        }
                    }
                }
            }
        }
        if (ID == 62)//全息异灵猪的攻击，以后放函数里，因为其他红莲灰也可以用吃
        {
            yield return new WaitForSeconds(0.2f);
            // Fifteen rings 0.2s apart after a 0.2s lead-in give 3.2s of fire, followed by 1.3s
            // before removal.
            for (int i = 0; i < 15; i++)
            {
                yield return new WaitForSeconds(0.2f);
                // 重复生成物体
                for (int i2 = 0; i2 < objectCount; i2++)
                {
                    // 计算物体的位置
                    float angle = i2 * Mathf.PI * 2 / objectCount;
                    // With objectCount 10 and radius 5, object 1 sits at angle 0.628 rad. Its
                    // offset from the centre is (4.05, 2.94), and the centre is 0.05 right of and
                    // 0.22 below the plant.
                    Vector3 spawnPosition = new Vector3(transform.position.x + 0.05f + Mathf.Cos(angle) * radius, transform.position.y - 0.22f + Mathf.Sin(angle) * radius, 0f);

                    // 生成物体
                    GameObject spawnedObject = ObjectPool.Instantiate(prefab);
                    spawnedObject.transform.position = spawnPosition;
                    spawnedObject.GetComponent<zidan>().yundongState = 4;
                    Vector3 center = new Vector3(transform.position.x + 0.05f, transform.position.y - 0.22f, 0f);
                    // 计算子弹的运动方向
                    Vector3 direction = (center - spawnedObject.transform.position).normalized;
                    // direction points toward the centre, so -direction turns each object's up
                    // axis to face outward from the ring.
                    spawnedObject.transform.rotation = Quaternion.LookRotation(Vector3.forward, -direction);

                }
            }
            yield return new WaitForSeconds(1.3f);
            Destroy(gameObject);
        }
        // Other IDs are removed 0.8s after the slam; ID 62 has already destroyed itself above.
        yield return new WaitForSeconds(0.8f);
        Destroy(this.gameObject);
    }
}
