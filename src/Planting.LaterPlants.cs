/*
 * Runs per-plant behaviours for the Planting class, chosen in many places by ID, and shares timing
 * and state fields across them. Most attack routines share one pattern. They wait until liveTime
 * reaches shootTime, reset liveTime, and scan every object tagged "Zombie" for one whose line and
 * x position fall inside a window around this plant. If one is found, they start a coroutine that
 * plays a "body" Animator state, waits, loads a clip from Resources and spawns projectiles or
 * applies damage. Other routines heal nearby plants, spawn a charmed zombie, run a timed shield,
 * regenerate HP after a quiet spell, or swap sprites and animations as HP falls. Counters such as
 * cishu, _cishu, _jishu, _shangHp and _tietuNumber carry each routine's progress from one call to
 * the next.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public partial class Planting : MonoBehaviour
{
    /// <summary>
    /// Coroutine that plays vanishEffect, waits 0.52 s, then spawns either zidan or zidan2 at this
    /// x and the height returned by Zombie.lineGetY(y), and calls meihuo and SetLine on the new
    /// Zombie.
    /// </summary>
    IEnumerator emotallnut()
    {
        Instantiate(vanishEffect, transform.position, Quaternion.identity);
        yield return new WaitForSeconds(0.52f);
        float zombiePosY = Zombie.lineGetY(y);
        Vector3 createPos = new Vector3(transform.position.x, zombiePosY, 0);
        GameObject zp = zidan;
        // The integer Random.Range excludes its upper bound, so this yields 0 or 1 and each prefab
        // is picked with even chance.
        if (Random.Range(0, 2) == 0)
        {
            zp = zidan2;
        }
        Zombie todayZombie = Instantiate(zp, createPos, Quaternion.identity).GetComponent<Zombie>();
        todayZombie.meihuo();
        todayZombie.SetLine(y);
        // The count is raised before the sorting order is computed, so each new zombie in that
        // line sorts above earlier ones; for y = 2 and a new count of 3, the order is
        // (2*2+1)*100+3 = 503.
        main.lineZombieCount[y]++;
        todayZombie.SetSortingOrder((2 * y + 1) * 100 + main.lineZombieCount[y]);
    }

    /// <summary>
    /// Each time liveTime reaches 0.8 it is reset, and every non-null entry from
    /// gezi.GetGeziPlant(x, y) gains 110 HP, capped at that plant's maxHP. Each non-null entry must
    /// carry a Planting component.
    /// </summary>
    void flyApple()
    {
        if (liveTime >= 0.8f)
        {
            liveTime = 0;
            foreach (GameObject plantGo in gezi.GetGeziPlant(x, y))
            {
                if (plantGo == null)
                {
                    continue;
                }
                Planting plant = plantGo.GetComponent<Planting>();
                plant.HP += 110;
                // Clamp after adding, e.g. HP 250 with maxHP 300 becomes 360 and is then set to
                // 300.
                if (plant.HP >= plant.maxHP)
                {
                    plant.HP = plant.maxHP;
                }
            }
        }
    }

    void baohusan()
    {
        // Only ID 153 arms itself from the timer; for other IDs normalBool is never set in this
        // method, so the block below waits for it to be set elsewhere.
        if (ID == 153)
        {
            if (liveTime >= shootTime&&!normalBool)
            {
                normalBool = true;
                liveTime = 0;
            }
        }
        // _normalBool stops a second activation from starting during the 0.475 s window, until
        // baohusan2 clears both flags.
        if (normalBool&&!_normalBool)
        {
            // The check comes before cishu++, so ID 150 activates on counts 1, 2 and 3 and returns
            // on every call after that.
            if(cishu>2&&ID==150)
                return;
            cishu++;
            audioS.Play();
            _normalBool = true;
            ziwuti.SetActive(true);
            thisAm.Play("anim_block");
            thisAm.speed = 2;
            // baohusan2 always ends the activation; only ID 153 adds the projectile ring from
            // baohusan3.
            StartCoroutine(baohusan2());
            if(ID==153)
                StartCoroutine(baohusan3());
        }
    }

    /// <summary>
    /// After 0.25 s, places 20 projectiles evenly, 18 degrees apart, on a circle of radius 0.7
    /// around the point offset (0.05, -0.22) from this plant. Each is a random zidanji prefab with
    /// yundongState 4 and speed 7.
    /// </summary>
    IEnumerator baohusan3()
    {
        yield return new WaitForSeconds(0.25f);
        for (int i = 0; i < 20; i++)
        {
            float angle = i * Mathf.PI * 2 / 20;
            Vector3 createPos = new Vector3(transform.position.x + 0.05f + Mathf.Cos(angle) * 0.7f, transform.position.y - 0.22f + Mathf.Sin(angle) * 0.7f, 0);
            GameObject cr = ObjectPool.Instantiate(zidanji[Random.Range(0, zidanji.Length)]);
            cr.transform.position = createPos;
            zidan z = cr.GetComponent<zidan>();
            z.yundongState = 4;
            z.speed = 7;
            Vector3 dir = new Vector3(transform.position.x + 0.05f, transform.position.y - 0.22f, 0) - cr.transform.position;
            Vector3 direction = dir.normalized;
            // dir points from the projectile to the centre, so -direction is used as the up axis
            // and each projectile faces outward; for i = 5 the angle is pi/2, the projectile sits
            // 0.7 above the centre, and up becomes (0, 1).
            cr.transform.rotation = Quaternion.LookRotation(Vector3.forward, -direction);

        }
    }

    /// <summary>
    /// Ends an activation after 0.475 s by hiding ziwuti and clearing both flags so baohusan can
    /// fire again. For ID 150 it then shows the break sprite that matches the number of uses so
    /// far.
    /// </summary>
    IEnumerator baohusan2()
    {
        yield return new WaitForSeconds(0.475f);
        ziwuti.SetActive(false);
        normalBool = false;
        _normalBool = false;
        if (ID != 150)
        {
            yield break;
        }
        // cishu was already raised in baohusan, so the first use shows breakImage1. prss1 needs at
        // least three entries for the third case.
        if (cishu == 1)
        {
            spr1.sprite = breakImage1;
            prss1[0].sprite = breakImage1;
        }
        if (cishu == 2)
        {
            spr2.sprite = breakImage2;
            prss1[1].sprite = breakImage2;
        }
        if (cishu == 3)
        {
            spr3.sprite = breakImage3;
            prss1[2].sprite = breakImage3;
            // After the third use the sprites are fully broken and yeziBaohusan is cleared.
            yeziBaohusan = false;
        }
    }

    void panduola()
    {
        // After five bursts the plant removes itself. Unity applies Destroy at the end of the
        // frame, so the rest of this call still runs.
        if (_cishu >= 5)
        {
            Vector3 p = gameObject.transform.position;
            Instantiate(vanishEffect, p, Quaternion.identity);
            Destroy(gameObject);
        }
        // The timer gates bursts at 0.25 s intervals, and each burst that passes raises _cishu by
        // one.
        if (liveTime < 0.25f)
        {
            return;
        }
        liveTime = 0;
        _cishu++;
        // Same outward ring as baohusan3, but with 25 projectiles 14.4 degrees apart.
        for (int i = 0; i < 25; i++)
        {
            float angle = i * Mathf.PI * 2 / 25;
            Vector3 createPos = new Vector3(transform.position.x + 0.05f + Mathf.Cos(angle) * 0.7f, transform.position.y - 0.22f + Mathf.Sin(angle) * 0.7f, 0);
            GameObject cr = ObjectPool.Instantiate(zidanji[Random.Range(0, zidanji.Length)]);
            cr.transform.position = createPos;
            zidan z = cr.GetComponent<zidan>();
            z.yundongState = 4;
            z.speed = 7;
            Vector3 dir = new Vector3(transform.position.x + 0.05f, transform.position.y - 0.22f, 0) - cr.transform.position;
            Vector3 direction = dir.normalized;
            cr.transform.rotation = Quaternion.LookRotation(Vector3.forward, -direction);
        }
    }

    /// <summary>
    /// On each shootTime interval, places the card prefab at index 23 of kacao's guanqiaStart.cards
    /// at this plant's position, so cards must hold at least 24 entries. The flags mark the card as
    /// one created by a plant.
    /// </summary>
    void hanbinghua()
    {
        if (liveTime >= shootTime)
        {
            liveTime = 0;
            Vector3 p = gameObject.transform.position;
            Instantiate(vanishEffect, p, Quaternion.identity);
            GameObject zp = kacao.GetComponent<guanqiaStart>().cards[23];
            CardClick card1 = Instantiate(zp, p, Quaternion.identity).GetComponent<CardClick>();
            card1.isLinshi = true;
            card1.cardState = 1;
            card1.linshiID = 1;
            card1.isPlantIns = true;
        }
    }
    /// <summary>
    /// Fires only when a zombie in line y-1, y or y+1 lies between 0.5 left of this plant and x =
    /// 9.4. liveTime is reset before the scan, so a miss costs a full shootTime before the next
    /// check.
    /// </summary>
    void PaiJiPao()
    {
        if (liveTime >= shootTime)
        {
            liveTime = 0;
            GameObject[] zombie = GameObject.FindGameObjectsWithTag("Zombie");
            bool haveZombie = false;
            for (int i = 0; i < zombie.Length; ++i)
            {
                Zombie zom = zombie[i].GetComponent<Zombie>();
                if (zom.line == y)
                {
                    if (zombie[i].transform.position.x < 9.4f && zombie[i].transform.position.x > gameObject.transform.position.x - 0.5f)
                    {
                        haveZombie = true;
                    }
                }
                if (y + 1 == zom.line)
                {
                    if (zombie[i].transform.position.x < 9.4f && zombie[i].transform.position.x > gameObject.transform.position.x - 0.5f)
                    {
                        haveZombie = true;
                    }
                }
                if (y - 1 == zom.line)
                {
                    if (zombie[i].transform.position.x < 9.4f && zombie[i].transform.position.x > gameObject.transform.position.x - 0.5f)
                    {
                        haveZombie = true;
                    }
                }
            }
            if (!haveZombie)
            {
                return;
            }
            
            // Requires a child named "body" with an Animator. The volley itself is timed by
            // StartPaiJiPao, not by the animation.
            Animator am = gameObject.transform.Find("body").GetComponent<Animator>();
            StartCoroutine(StartPaiJiPao());
            am.CrossFade("anim_shooting", 0.1f);
            am.speed = 1f;
        }
    }

    /// <summary>
    /// Fires a volley across lines y-1, y+1 and y. ID 109 waits an extra 0.11 s and sends three
    /// shots, any of which may be zidan2. Other IDs send those three plus three more zidan shots
    /// with randomX set.
    /// </summary>
    IEnumerator StartPaiJiPao()
    {
        yield return new WaitForSeconds(0.54f);
        if (ID == 109)
        {
            yield return new WaitForSeconds(0.11f);
        }
        AudioClip ac = Resources.Load<AudioClip>("音频/throw2");
        AudioSource aso = gameObject.GetComponent<AudioSource>();
        aso.clip = ac;
        aso.Play();
        GameObject pea = zidan;
        Vector3 vc = gameObject.transform.position;
        vc.x += 0.1f;
        vc.y += 0.3f;
        // For ID 109 at position (px, py) the first shot starts at (px-0.05, py+1.05). The
        // following shots shift x by +0.2 and then -0.4, to px+0.15 and px-0.25.
        if (ID == 109)
        {
            vc.x -= 0.15f;
            vc.y += 0.75f;
        }
        if (ID == 108)
        {
            vc.y -= 0.09f;
        }
        GameObject bulletPrefab2 = pea;
        if (ID == 109)
        {
            // Chance is 1 in 3 here and for the second shot, and 1 in 2 for the third.
            if (Random.Range(0, 3) == 0)
            {
                bulletPrefab2 = zidan2;
            }
        }
        GameObject bullet = ObjectPool.Instantiate(bulletPrefab2);
        bullet.transform.position = vc;
        zidan zd = bullet.GetComponent<zidan>();
        zd.yundongState = 1;
        zd.changeLine = true;
        // In the top line (y = 0) the shot meant for y-1 stays in line y, and a 0.05 s pause
        // separates it from the shot aimed at y. The y+1 shot uses 4 as the matching edge.
        if (y != 0)
        {
            zd.Line = y - 1;
        }
        else
        {
            zd.Line = y;
            yield return new WaitForSeconds(0.05f);
        }

        bulletPrefab2 = pea;
        if (ID == 109)
        {
            if (Random.Range(0, 3) == 0)
            {
                bulletPrefab2 = zidan2;
            }
        }
        bullet = ObjectPool.Instantiate(bulletPrefab2);
        if (ID == 109)
        {
            vc.x += 0.2f;
        }
        bullet.transform.position = vc;
        zd = bullet.GetComponent<zidan>();
        if (y != 4)
        {
            zd.Line = y + 1;
        }
        else
        {
            zd.Line = y;
            yield return new WaitForSeconds(0.05f);
        }
        zd.yundongState = 1;
        zd.changeLine = true;

        bulletPrefab2 = pea;
        if (ID == 109)
        {
            if (Random.Range(0, 2) == 0)
            {
                bulletPrefab2 = zidan2;
            }
        }
        bullet = ObjectPool.Instantiate(bulletPrefab2);
        if (ID == 109)
        {
            vc.x -= 0.4f;
        }
        bullet.transform.position = vc;
        zd = bullet.GetComponent<zidan>();
        zd.Line = y;
        zd.changeLine = true;
        zd.yundongState = 1;
        if(ID==109)
            yield break;

        // Reached only by IDs other than 109. These three reuse the last vc and the same line
        // targets, but set randomX.
        bullet = ObjectPool.Instantiate(pea);
        bullet.transform.position = vc;
        zd = bullet.GetComponent<zidan>();
        if (y != 0)
        {
            zd.Line = y - 1;
        }
        else
        {
            zd.Line = y;
            yield return new WaitForSeconds(0.05f);
        }
        zd.yundongState = 1;
        zd.changeLine = true;
        zd.randomX = true;

        bullet = ObjectPool.Instantiate(pea);
        bullet.transform.position = vc;
        zd = bullet.GetComponent<zidan>();
        if (y != 4)
        {
            zd.Line = y + 1;
        }
        else
        {
            zd.Line = y;
            yield return new WaitForSeconds(0.05f);
        }
        zd.yundongState = 1;
        zd.changeLine = true;
        zd.randomX = true;

        bullet = ObjectPool.Instantiate(pea);
        bullet.transform.position = vc;
        zd = bullet.GetComponent<zidan>();
        zd.Line = y;
        zd.yundongState = 1;
        zd.changeLine = true;
        zd.randomX = true;
    }
    /// <summary>
    /// Sets boomTime to 2 on this plant and on each LivePlant whose x is one step left or right of
    /// this one with the same y. Because &amp;&amp; binds tighter than ||, the test reads as (x+1,
    /// y) or (x-1, y).
    /// </summary>
    void giveBoom()
    {
        boomTime = 2;
        foreach (GameObject liveGo in GameObject.FindGameObjectsWithTag("LivePlant"))
        {
            Planting liveP = liveGo.GetComponent<Planting>();
            if(liveP.x==x+1&&liveP.y==y || liveP.x == x - 1 && liveP.y == y)
            {
                liveP.boomTime = 2;
            }
        }
    }
    /// <summary>
    /// Same-line version of the timer and target check. The projectile comes from StartDongqing
    /// after its delay.
    /// </summary>
    void Dongqing()
    {
        if (liveTime >= shootTime)
        {
            liveTime = 0;
            GameObject[] zombie = GameObject.FindGameObjectsWithTag("Zombie");
            bool haveZombie = false;
            for (int i = 0; i < zombie.Length; ++i)
            {
                Zombie zom = zombie[i].GetComponent<Zombie>();
                if (y == zom.line)
                {
                    if (zombie[i].transform.position.x < 9.4f && zombie[i].transform.position.x > gameObject.transform.position.x - 0.5f)
                    {
                        haveZombie = true;
                    }
                }
            }
            if (!haveZombie)
            {
                return;
            }
            Animator am = gameObject.transform.Find("body").GetComponent<Animator>();
            StartCoroutine(StartDongqing());
            am.CrossFade("anim_shooting", 0.1f);
            am.speed = 1f;
        }
    }

    /// <summary>
    /// Waits 0.645 s, or 0.845 s for ID 106, then drops the shot if shanHu is set at that moment.
    /// Otherwise plays the throw sound and sends one zidan along line y from (+0.5, +1.4), or +1.15
    /// high for ID 106.
    /// </summary>
    IEnumerator StartDongqing()
    {
        yield return new WaitForSeconds(0.645f);
        if (ID == 106)
        {
            yield return new WaitForSeconds(0.2f);
        }
        if (shanHu)
        {
            yield break;
        }
        AudioClip ac = Resources.Load<AudioClip>("音频/throw2");
        AudioSource aso = gameObject.GetComponent<AudioSource>();
        aso.clip = ac;
        aso.Play();
        GameObject pea = zidan;
        Vector3 vc = gameObject.transform.position;
        vc.x += 0.5f;
        vc.y += 1.4f;
        if (ID == 106)
        {
            vc.y -= 0.25f;
        }
        GameObject bullet = ObjectPool.Instantiate(pea);
        bullet.transform.position = vc;
        zidan zd = bullet.GetComponent<zidan>();
        zd.Line = y;
        zd.yundongState = 1;
    }

    void SShou()
    {
        // The reach ahead of the plant shrinks from 4.5 to 2.7 when shootTime exceeds 5. StartShou
        // uses its own threshold of 3 and a base of 5, so shootTime 4 triggers here within 4.5
        // while the kill reaches only 2.7.
        float shootDis = 4.5f;
        if (shootTime > 5)
        {
            shootDis = 2.7f;
        }
        if (liveTime >= shootTime)
        {
            liveTime = 0;
            GameObject[] zombie = GameObject.FindGameObjectsWithTag("Zombie");
            bool haveZombie = false;
            for (int i = 0; i < zombie.Length; ++i)
            {
                Zombie zom = zombie[i].GetComponent<Zombie>();
                if (y == zom.line)
                {
                    if (zombie[i].transform.position.x < 9.4f && zombie[i].transform.position.x > gameObject.transform.position.x - 0.5f && zombie[i].transform.position.x < gameObject.transform.position.x + shootDis)
                    {
                        haveZombie = true;
                    }
                }
            }
            if (!haveZombie)
            {
                return;
            }
            StartCoroutine(StartShou());
        }
    }

    /// <summary>
    /// Tracks HP in two phases. While normalBool is false, HP above 4000 belongs to the outer
    /// layer, and the layer's sprite changes as the remainder a = HP-4000 falls below 2666.7 and
    /// then 1333.3. For HP 5000, a is 1000 and breakImage6 is shown.
    /// </summary>
    void NutSnow()
    {
        if (!normalBool)
        {
            if (HP > 4000)
            {
                int a = HP - 4000;
                if(a<4000/3f)
                    ziwuti3.GetComponent<SpriteRenderer>().sprite = breakImage6;
                else if(a<4000/3f*2)
                    ziwuti3.GetComponent<SpriteRenderer>().sprite = breakImage5;
            }
            else
            {
                // One-way switch: at HP 4000 or below, the outer layer objects are hidden and
                // normalBool is set, so later calls use only the inner thresholds.
                ziwuti2.SetActive(false);
                ziwuti3.SetActive(false);
                normalBool = true;
                isTallNut = false;
            }
        }
        else
        {
            // Inner thresholds on raw HP: below 1333.3 shows breakImage2, and below 2666.7 shows
            // breakImage1.
            if (HP < 4000 / 3f)
            {
                ziwuti.GetComponent<SpriteRenderer>().sprite = breakImage2;
            }
            else if (HP < 4000 / 3f * 2)
            {
                ziwuti.GetComponent<SpriteRenderer>().sprite = breakImage1;
            }
        }
    }

    /// <summary>
    /// Plays the attack state, waits 0.4 s, then scans again, because zombies may have moved.
    /// Zombies flagged falseDie are skipped.
    /// </summary>
    IEnumerator StartShou()
    {
        Animator am = gameObject.transform.Find("body").GetComponent<Animator>();
        am.CrossFade("anim_gongji", 0.1f);
        yield return new WaitForSeconds(0.4f);
        bool shotSuccess = false;
        float shootDis = 5;
        if (shootTime > 3)
        {
            shootDis = 2.7f;
        }
        PlayPlantAudio("音频/butter");
        GameObject[] zombie = GameObject.FindGameObjectsWithTag("Zombie");
        for (int i = 0; i < zombie.Length; ++i)
        {
            Zombie zom = zombie[i].GetComponent<Zombie>();
            if (y == zom.line && !shotSuccess && !zom.falseDie)
            {
                if (zombie[i].transform.position.x < 9.4f && zombie[i].transform.position.x > gameObject.transform.position.x - 0.5f && zombie[i].transform.position.x < gameObject.transform.position.x + shootDis)
                {
                    killTheZombie(zom);
                    // With shootTime of 3 or less only the first zombie in range is killed.
                    // Otherwise every zombie in line y within range is killed.
                    if (shootTime <= 3)
                    {
                        shotSuccess = true;
                        yield break;
                    }
                }
            }
        }
    }
    /// <summary>
    /// One-shot area effect: zombies in lines y-1 to y+1 whose x lies between 1.9 behind and 2.69
    /// ahead of the plant get DuTime raised to 20, and the plant then removes itself.
    /// </summary>
    void dlj33()
    {
        GameObject[] zombie = GameObject.FindGameObjectsWithTag("Zombie");
        for (int i = 0; i < zombie.Length; ++i)
        {
            Vector3 p = zombie[i].transform.position;
            p.y += 1;
            Zombie zom = zombie[i].GetComponent<Zombie>();
            if (zom.line == y || zom.line == y - 1 || zom.line == y + 1)
            {
                // The <= 20 test keeps any DuTime already above 20 from being lowered.
                if (zombie[i].transform.position.x < gameObject.transform.position.x + 2.69f && zombie[i].transform.position.x > gameObject.transform.position.x - 1.9f && zom.DuTime <= 20)
                {
                    zom.DuTime = 20;
                }
            }
        }
        Instantiate(vanishEffect, transform.position, Quaternion.identity);
        Destroy(gameObject);
    }
    void Daliju()
    {
        // Only the _daliju flag gates the burst, and dlj33 destroys the plant once it has run.
        if (_daliju)
        {
            dlj33();
        }
        
    }
    /// <summary>
    /// Regenerates HP once the plant has gone a while without losing HP. _shangHp holds the HP from
    /// the previous call, so any drop resets _jishu.
    /// </summary>
    void caoben()
    {
        _liveTime2 += Time.deltaTime;
        _jishu++;
        if (HP < _shangHp)
        {
            _jishu = 0;
        }
        if (HP >= _shangHp)
        {
            // On a call without loss _jishu rises twice, here and in the increment above. After a
            // reset it reaches 50 after 25 such calls.
            _jishu++;
        }

        // Heals 21 HP, or 4 for ID 101, at most once per 0.05 s of accumulated time while HP is
        // below maxHP. _liveTime2 keeps growing while the count is low, so the first heal can come
        // at once.
        if (_jishu >= 50 && HP<maxHP && _liveTime2>=0.05f&&ID!=101)
        {
            _liveTime2 = 0;
            HP += 21;
        }
        if (_jishu >= 50 && HP < maxHP && _liveTime2 >= 0.05f && ID == 101)
        {
            _liveTime2 = 0;
            HP += 4;
        }
        _shangHp = HP;
    }

    /// <summary>
    /// Plays the shooting state at speed 2.4, waits 0.35 s and plays the fume clip at a random
    /// pitch. It then either fires one projectile (ID 142 with isShadow) or damages every zombie in
    /// reach.
    /// </summary>
    IEnumerator dpShoot()
    {
        Transform tra = gameObject.transform.Find("body");
        Animator am = tra.GetComponent<Animator>();
        am.CrossFade("anim_shooting", 0.1f);
        am.speed = 0.25f*9.6f;
        yield return new WaitForSeconds(0.25f * 1.4f);
        AudioClip ac = Resources.Load<AudioClip>("音频/fume");
        AudioSource aso = gameObject.GetComponent<AudioSource>();
        aso.clip = ac;
        aso.pitch = Random.Range(0.9f, 1.1f);
        aso.Play();
        Vector3 pos = transform.position;
        pos.x += 1.2f;
        pos.y += 0.1f;
        if (ID == 142 && isShadow)
        {
            Instantiate(zidan, pos, Quaternion.identity).GetComponent<zidan>().Line = y;
            yield return new WaitForSeconds(0.3f);
            am.CrossFade("anim_idle", 0.1f);
            am.speed = Random.Range(0.95f, 1.06f);
            yield break;
        }
        Instantiate(vanishEffect, pos, Quaternion.identity);
        // ID 143 adds two more effects, 2.3 above and 2.2 below the first, because +2.3 is
        // followed by -4.5.
        if (ID == 143)
        {
            pos.y += 2.3f;
            Instantiate(vanishEffect, pos, Quaternion.identity);
            pos.y -= 4.5f;
            Instantiate(vanishEffect, pos, Quaternion.identity);
        }
        GameObject[] zombie = GameObject.FindGameObjectsWithTag("Zombie");
        for (int i = 0; i < zombie.Length; ++i)
        {
            Zombie zom = zombie[i].GetComponent<Zombie>();
            bool attack = false;
            // Same window as daPenShoot: line y (also y±1 for ID 143), x from 0.5 behind the plant
            // to 9.4, and within 6.8 ahead unless the plant is a shadow ID 143.
            if (y == zom.line || ID == 143 && (y == zom.line + 1 || y == zom.line - 1))
            {
                if (zombie[i].transform.position.x < 9.4f && zombie[i].transform.position.x > transform.position.x - 0.5f)
                {
                    if (zombie[i].transform.position.x < transform.position.x + 6.8f || (ID == 143 && isShadow))
                    {
                        attack = true;
                    }
                }
            }
            if (attack)
            {
                // ID 88 falls into the else branch below too, so it both raises iceTime to at
                // least 8 and deals 20 damage.
                if (ID == 88)
                {
                    if (zom.iceTime < 8)
                    {
                        zom.iceTime = 8;
                    }

                }
                if (ID == 89)
                {
                    int fs = 20;
                    if (zom.haveElc)
                    {
                        fs = 150;
                    }
                    if (!zom.haveElc)
                    {
                        // Integer Random.Range(0, 15) returns 1 with chance 1 in 15. Once haveElc
                        // is set, later hits from ID 89 deal 150 instead of 20.
                        zom.haveElc = Random.Range(0, 15) == 1;
                    }
                    zom.TakeDamage(fs, 1, true);
                }
                else
                {
                    int fs = 20;
                    // Damage by ID: 142 deals 90, 143 deals 175, a shadow 143 deals 100, and any
                    // other ID deals 20.
                    if (ID == 142)
                    {
                        fs = 90;
                    }
                    if (ID == 143)
                    {
                        fs = 175;
                    }
                    if (ID == 143 && isShadow)
                    {
                        fs = 100;
                    }
                    zom.TakeDamage(fs, 1, true);
                }
            }
        }
        yield return new WaitForSeconds(0.3f);
        float r = Random.Range(0.95f, 1.06f);
        am.CrossFade("anim_idle", 0.1f);
        am.speed =r;
    }
    /// <summary>
    /// Same timer and window as dpShoot. The window is applied again after the coroutine's delay.
    /// </summary>
    void daPenShoot()
    {
        if (liveTime >= shootTime)
        {
            liveTime = 0;
            GameObject[] zombie = GameObject.FindGameObjectsWithTag("Zombie");
            bool haveZombie = false;
            for (int i = 0; i < zombie.Length; ++i)
            {
                Zombie zom = zombie[i].GetComponent<Zombie>();
                if (y == zom.line || ID == 143 && (y == zom.line + 1 || y == zom.line - 1))
                {
                    if (zombie[i].transform.position.x < 9.4f && zombie[i].transform.position.x > gameObject.transform.position.x - 0.5f)
                    {
                        if (zombie[i].transform.position.x < gameObject.transform.position.x + 6.8f || (ID == 143 && isShadow))
                        {
                            haveZombie = true;
                        }
                    }
                }
            }
            if (!haveZombie)
            {
                return;
            }
            StartCoroutine(dpShoot());
        }
    }

    /// <summary>
    /// Hits both sides of the plant: after 0.35 s every zombie in line y with x between 6.9 behind
    /// and 6.8 ahead (and below 9.4) takes 20 damage.
    /// </summary>
    IEnumerator dp2Shoot()
    {
        Animator am = gameObject.transform.Find("body").GetComponent<Animator>();
        am.CrossFade("anim_shooting", 0.1f);
        yield return new WaitForSeconds(0.25f * 1.4f);
        AudioClip ac = Resources.Load<AudioClip>("音频/fume");
        AudioSource aso = gameObject.GetComponent<AudioSource>();
        aso.clip = ac;
        aso.pitch = Random.Range(0.9f, 1.1f);
        aso.Play();

        Vector3 pos = transform.position;
        pos.x += 1.03f;
        pos.y += 0;
        Instantiate(vanishEffect, pos, Quaternion.identity);

        pos = transform.position;
        pos.x -= 0.7f;
        pos.y += 0;
        GameObject p1 = Instantiate(vanishEffect, pos, Quaternion.identity).gameObject;
        // Negating the x scale mirrors the second effect so it faces backward.
        p1.transform.localScale = new Vector3(-p1.transform.localScale.x, p1.transform.localScale.y, p1.transform.localScale.z);

        GameObject[] zombie = GameObject.FindGameObjectsWithTag("Zombie");
        for (int i = 0; i < zombie.Length; ++i)
        {
            Zombie zom = zombie[i].GetComponent<Zombie>();
            if (y == zom.line)
            {
                if (zombie[i].transform.position.x < 9.4f && zombie[i].transform.position.x > gameObject.transform.position.x - 6.9f && zombie[i].transform.position.x < gameObject.transform.position.x + 6.8f)
                {
                    int fs = 20;
                    zom.TakeDamage(fs, 1, true);
                }
            }
        }
    }

    void daPen2Shoot()
    {
        if (liveTime >= shootTime)
        {
            liveTime = 0;
            GameObject[] zombie = GameObject.FindGameObjectsWithTag("Zombie");
            bool haveZombie = false;
            for (int i = 0; i < zombie.Length; ++i)
            {
                Zombie zom = zombie[i].GetComponent<Zombie>();
                if (y == zom.line)
                {
                    if (zombie[i].transform.position.x < 9.4f && zombie[i].transform.position.x > gameObject.transform.position.x - 6.8f && zombie[i].transform.position.x < gameObject.transform.position.x + 6.8f)
                    {
                        haveZombie = true;
                    }
                }
            }
            if (!haveZombie)
            {
                return;
            }
            StartCoroutine(dp2Shoot());
        }
    }

    /// <summary>
    /// After 0.85 s plays the throw sound and sends one zidan along line y from (+0.7, -0.5).
    /// </summary>
    IEnumerator StartRongyuan()
    {
        Animator am = gameObject.transform.Find("body").GetComponent<Animator>();
        am.CrossFade("anim_shooting", 0.1f);
        yield return new WaitForSeconds(1.7f* 0.5f);
        AudioClip ac = Resources.Load<AudioClip>("音频/throw");
        AudioSource aso = gameObject.GetComponent<AudioSource>();
        aso.clip = ac;
        aso.Play();
        GameObject pea = zidan;
        Vector3 vc = gameObject.transform.position;
        vc.x += 0.7f;
        vc.y += -0.5f;

        GameObject bullet = ObjectPool.Instantiate(pea);
        bullet.transform.position = vc;
        zidan zd = bullet.GetComponent<zidan>();
        zd.Line = y;
    }

    void rongyuan()
    {
        if (liveTime >= shootTime)
        {
            liveTime = 0;
            GameObject[] zombie = GameObject.FindGameObjectsWithTag("Zombie");
            bool haveZombie = false;
            for (int i = 0; i < zombie.Length; ++i)
            {
                Zombie zom = zombie[i].GetComponent<Zombie>();
                if (zom.line == 1 || zom.line == 2 || zom.line == 3 || zom.line == 4 || zom.line == 5 || zom.line == 0)
                {
                    if (zombie[i].transform.position.x < 9.4f)
                    {
                        haveZombie = true;
                    }
                }
            }
            if (!haveZombie)
            {
                return;
            }
            StartCoroutine(StartRongyuan());
        }
    }

    /// <summary>
    /// Swaps the idle animation as HP falls below 2/3 and then 1/3 of maxHP, and passes the current
    /// normalizedTime so the loop keeps its phase. _tietuNumber only moves forward, 0 to 1 to 2.
    /// </summary>
    void xznut()
    {
        Animator am = transform.Find("body").gameObject.GetComponent<Animator>();

        // This needs stage 1, so a plant with maxHP 300 that drops straight to HP 90 switches to
        // anim_idle2 on one call and to anim_idle3 on the next.
        if (HP < maxHP / 3.0f && _tietuNumber == 1)
        {
            _tietuNumber = 2;
            AnimatorStateInfo animatorInfo = am.GetCurrentAnimatorStateInfo(0);

            float time = animatorInfo.normalizedTime;

            am.Play("anim_idle3", 0, time);
            return;
        }
        if (HP < maxHP / 1.5f && _tietuNumber == 0)
        {
            _tietuNumber = 1;
            AnimatorStateInfo animatorInfo = am.GetCurrentAnimatorStateInfo(0);

            float time = animatorInfo.normalizedTime;

            am.Play("anim_idle2", 0, time);
        }
    }

    /// <summary>
    /// After 0.48 s fires up to three shots: a straight one along line y (skipped for ID 68), one
    /// toward y-1 and one toward y+1.
    /// </summary>
    IEnumerator Startnml()
    {
        yield return new WaitForSeconds(0.48f);
        AudioClip ac = Resources.Load<AudioClip>("音频/throw");
        AudioSource aso = gameObject.GetComponent<AudioSource>();
        aso.clip = ac;
        aso.Play();
        GameObject pea = zidan;
        Vector3 vc = gameObject.transform.position;
        vc.x += 0.335f;
        vc.y += 0.101f;
        if (ID != 68)
        {

            GameObject bullet = ObjectPool.Instantiate(pea);
            bullet.transform.position = vc;
            zidan zd = bullet.GetComponent<zidan>();
            zd.Line = y;
        }

        vc = gameObject.transform.position;
        vc.x += 0.222f;
        vc.y += 0.445f;
        GameObject pea2 = ObjectPool.Instantiate(pea);
        pea2.transform.position = vc;
        zidan bl = pea2.GetComponent<zidan>();
        // In the top line the upper shot stays in line y with speed 5.555. Otherwise it is
        // assigned to y-1 and tweened up 1.35 over 0.3 s.
        if(y==0)
        {
            bl.Line = y;
            bl.speed = 5.555f;
        }
        if (y != 0)
        {
            bl.Line = y - 1;
            pea2.transform.DOMoveY(pea2.transform.position.y + 1.35f, 0.3f).SetEase(Ease.OutQuad).OnComplete(() =>
            {
                // transform here is this plant's, so the callback kills tweens on the plant rather
                // than on the projectile.
                transform.DOKill(false);
            });
        }
        vc = gameObject.transform.position;
        vc.x += 0.441f;
        vc.y -= 0.264f;
        GameObject pea3 = ObjectPool.Instantiate(pea);
        pea3.transform.position = vc;
        zidan bl2 = pea3.GetComponent<zidan>();
        if (y == 4)
        {
            bl2.Line = y;
            bl2.speed = 5.555f;
        }
        if (y != 4)
        {
            bl2.Line = y + 1;
            pea3.transform.DOMoveY(pea3.transform.position.y - 1.56f, 0.3f).SetEase(Ease.OutQuad).OnComplete(() =>
            {
                transform.DOKill(false);
            });
        }
    }

    /// <summary>
    /// Triggers when a zombie in line y-1, y or y+1 is in front of the plant and below x = 9.4. It
    /// plays anim_gongji, and Startnml releases the shots after its delay.
    /// </summary>
    void nml()
    {
        if (liveTime >= shootTime)
        {
            liveTime = 0;
            GameObject[] zombie = GameObject.FindGameObjectsWithTag("Zombie");
            bool haveZombie = false;
            for (int i = 0; i < zombie.Length; ++i)
            {
                Zombie zom = zombie[i].GetComponent<Zombie>();
                if (y == zom.line)
                {
                    if (zombie[i].transform.position.x < 9.4f && zombie[i].transform.position.x > gameObject.transform.position.x - 0.5f)
                    {
                        haveZombie = true;
                    }
                }

                if (y + 1 == zom.line)
                {
                    if (zombie[i].transform.position.x < 9.4f && zombie[i].transform.position.x > gameObject.transform.position.x - 0.5f)
                    {
                        haveZombie = true;
                    }
                }

                if (y - 1 == zom.line)
                {
                    if (zombie[i].transform.position.x < 9.4f && zombie[i].transform.position.x > gameObject.transform.position.x - 0.5f)
                    {
                        haveZombie = true;
                    }
                }
            }
            if (!haveZombie)
            {
                return;
            }
            Animator am = gameObject.transform.Find("body").GetComponent<Animator>();
            am.CrossFade("anim_gongji", 0.1f);
            StartCoroutine(Startnml());
        }
    }
}
