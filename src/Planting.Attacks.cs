/*
 * Coroutines that run the attacks of the plant kinds in Planting, each branching on ID and on
 * per-plant fields. Each one waits to match an animation, then does one of two things. It either
 * scans every object tagged Zombie whose line equals y and whose x falls inside a window around
 * this plant, calling TakeDamage, or it fetches projectile prefabs through ObjectPool.Instantiate,
 * places them, and sets their zidan Line to y. Fields such as normalBool, shootTime, cishu,
 * _cishu, _jishu, level and _trueHpp carry over from one call to the next, so how often a special
 * attack fires depends on how many earlier calls have run. Being IEnumerator methods, they do
 * nothing unless run as Unity coroutines.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class Planting : MonoBehaviour
{
    /// <summary>
    /// The bite timing scales with _trueHpp. Animator speed is 3 / _trueHpp and each wait is 0.33 *
    /// _trueHpp, so at 2 the speed is 1.5 and each wait is 0.66 s. The last step sets _trueHpp to
    /// 0, so it has to be written again before each run.
    /// </summary>
    IEnumerator StartLSL()
    {
        // Find looks only at direct children by name, so this object needs a child called body
        // that carries the Animator.
        Transform body = gameObject.transform.Find("body");
        Animator am = body.GetComponent<Animator>();
        am.CrossFade("anim_bite", 0.1f);
        am.speed = 3f / _trueHpp;
        yield return new WaitForSeconds(0.33f * _trueHpp);

        // FindGameObjectsWithTag returns only active tagged objects, and it runs after the wait,
        // so zombies that arrived or died during the bite are judged as they are now.
        GameObject[] zombies = GameObject.FindGameObjectsWithTag("Zombie");
        for (int i = 0; i < zombies.Length; i++)
        {
            Zombie zom = zombies[i].GetComponent<Zombie>();
            // Every zombie in the window is hit, with no break. With the plant at x 2, zombies on
            // the same line with x strictly between 1.5 and 6.39, and below 9.4, each take 20.
            if (y == zom.line)
            {
                if (zombies[i].transform.position.x < 9.4f)
                {
                    if (zombies[i].transform.position.x > transform.position.x - 0.5f)
                    {
                        if (zombies[i].transform.position.x < transform.position.x + 4.39f)
                        {
                            zom.TakeDamage(20, 0, true);
                        }
                    }
                }
            }
        }


        Vector3 pos = transform.position;
        pos.y += 0f;
        pos.x += 1.3f;
        // The effect plays 1.3 ahead of the plant and is destroyed after its main duration, so
        // nothing accumulates across attacks.
        var a = Instantiate(vanishEffect2, pos, Quaternion.identity);
        a.Play();
        Destroy(a.gameObject, a.main.duration);

        // Plays whatever clip the AudioSource already holds; this method assigns none.
        gameObject.GetComponent<AudioSource>().Play();
        // HP is compared with maxHP before the heal, so the second effect appears only when the
        // plant was not already exactly at maxHP.
        if(HP != maxHP)
        {
            Vector3 pp = transform.position;
            pp.y += 0.8f;
            var b = Instantiate(vanishEffect, pp, Quaternion.identity);
            b.Play();
            Destroy(b.gameObject, b.main.duration);
        }
        // The heal adds 35 and then clamps, so HP 80 with maxHP 100 ends at 100, not 115.
        HP += 35;
        if(HP >= maxHP)
        {
            HP = maxHP;
        }

        // A second wait of equal length follows the hit, so the whole bite lasts 0.66 * _trueHpp
        // seconds.
        yield return new WaitForSeconds(0.33f * _trueHpp);
        am.speed = 1f;
        am.CrossFade("anim_idle", 0.1f * _trueHpp);
        _trueHpp = 0f;
    }

    /// <summary>
    /// Swallow attack. After 0.7 s it tries to remove one zombie outright, then either returns to
    /// idle or chews; ID 102 instead turns into a random plant. normalBool ends false on every path
    /// that completes, and shootTime is held high while chewing.
    /// </summary>
    IEnumerator StartDazui()
    {
        Transform body = gameObject.transform.Find("body");
        Animator am = body.GetComponent<Animator>();
        am.CrossFade("anim_bite", 0.2f);
        am.speed = 2f;
        yield return new WaitForSeconds(0.7f);

        // findZombie becomes true only when a zombie is destroyed. The !findZombie guard then
        // skips all later zombies, so at most one is swallowed per call.
        bool findZombie = false;

        PlayPlantAudio("音频/bigchomp");


        GameObject[] zombies = GameObject.FindGameObjectsWithTag("Zombie");
        for (int i = 0; i < zombies.Length; i++)
        {
            Zombie zom = zombies[i].GetComponent<Zombie>();
            if(y == zom.line)
            {
                if(!findZombie)
                {
                    // Zombies with falseDie set are passed over entirely.
                    if (!zom.falseDie)
                    {
                        if (zombies[i].transform.position.x < 9.4f)
                        {
                            if (zombies[i].transform.position.x > transform.position.x - 0.5f)
                            {
                                // The window runs from 0.5 behind to 4 ahead of the plant,
                                // slightly shorter than the 4.39 reach used by the other bite.
                                if (zombies[i].transform.position.x < transform.position.x + 4f)
                                {
                                    // A noDazui zombie cannot be swallowed; it takes 80 and the
                                    // loop stops at once. Zombies later in the array are not
                                    // examined, and findZombie stays false, so the plant goes back
                                    // to idle.
                                    if(zom.noDazui)
                                    {
                                        zom.TakeDamage(80, 0, true);
                                        break;
                                    }

                                    else
                                    {
                                        Destroy(zombies[i]);
                                        findZombie = true;
                                    }
                                    
                                }
                            }
                        }
                    }
                    
                }
            }
        }
        // This delay runs on both outcomes, before the animator speed is restored to 1.
        yield return new WaitForSeconds(0.3f);
        am.speed = 1f;
        // On a miss, the 0.11 s wait is just longer than the 0.1 s crossfade, so normalBool is
        // cleared after the idle blend finishes.
        if (!findZombie)
        {
            am.CrossFade("anim_idle", 0.1f);
            yield return new WaitForSeconds(0.11f);
            normalBool = false;
        }
        if(findZombie)
        {
            // shootTime stays at 500 for the whole chew, 35 s plus 2.1 s, and is set back to 1.03
            // once the swallow animation has played.
            shootTime = 500f;
            normalBool = false;
            am.CrossFade("anim_chew", 0f);
            // ID 102 does not chew. After 5 s it puts a random plant from main.plantId on its own
            // cell and destroys itself, and the particle effect made here is destroyed when it ends.
            if(ID == 102)
            {
                yield return new WaitForSeconds(5f);
                var a = Instantiate(vanishEffect, transform.position, Quaternion.identity);
                Destroy(a.gameObject, a.main.duration);
                // Integer Random.Range excludes its upper bound, so id runs from 0 to
                // main.plantId.Length - 1.
                int id = Random.Range(0, main.plantId.Length);
                gezi.plantPlant(x, y, id, false);
                // yield break right after Destroy makes sure none of the chew or swallow steps run
                // for ID 102.
                Destroy(gameObject);
                yield break;
            }
            else
            {
                // Other IDs chew for 35 s, blend to swallow, then after 2.1 s blend back to idle.
                yield return new WaitForSeconds(35f);
                am.CrossFade("anim_swallow", 0.1f);
                yield return new WaitForSeconds(2.1f);
                am.CrossFade("anim_idle", 0.1f);
                shootTime = 1.03f;
            }
        }
    }

    /// <summary>
    /// Uses the thisAm and audioS fields rather than looking up the body child. The hit lands 0.49
    /// s after the start, or 0.64 s for ID 134 because of its extra wait, with the effect shown 3
    /// ahead of the plant.
    /// </summary>
    IEnumerator StartMG()
    {
        thisAm.CrossFade("anim_gongji", 0.1f);
        yield return new WaitForSeconds(0.3f);
        if(ID == 134)
        {
            yield return new WaitForSeconds(0.15f);
        }
        audioS.Play();
        yield return new WaitForSeconds(0.1f);
        Vector3 pos = transform.position;
        pos.y += 0f;
        pos.x += 3f;
        var a = Instantiate(vanishEffect, pos, Quaternion.identity);
        a.Play();
        Destroy(a.gameObject, a.main.duration);
        yield return new WaitForSeconds(0.09f);
        GameObject[] zombies = GameObject.FindGameObjectsWithTag("Zombie");
        for (int i = 0; i < zombies.Length; i++)
        {
            Zombie zom = zombies[i].GetComponent<Zombie>();
            if (y == zom.line)
            {
                // reachBehind is subtracted from the plant's x. With the plant at x 2, the default
                // window is 1.5 to 6.39, and ID 134's is 2.25 to 4.39.
                float reachAhead = 4.39f;
                float reachBehind = 0.5f;
                if(ID == 134)
                {
                    // ID 134 has a shorter reach: from 0.25 in front of the plant (reachBehind is
                    // negative) to 2.39 in front. The default reach runs from 0.5 behind to 4.39 in
                    // front.
                    reachAhead = 2.39f;
                    reachBehind = -0.25f;
                }
                if (zombies[i].transform.position.x < 9.4f)
                {
                    if (zombies[i].transform.position.x > transform.position.x - reachBehind)
                    {
                        if (zombies[i].transform.position.x < transform.position.x + reachAhead)
                        {
                            // Only ID 29, dealing 300, and ID 134, dealing 350, do damage here.
                            // Any other ID that runs this plays the animation, sound and effect
                            // but hurts nothing.
                            if(ID == 29)
                            {
                                zom.TakeDamage(300, 0, true);
                            }

                            if (ID == 134)
                            {
                                zom.TakeDamage(350, 0, true);
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Short jab that can damage at most one zombie. The window lies wholly in front of the plant,
    /// from x + 0.5 to x + 2.39 (1.93 + 0.46).
    /// </summary>
    IEnumerator StartZC()
    {
        Transform body = gameObject.transform.Find("body");
        Animator am = body.GetComponent<Animator>();
        am.CrossFade("anim_idle 1", 0.1f);
        yield return new WaitForSeconds(0.35f);
        GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(0.2f);
        GameObject[] zombies = GameObject.FindGameObjectsWithTag("Zombie");
        for (int i = 0; i < zombies.Length; i++)
        {
            Zombie zom = zombies[i].GetComponent<Zombie>();
            if (y == zom.line)
            {
                if (zombies[i].transform.position.x < 9.4f)
                {
                    if (zombies[i].transform.position.x > transform.position.x + 0.5f)
                    {
                        if (zombies[i].transform.position.x < transform.position.x + 1.93f + 0.46f)
                        {
                            // Damage is applied only when ZombieHp is above 30. A zombie at 30 or
                            // less takes nothing but still ends the loop through the break below.
                            if(zom.ZombieHp > 30)
                            {
                                zom.TakeDamage(30, 0, true);
                            }
                            
                            // The break stops at the first qualifying zombie in the array, which
                            // is not necessarily the nearest one.
                            break;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// After 0.45 s, every zombie on the line between x - 1 and x + 1.3, and below 9.4, takes 105.
    /// That includes zombies up to 1 behind the plant.
    /// </summary>
    IEnumerator StartDC()
    {
        Transform body = gameObject.transform.Find("body");
        Animator am = body.GetComponent<Animator>();
        am.CrossFade("anim_dici_shooting", 0.1f);
        yield return new WaitForSeconds(0.45f);
        GetComponent<AudioSource>().Play();
        GameObject[] zombies = GameObject.FindGameObjectsWithTag("Zombie");
        for (int i = 0; i < zombies.Length; i++)
        {
            Zombie zom = zombies[i].GetComponent<Zombie>();
            if (y == zom.line)
            {
                if (zombies[i].transform.position.x < 9.4f)
                {
                    if (zombies[i].transform.position.x > transform.position.x - 1f)
                    {
                        if (zombies[i].transform.position.x < transform.position.x + 1.3f)
                        {
                            zom.TakeDamage(105, 0, true);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Fires one projectile 0.2 s in, then blends the body back to idle 0.15 s later. ID 67 may
    /// switch to the zidan2 projectile.
    /// </summary>
    IEnumerator StartXiaoPen()
    {
        yield return new WaitForSeconds(0.2f);
        AudioClip clip = Resources.Load<AudioClip>("音频/puff");
        AudioSource au = gameObject.GetComponent<AudioSource>();
        au.clip = clip;
        au.Play();
        // The local zidan starts from the field, so the field itself is never changed by the
        // choices below.
        GameObject zidan = this.zidan;
        if (ID == 67)
        {
            // Integer Random.Range(0, 6) yields 0 to 5, so this switches to zidan2 one time in six
            // whatever the zombie positions.
            if (Random.Range(0, 6) == 2)
            {
                zidan = zidan2;
            }
            GameObject[] zombies = GameObject.FindGameObjectsWithTag("Zombie");
            bool find = false;
            for (int i = 0; i < zombies.Length; i++)
            {
                Zombie zom = zombies[i].GetComponent<Zombie>();
                if (y == zom.line)
                {
                    // For ID 67, any same-line zombie between x - 0.5 and x + 2.33 (0.65 + 1.68),
                    // and below 9.4, forces zidan2. Combined with the roll above, zidan2 is
                    // certain while a zombie is close.
                    if (zombies[i].transform.position.x < transform.position.x + 0.65f + 1.68f)
                    {
                        if (zombies[i].transform.position.x < 9.4f)
                        {
                            if (zombies[i].transform.position.x > transform.position.x - 0.5f)
                            {
                                find = true;
                            }
                        }
                    }

                }
            }
            if (find)
            {
                zidan = zidan2;
            }
        }

        Vector3 pos = gameObject.transform.position;
        pos.x += 0.65f;
        pos.y += -0.46411f;
        // The projectile comes from ObjectPool rather than plain Instantiate. Its position, Line
        // and isXiaopen are all written after it is obtained.
        GameObject pea = ObjectPool.Instantiate(zidan);
        pea.transform.position = pos;
        zidan z = pea.GetComponent<zidan>();
        z.Line = y;
        z.isXiaopen = true;

        yield return new WaitForSeconds(0.15f);
        transform.Find("body").GetComponent<Animator>().CrossFade("anim_idle", 0.1f);
        // The random playback speed between 0.95 and 1.06 makes plants of this kind animate
        // slightly out of step with each other.
        transform.Find("body").GetComponent<Animator>().speed = Random.Range(0.95f, 1.06f);
    }

    /// <summary>
    /// After 0.3 s it heals itself by 35, clamped to maxHP. It then gives 35 to each plant below
    /// its maxHP in the cells gezi returns for x + 1 and x + 2 on line y, and finally fires one
    /// projectile like the one in StartXiaoPen.
    /// </summary>
    IEnumerator StartTao()
    {
        yield return new WaitForSeconds(0.3f);
        
        if(HP <= maxHP)
        {
            HP += 35;
            if (HP >= maxHP)
            {
                HP = maxHP;
            }
            Vector3 pos = transform.position;
            pos.y += 0f;
            pos.x += 0.3f;
            var a = Instantiate(vanishEffect2, pos, Quaternion.identity);
            a.Play();
            Destroy(a.gameObject, a.main.duration);
        }

        // GetGeziPlant returns an array whose entries may be null, hence the null check before
        // GetComponent.
        GameObject[] plant = gezi.GetGeziPlant(x + 1, y);
        for (int i = 0; i < plant.Length; i++)
        {
            if (plant[i] != null)
            {
                Planting p = plant[i].GetComponent<Planting>();
                // Only plants already below their maxHP gain 35 and show the effect.
                if (p.HP < p.maxHP)
                {
                    p.HP += 35;
                    Vector3 pos = plant[i].transform.position;
                    pos.y += 0f;
                    pos.x += 0.3f;
                    var b = Instantiate(vanishEffect2, pos, Quaternion.identity);
                    b.Play();
                    Destroy(b.gameObject, b.main.duration);
                }
            }
        }
        GameObject[] plant2 = gezi.GetGeziPlant(x + 2, y);
        for (int i = 0; i < plant2.Length; i++)
        {
            if (plant2[i] != null)
            {
                Planting p = plant2[i].GetComponent<Planting>();
                if (p.HP < p.maxHP)
                {
                    p.HP += 35;
                    Vector3 pos = plant2[i].transform.position;
                    pos.y += 0f;
                    pos.x += 0.3f;
                    var b = Instantiate(vanishEffect2, pos, Quaternion.identity);
                    b.Play();
                    Destroy(b.gameObject, b.main.duration);
                }
            }
        }

        AudioClip clip = Resources.Load<AudioClip>("音频/puff");
        AudioSource au = gameObject.GetComponent<AudioSource>();
        au.clip = clip;
        au.Play();
        GameObject zidan = this.zidan;
        // This shot starts 0.35 ahead and 0.164 above the plant, higher than StartXiaoPen's shot,
        // which starts below.
        Vector3 pos2 = gameObject.transform.position;
        pos2.x += 0.35f;
        pos2.y += 0.164f;
        GameObject pea = ObjectPool.Instantiate(zidan);
        pea.transform.position = pos2;
        zidan z = pea.GetComponent<zidan>();
        z.Line = y;
        z.isXiaopen = true;
    }

    /// <summary>
    /// Fires four shots 0.22 s apart for every ID, then increments cishu and _cishu. For ID 38 the
    /// counters add specials. Counting calls from cishu 0, the first call ends with cishu 1, and
    /// the second fires four zidan2 shots at 45, -45, 90 and -90 degrees, then ends back at 0. So
    /// the spread fires every second call.
    /// </summary>
    IEnumerator StartGaPeaShooter()
    {
        yield return new WaitForSeconds(0.3f);

        if (ID == 38)
        {
            // With _cishu starting at 0, the fifth call finds it at 4, fires one zidan3 and marks
            // -1. The -1 blocks the spread on that same call, turns the first loop slot into a
            // plain 0.22 s wait, and becomes 0 at the end.
            if(_cishu >= 4)
            {
                _cishu = -1;
                AudioClip clip = Resources.Load<AudioClip>("音频/throw");
                AudioSource au = gameObject.GetComponent<AudioSource>();
                au.clip = clip;
                au.Play();
                GameObject zidan = this.zidan3;
                Vector3 pos2 = gameObject.transform.position;
                pos2.x += 0.69f;
                pos2.y += 0.23411f;
                GameObject pea = ObjectPool.Instantiate(zidan);
                pea.transform.position = pos2;
                zidan z = pea.GetComponent<zidan>();
                z.Line = y;
            }
            if(cishu >= 1 && _cishu != -1)
            {
                cishu = -1;
                for (int i = 0; i < 4; i++)
                {
                    AudioClip clip = Resources.Load<AudioClip>("音频/throw");
                    AudioSource au = gameObject.GetComponent<AudioSource>();
                    au.clip = clip;
                    au.Play();
                    GameObject zidan = this.zidan2;
                    Vector3 pos2 = gameObject.transform.position;
                    pos2.x += 0.69f;
                    pos2.y += 0.23411f;
                    GameObject pea = ObjectPool.Instantiate(zidan);
                    pea.transform.position = pos2;
                    zidan z = pea.GetComponent<zidan>();
                    z.Line = y;
                    z.yundongState = 4;

                    if (i == 0)
                    {
                        pea.transform.eulerAngles = new Vector3(0, 0, 45);
                    }

                    if (i == 1)
                    {
                        pea.transform.eulerAngles = new Vector3(0, 0, -45);
                    }

                    if (i == 2)
                    {
                        pea.transform.eulerAngles = new Vector3(0, 0, 90);
                    }

                    if (i == 3)
                    {
                        pea.transform.eulerAngles = new Vector3(0, 0, -90);
                    }
                }
            }
        }
        // The four slots always take about 0.88 s in total, whether or not the first one was
        // skipped.
        for (int i = 0; i < 4; i++)
        {
            if(_cishu == -1 && i == 0)
            {
                yield return new WaitForSeconds(0.22f);
            }
            
            else
            {
                AudioClip clip = Resources.Load<AudioClip>("音频/throw");
                AudioSource au = gameObject.GetComponent<AudioSource>();
                au.clip = clip;
                au.Play();
                GameObject zidan = this.zidan;
                bool three = false;
                if (ID == 38)
                {
                    // ID 38 chooses zidan or zidan2 with equal odds. A zidan2 shot then gets
                    // yundongState 3 only if a second coin flip is 0, so about one shot in four
                    // has it.
                    int roll = Random.Range(0, 2);
                    if(roll == 0)
                    {
                        zidan = this.zidan;
                    }

                    if(roll == 1)
                    {
                        zidan = this.zidan2;
                        three = true;
                    }
                }
                Vector3 pos2 = gameObject.transform.position;
                // ID 74 and ID 75 shift the start 1.33 left, for a net offset of -0.64. ID 74 also
                // gets a negative speed of -6.666.
                if (ID == 74 || ID == 75)
                {
                    pos2.x -= 1.33f;
                }
                pos2.x += 0.69f;
                pos2.y += 0.23411f;
                GameObject pea = ObjectPool.Instantiate(zidan);
                pea.transform.position = pos2;
                zidan z = pea.GetComponent<zidan>();
                if (ID == 74)
                {
                    z.speed = -6.666f;
                }

                if (Random.Range(0, 2) == 0)
                {
                    if (three)
                    {
                        z.yundongState = 3;
                    }
                }

                z.Line = y;

                // ID 44 adds two more projectiles per slot, at 0.49 and 0.89 ahead and 0.23411
                // below. That makes three per slot and twelve per call.
                if (ID == 44)
                {
                    Vector3 pos3 = gameObject.transform.position;
                    pos3.x += 0.49f;
                    pos3.y += -0.23411f;
                    GameObject pea2 = ObjectPool.Instantiate(zidan);
                    pea2.transform.position = pos3;
                    zidan z2 = pea2.GetComponent<zidan>();
                    z2.Line = y;
                }
                if (ID == 44)
                {
                    Vector3 pos3 = gameObject.transform.position;
                    pos3.x += 0.89f;
                    pos3.y += -0.23411f;
                    GameObject pea2 = ObjectPool.Instantiate(zidan);
                    pea2.transform.position = pos3;
                    zidan z2 = pea2.GetComponent<zidan>();
                    z2.Line = y;
                }
                yield return new WaitForSeconds(0.22f);
            }
        }
        cishu++;
        _cishu++;
    }
    /// <summary>
    /// Each call fires six waves 0.195 s apart. Ordinary calls fire one shot per wave and add 80 to
    /// _jishu, which is the chance out of 10000 that the next call goes big. After ten ordinary
    /// calls it is 800, an 8 % chance, and after 125 it is certain.
    /// </summary>
    IEnumerator StartGaPeaShooter2()
    {
        yield return new WaitForSeconds(0.23f);

        if(Random.Range(0, 10000) < _jishu)
        {
            // The sprites for ziwuti and ziwuti2 are swapped here so the big volley is shown
            // before it fires. normalBool may also already be true from elsewhere, which triggers
            // the big volley without this roll.
            normalBool = true;
            ziwuti.GetComponent<SpriteRenderer>().sprite = benImage1;
            ziwuti2.GetComponent<SpriteRenderer>().sprite = breakImage1;
        }

        if(normalBool)
        {
            _jishu = 0;
            for (int i = 0; i < 6; i++)
            {
                // num is read from level before level is raised. The first big volley fires 7 per
                // wave (42 in all), later ones 15 per wave at level 1 (90) and 25 at level 2
                // (150).
                int num = 7;
                switch(level)
                {
                    case 1:
                        num = 15;
                        break;
                    case 2:
                        num = 25;
                        break;
                }

                AudioClip clip = Resources.Load<AudioClip>("音频/throw");
                AudioSource au = gameObject.GetComponent<AudioSource>();
                au.clip = clip;
                au.Play();

                for (int j = 0; j < num; j++)
                {
                    GameObject zidan = this.zidan;
                    Vector3 pos2 = gameObject.transform.position;
                    // Big-volley shots are scattered in a box from -0.1 to 1.3 in x and -0.2 to
                    // 0.6 in y around the plant, not fired from the single muzzle point the
                    // ordinary shots use.
                    pos2.x += Random.Range(-0.1f, 1.3f);
                    pos2.y += Random.Range(-0.2f, 0.6f);
                    GameObject pea = ObjectPool.Instantiate(zidan);
                    pea.transform.position = pos2;
                    zidan z = pea.GetComponent<zidan>();
                    z.Line = y;
                }

                yield return new WaitForSeconds(0.195f);
            }

            var eff = Instantiate(vanishEffect, transform.position, Quaternion.identity);
            eff.Play();
            Destroy(eff.gameObject, eff.main.duration);

            ziwuti.GetComponent<SpriteRenderer>().sprite = null;
            ziwuti2.GetComponent<SpriteRenderer>().sprite = null;
            // level stops at 2, so from the third big volley on, 25 per wave stays fixed and
            // ziwuti3 keeps breakImage3.
            if(level < 2)
            {
                level++;
            }
            normalBool = false;

            if(level == 1)
            {
                ziwuti3.GetComponent<SpriteRenderer>().sprite = breakImage2;
            }


            if(level == 2)
            {
                ziwuti3.GetComponent<SpriteRenderer>().sprite = breakImage3;
            }
        }
        else
        {
            for (int i = 0; i < 6; i++)
            {
                AudioClip clip = Resources.Load<AudioClip>("音频/throw");
                AudioSource au = gameObject.GetComponent<AudioSource>();
                au.clip = clip;
                au.Play();
                GameObject zidan = this.zidan;
                Vector3 pos2 = gameObject.transform.position;
                pos2.x += 0.69f;
                pos2.y += 0.23411f;
                GameObject pea = ObjectPool.Instantiate(zidan);
                pea.transform.position = pos2;
                zidan z = pea.GetComponent<zidan>();
                z.Line = y;

                yield return new WaitForSeconds(0.195f);
            }
            _jishu += 80;
        }
    }

    /// <summary>
    /// Fires one regular shot after 0.4 s, with per-ID variations. ID 117 in its normalBool state
    /// first adds a burst, then flips normalBool for the next call, so bursts never come twice in a
    /// row.
    /// </summary>
    IEnumerator StartPeaShooter()
    {
        yield return new WaitForSeconds(0.4f);
        AudioClip clip = Resources.Load<AudioClip>("音频/throw");

        bool mao = false;
        if(ID == 117)
        {
            if(normalBool)
            {
                clip = audioClip1;
            }

            // When normalBool is set, a coin flip picks the heavier mao burst and the audioClip3
            // sound; otherwise audioClip1 is used.
            if (normalBool)
            {
                if(Random.Range(0, 2) == 0)
                {
                    mao = true;
                    clip = audioClip3;
                }
            }
        }
        AudioSource au = gameObject.GetComponent<AudioSource>();
        au.clip = clip;
        au.Play();

        GameObject pea = this.zidan;

        if (ID == 117)
        {
            if (normalBool)
            {
                Vector3 vc2 = gameObject.transform.position;
                vc2.x += 0.65f;
                vc2.y += 0.23411f;

                if (!mao)
                {
                    // The light burst is 4 waves of 15, 60 projectiles, 0.05 s apart. Integer
                    // Random.Range(-10, 10) gives angles from -10 to 9 degrees, and about a third
                    // of the shots are muted.
                    for (int i = 0; i < 4; i++)
                    {
                        yield return new WaitForSeconds(0.05f);
                        for (int j = 0; j < 15; j++)
                        {
                            GameObject pea2 = ObjectPool.Instantiate(pea);
                            pea2.transform.position = vc2;
                            zidan z2 = pea2.GetComponent<zidan>();
                            z2.yundongState = 4;
                            z2.Line = y;
                            pea2.transform.rotation = Quaternion.Euler(0f, 0f, Random.Range(-10, 10));

                            if (Random.Range(0, 3) == 0)
                            {
                                z2.noAudio = true;
                            }
                        }
                    }
                }
                else
                {
                    // The mao burst is 13 waves of 15, 195 projectiles, at -20 to 19 degrees.
                    // Nearly all are muted: only a Random.Range(0, 99) result of 0, about 1 in 99,
                    // turns the sound back on.
                    for (int i = 0; i < 13; i++)
                    {
                        yield return new WaitForSeconds(0.05f);
                        for (int j = 0; j < 15; j++)
                        {
                            GameObject pea2 = ObjectPool.Instantiate(pea);
                            pea2.transform.position = vc2;
                            zidan z2 = pea2.GetComponent<zidan>();
                            z2.yundongState = 4;
                            z2.Line = y;
                            pea2.transform.rotation = Quaternion.Euler(0f, 0f, Random.Range(-20, 20));
                            z2.noAudio = true;
                            if (Random.Range(0, 99) == 0)
                            {
                                z2.noAudio = false;
                            }
                        }
                    }

                }
            }

        }

        if(ID == 94)
        {
            // ID 94 picks any element of zidanji for its regular shot, the last index included,
            // because integer Random.Range excludes Length.
            pea = zidanji[Random.Range(0, zidanji.Length)];
        }

        Vector3 pos2 = gameObject.transform.position;
        pos2.x += 0.65f;
        pos2.y += 0.23411f;
        // ID 119 fires a pair, one with isHanshu set and the other with isHanshu2, starting from
        // initialY with amplitude 0.75 and waveSpeed 5. With isShadow set, it first adds a zidan2
        // pair with amplitude 0.95 and waveSpeed 3.
        if (ID == 119)
        {  
            if (isShadow)
            {
                for (int i = 0; i < 2; i++)
                {
                    GameObject pea2 = ObjectPool.Instantiate(zidan2);
                    pea2.transform.position = pos2;
                    pea2.transform.rotation = Quaternion.identity;
                    zidan z2 = pea2.GetComponent<zidan>();
                    z2.Line = y;
                    z2.yundongState = 0;
                    z2.initialY = pos2.y;
                    z2.amplitude = 0.95f;
                    z2.waveSpeed = 3f;

                    if(i == 1)
                    {
                        z2.isHanshu = true;
                    }
                    else
                    {
                        z2.isHanshu2 = true;
                    }
                }
            }
            
            for (int i = 0; i < 2; i++)
            {
                GameObject pea2 = ObjectPool.Instantiate(pea);
                pea2.transform.position = pos2;
                pea2.transform.rotation = Quaternion.identity;
                zidan z = pea2.GetComponent<zidan>();
                z.Line = y;
                z.yundongState = 0;
                z.initialY = pos2.y;
                z.amplitude = 0.75f;
                z.waveSpeed = 5f;
                if (i == 1)
                {
                    z.isHanshu = true;
                }
                else
                {
                    z.isHanshu2 = true;
                }
            }

        }
        else
        {
            
            GameObject pea2 = ObjectPool.Instantiate(pea);
            pea2.transform.position = pos2;
            // Rotation is set to identity explicitly, unlike the ID 117 burst, which gives each
            // projectile its own angle.
            pea2.transform.rotation = Quaternion.identity;
            zidan z = pea2.GetComponent<zidan>();
            z.Line = y;
            z.yundongState = 0;
            // ID 27 fires its regular projectile at speed 5.555 and adds a zidan2 at 7.777 from
            // the same point.
            if (ID == 27)
            {
                z.speed = 5.555f;
                GameObject pea3 = ObjectPool.Instantiate(zidan2);
                pea3.transform.position = pos2;
                zidan z2 = pea3.GetComponent<zidan>();
                z2.Line = y;
                z2.speed = 7.777f;
            }


        }

        // ID 6 flashes through PlantMaterial and loses 1 HP on every shot.
        if(ID == 6)
        {
            GetComponent<PlantMaterial>().StartFlash2();
            HP--;
        }

        if (ID == 117)
        {
            if (normalBool)
            {
                normalBool = false;
            }
            else
            {
                // Integer Random.Range(0, 20) equals 1 one time in twenty, so normalBool is
                // switched on for roughly one call in twenty.
                if(Random.Range(0,20) == 1)
                {
                    normalBool = true;
                }
            }
        }
    }

    /// <summary>
    /// Fires one shot after 0.4 s, switching to zidan2 one time in twelve, and then rerolls
    /// shootTime. In one case out of three it gets a long value between 1 and 12; otherwise it gets
    /// a short one between 0.58 and 1.
    /// </summary>
    IEnumerator StartPeaShooterMao()
    {
        yield return new WaitForSeconds(0.4f);
        AudioClip clip = Resources.Load<AudioClip>("音频/throw");
        AudioSource au = gameObject.GetComponent<AudioSource>();
        au.clip = clip;
        au.Play();
        GameObject zidan = this.zidan;
        if (Random.Range(0, 12) == 0)
        {
            zidan = this.zidan2;
        }

        Vector3 pos2 = gameObject.transform.position;
        pos2.x += 0.65f;
        pos2.y += 0.23411f;
        GameObject pea = ObjectPool.Instantiate(zidan);
        pea.transform.position = pos2;
        zidan z = pea.GetComponent<zidan>();
        z.Line = y;

        int roll = Random.Range(0, 3);

        if(roll == 0)
        {
            shootTime = Random.Range(1f, 12f);
        }

        if (roll != 0)
        {
            shootTime = Random.Range(0.58f, 1f);
        }

    }

    /// <summary>
    /// Starts the gongji animation, fires one projectile 0.405 s in at 0.173 ahead and 0.1195
    /// below, and blends back to idle 0.5 s later, about 0.9 s in all.
    /// </summary>
    IEnumerator StartQiang()
    {
        Animator am = transform.Find("body").gameObject.GetComponent<Animator>();
        am.CrossFade("gongji", 0.2f);
        yield return new WaitForSeconds(0.405f);
        AudioClip clip = Resources.Load<AudioClip>("音频/throw");
        AudioSource au = gameObject.GetComponent<AudioSource>();
        au.clip = clip;
        au.Play();

            GameObject zidan = this.zidan;
            Vector3 pos2 = gameObject.transform.position;
            pos2.x += 0.173f;
            pos2.y += -0.1195f;
            GameObject pea = ObjectPool.Instantiate(zidan);
            pea.transform.position = pos2;
            zidan z = pea.GetComponent<zidan>();
            z.Line = y;


        yield return new WaitForSeconds(0.5f);
        am.CrossFade("anim_idle", 0.2f);
    }

    IEnumerator StartQuanXiPea()
    {
        yield return new WaitForSeconds(0.4f);
        AudioClip clip = Resources.Load<AudioClip>("音频/throw");
        AudioSource au = gameObject.GetComponent<AudioSource>();
        au.clip = clip;
        au.Play();

        // The projectile prefab is loaded from Resources on every call, except for ID 79, which
        // uses the zidan field.
        GameObject zidan = Resources.Load<GameObject>("子弹/全息豌豆");
        if(ID == 79)
        {
            zidan = this.zidan;
        }
        Vector3 pos2 = gameObject.transform.position;
        // The negative x offset places this shot 0.30 behind the plant, unlike the other shooters,
        // which start ahead of it.
        pos2.x += -0.30f;
        pos2.y += 0.23411f;
        GameObject pea = ObjectPool.Instantiate(zidan);
        pea.transform.position = pos2;
        zidan z = pea.GetComponent<zidan>();
        z.Line = y;
    }
    /// <summary>
    /// Creates the given object at this plant's position with no rotation, using plain Instantiate
    /// rather than ObjectPool.
    /// </summary>
    void spawnSun(GameObject sun)
    {
        Vector3 pos = this.gameObject.transform.position;
        Instantiate(sun, pos, Quaternion.identity);
    }
}
