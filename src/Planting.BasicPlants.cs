/*
 * Per-plant behaviours for the partial Planting class: timers, targeting, explosions, sun
 * production and cell checks. Most attack methods share one pattern. When liveTime reaches
 * shootTime they reset liveTime, scan every object tagged "Zombie" for one in the plant's line
 * inside an x window, and only then start the attack coroutine and the animator cross-fade.
 * Explosion methods (Bomb11, BoomAll, Bomb33, endDay) damage zombies in an area around the plant
 * and spawn effect prefabs. BoomAll and endDay route their damage through takeHuiJinDamage. The
 * zombie's line and x position are compared against y and a fixed 9.4 cut-off throughout.
 */
using System.Collections;
using UnityEngine; 

public partial class Planting : MonoBehaviour
{
    void Nut()
    {
        // This whole block runs only when this plant has nanguake set. It looks at every other
        // plant in the same cell returned by gezi.GetGeziPlant.
        if(nanguake)
        {
            GameObject[] geziPlants = gezi.GetGeziPlant(x, y);
            foreach(GameObject plantGo in geziPlants)
            {
                if(plantGo != null && plantGo !=gameObject)
                {
                    Planting p = plantGo.GetComponent<Planting>();
                    // These markers are refreshed to 5 on every call for as long as the other
                    // plant shares the cell.
                    p.havePumTime = 5;
                    if(p.isTallNut)
                    {
                        haveTallNut = 5;
                    }
                    if(p.ID == 78 || p.ID == 50)
                    {
                        haveKuanggongNut = 5;
                    }
                }
            }
            // The return leaves the whole method, so ID 140 also skips the ID 124 regeneration and
            // the damage-sprite updates below.
            if(ID == 140)
            {
                return;
            }
            if(ID == 137 && liveTime >= shootTime)
            {
            
                // This loop does not skip this plant, but the !p.nanguake test below excludes it,
                // because this block only runs when nanguake is true.
                foreach(GameObject plantGo in geziPlants)
                {
                    if(plantGo != null)
                    {
                        Planting p = plantGo.GetComponent<Planting>();
                        if(!p.isFly && !p.nanguake && p.plantState == 0)
                        {
                            // liveTime is reset inside the loop, so every qualifying plant in the
                            // cell is drained in the same call, and each drain spawns both
                            // effects.
                            liveTime = 0;
                            // Example: the other plant has 1000 HP, so hm is 850. Its HP drops to
                            // 150 and this plant gains (int)(850 × 0.7) = 595, capped at maxHP.
                            int hm = (int)(p.HP * 0.85f);
                            p.HP -= hm;
                            // The clamp keeps the drained plant at 1 HP at least, so the drain
                            // itself never takes it to zero.
                            if(p.HP <= 0)
                                p.HP = 1;
                            HP += (int)(hm * (0.7f));
                            if (HP >= maxHP)
                                HP = maxHP;
                            Instantiate(vanishEffect,transform.position,Quaternion.identity);
                            Instantiate(vanishEffect2,transform.position,Quaternion.identity);
                        }
                    }
                }
            }
        }
        if(ID == 124)
        {
            // Both branches use liveTime. While HP is at most 5000, the 0.1 s branch resets
            // liveTime each time, so the 3 s branch can only be reached while HP is above 5000.
            // Example: HP 5010 drops to 4030 at the 3 s mark, then regains 15 every 0.1 s.
            if(HP <= 5000 && liveTime >= 0.1f)
            {
                liveTime = 0;
                HP += 15;
            }
            if(liveTime >= 3)
            {
                liveTime = 0;
                if(HP > 5000)
                    HP -= 980;
                prs1.Play();
                StartCoroutine(StartSun());
            }
        }
        // The sprite follows thirds of maxHP. With maxHP 3000, HP of 2000 or more restores
        // benImage1 for IDs 97, 137 and 138. HP below 1000 shows breakImage2. HP from 1000 to 1999
        // shows breakImage1.
        if (HP >= maxHP * 2 / 3f)
        {
            if (ID == 97 || ID ==137 || ID ==138)
                spr1.sprite = benImage1;
        }
        else if (HP < maxHP * 1 / 3f)
        {
            spr1.sprite = breakImage2;
            if(ID == 124 || ID == 134)
                spr2.sprite = breakImage4;
        }
        else if (HP < maxHP * 2 / 3f)
        {
            if(ID == 124 || ID == 134)
                spr2.sprite = breakImage3;
            spr1.sprite = breakImage1;
        }
    }
    /// <summary>
    /// This coroutine marks up to three zombies within 4.5 units with haveElc, waiting 0.1 s after
    /// each one. The collider list is taken once at the start, so zombies that arrive during the
    /// waits are not seen.
    /// </summary>
    IEnumerator dianTudou()
    {
        Collider[] hitColliders = Physics.OverlapSphere(gameObject.transform.position, 4.5f);
        int elcCount = 0;
        for (int i = 0; i < hitColliders.Length; i++)
        {
            // A zombie destroyed during an earlier 0.1 s wait is skipped.
            if (hitColliders[i] != null && hitColliders[i].CompareTag("Zombie") )
            {
                Zombie zombie = hitColliders[i].gameObject.GetComponent<Zombie>();
                // Zombies that already have haveElc or are falseDie are skipped and do not count
                // toward the limit.
                if(!zombie.haveElc && !zombie.falseDie)
                {
                    zombie.haveElc = true;
                    elcCount++;
                    yield return new WaitForSeconds(0.1f);
                    // elcCount goes past 2 after the third zombie is marked, so the loop stops there.
                    if(elcCount > 2)
                    {
                        break;
                    }
                }
            }
        }
    }
    void potatoMine()
    {
        // ID 65 rises after 7.5 s instead of 15 s.
        float riseTime = 15;
        if(ID == 65)
        {
            riseTime = 15f/2;
        }
        if (liveTime >= riseTime && zhuangTai == 0)    // 状态0，15秒后准备出土
        {
            liveTime = 0;
            // zhuangTai moves 0 → 1 → 2. Because liveTime is reset at each step, the 1.8 s below
            // is measured from the start of the rise. State 2 has no further step in this method.
            zhuangTai = 1;
            Animator am = gameObject.transform.Find("body").GetComponent<Animator>();
            am.Play("anim_rise");
            am.speed = 1;
            if(ID == 65)
            {
                // For ID 65, the rise also spawns an effect that lasts 2 s and starts dianTudou.
                GameObject pp = Instantiate(Resources.Load<GameObject>("效果/dianlikuosan"),transform.position,Quaternion.identity);
                Destroy(pp,2);
                StartCoroutine(dianTudou());
            }
        }
        if (liveTime >= 1.8f && zhuangTai == 1)    // 状态1，1.8秒后完全出土
        {
            liveTime = 0;
            zhuangTai = 2;
            var am = gameObject.transform.Find("body").GetComponent<Animator>();
            am.CrossFade("anim_armed", 0f);
            am.speed = 1;
        }

    }
    void quanxiPea()
    {

        // liveTime is reset before the scan, so when no target is found the plant waits another
        // 1.49 s before checking again.
        if (liveTime >= 1.49f)
        {
            liveTime = 0;
            GameObject[] zombie = GameObject.FindGameObjectsWithTag("Zombie");
            bool td = false;
            for (int i = 0; i < zombie.Length; i++)
            {
                Zombie ZombieScript = zombie[i].GetComponent<Zombie>();
                // Any plant other than ID 79 targets any zombie in its line left of 9.4, even one
                // behind it. ID 79 further requires the zombie to be left of the plant's x + 0.4.
                if(ID != 79)
                {
                    if (y == ZombieScript.line && zombie[i].transform.position.x < 9.4f)
                        td = true;
                }
                else
                {
                    if (y == ZombieScript.line && zombie[i].transform.position.x < 9.4f
                        && zombie[i].transform.position.x < transform.position.x + 0.4f)
                        td = true;
                }
            }
            if (!td)
                return;
            Animator am = gameObject.transform.Find("tou").GetChild(0).GetComponent<Animator>();
            StartCoroutine(StartQuanXiPea());
            am.CrossFade("gongji", 0.1f);
            am.speed = 1.3f;
        }
    }
    /// <summary>
    /// This hits only zombies in the plant's own line whose x lies between plant x − 1.0 and plant
    /// x + 1.39. Each one takes 200 damage with mode argument 1.
    /// </summary>
    void Bomb11()
    {
        GameObject[] zombies = GameObject.FindGameObjectsWithTag("Zombie");
        for (int i = 0; i < zombies.Length; i++)
        {
            Vector3 zombiePosition = zombies[i].transform.position;
            zombiePosition.y += 1f;
            Zombie zombieScript = zombies[i].GetComponent<Zombie>();
            if(zombieScript.line == y)
            {
                if (zombies[i].transform.position.x < gameObject.transform.position.x + 1.39f
            && zombies[i].transform.position.x > gameObject.transform.position.x - 1.0f)
            {
                zombieScript.TakeDamage(200,1,true);
            }
            }
            
        }
        if(noSharkAndAudio == false)
            main.StartShake(0.9f, 0.25f, 13);
        GameObject pozi = Resources.Load<GameObject>("效果/pozi");
        var polizi1 = Resources.Load<GameObject>("效果/polizi1");
        var polizi2 = Resources.Load<GameObject>("效果/polizi2");
        // The three visible effects are scaled to 0.6. The fourth copy of pozi is scaled to zero
        // and only plays its AudioSource, and it outlives the others at 3.6 s.
        var explosion = Instantiate(pozi, transform.position, Quaternion.identity);
        explosion.transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
        var explosion1 = Instantiate(polizi1, transform.position, Quaternion.identity);
        explosion1.transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
        var explosion2 = Instantiate(polizi2, transform.position, Quaternion.identity);
        explosion2.transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
        var pp = Instantiate(pozi, transform.position, Quaternion.identity);
        pp.transform.localScale = new Vector3(0f,0f,0f);
        pp.GetComponent<AudioSource>().Play();
        Destroy(explosion, 0.7f);
        Destroy(explosion1, 2f);
        Destroy(explosion2, 2f);
        Destroy(pp, 3.6f);
    }
    void OnDrawGizmosSelected()
    {
        // The 4.5 radius drawn here matches the OverlapSphere radius in dianTudou. It is only
        // drawn in the editor while the object is selected.
        if(ID == 63)
        {
            Gizmos.color = Color.red; // 设置圆的颜色
            Gizmos.DrawWireSphere(gameObject.transform.position, 4.5f); // 绘制圆
        }
        
    }
    /// <summary>
    /// The parameters hide the fields of the same names. Each other LivePlant whose own x and y
    /// equal the arguments is destroyed, while this object is never destroyed.
    /// </summary>
    public void geziPlantDelete(int x,int y)
    {
        var gameObjects = GameObject.FindGameObjectsWithTag("LivePlant");
        foreach (var go in gameObjects)
        {
            Planting planting = go.GetComponent<Planting>();
            if (planting.x == x && planting.y == y && go != gameObject)
            {
                Destroy(go);
            }
        }
    }
    /// <summary>
    /// This deals 1800 damage through takeHuiJinDamage, with haveHuijin true, to every collider
    /// tagged "Zombie" within 4.8 units.
    /// </summary>
    void endDay()
    {
        Vector3 pos = gameObject.transform.position;
        float radius = 4.8f;
        Collider[] hitColliders = Physics.OverlapSphere(pos, radius);
        for (int i = 0; i < hitColliders.Length; i++)
        {
            if (hitColliders[i].CompareTag("Zombie"))
            {
                GameObject ch = hitColliders[i].gameObject;
                if(ch != null)    
                {
                    var zombie = ch.GetComponent<Zombie>();
                    takeHuiJinDamage(zombie,1800,true);
                }
            }
        }
    }
    /// <summary>
    /// Two paths are possible. If the zombie has noHui or haveHuijin is false, damage is applied
    /// directly. Otherwise a hit that would cover ZombieHp plus oneDefHp calls SpawnHui instead of
    /// dealing damage. Example: ZombieHp 270 + oneDefHp 1100 = 1370 ≤ 1800, so SpawnHui is called.
    /// </summary>
    void takeHuiJinDamage(Zombie zombie,int damage,bool haveHuijin)
    {
        if(zombie.noHui || !haveHuijin)
        {
            // Damage of 29000 or more zeroes ZombieHp before any TakeDamage call.
            if(damage >= 29000)
                zombie.ZombieHp = 0;
            if (zombie.oneDefHp > 0)
            {
                // When oneDefHp is positive, the damage is applied once. The second call then
                // deals only what oneDefHp actually lost. Example: if the first 1800-point call
                // takes oneDefHp from 1100 to 0, the second call deals 1100.
                int oldDefHp = zombie.oneDefHp;
                zombie.TakeDamage(damage, 0,true);
                damage = oldDefHp - zombie.oneDefHp;
            }
            zombie.TakeDamage(damage, 0,true);
        }
        else
        {
            if(zombie.ZombieHp+zombie.oneDefHp <= damage)
            {
                zombie.SpawnHui();
            }
            else
            {
                // Here mode argument 1 is used, unlike the mode 0 calls of the direct path.
                zombie.TakeDamage(damage, 1,true);
            }
        }
    }
    /// <summary>
    /// This hits zombies in lines y − 1 to y + 1 whose x lies between plant x − leftPositionX and
    /// plant x + rightPositionX. With the defaults, that is 1.9 behind and 2.69 ahead.
    /// </summary>
    public void BoomAll(bool haveHuijin, int damage, float rightPositionX = 2.69f, float leftPositionX = 1.9f)
    {
        GameObject[] zombies = GameObject.FindGameObjectsWithTag("Zombie");
        int hitCount = 0;
        for (int i = 0; i < zombies.Length; i++)
        {
            Zombie zombieScript = zombies[i].GetComponent<Zombie>();
            if (zombieScript.line == y || zombieScript.line == y-1 || zombieScript.line == y+1)
            {
                if (zombies[i].transform.position.x < gameObject.transform.position.x + rightPositionX
            && zombies[i].transform.position.x > gameObject.transform.position.x - leftPositionX)
                {
                    // Zombies with isMubei are spared only when damage exceeds 20000.
                    if(!(damage >20000 && zombieScript.isMubei)){
                    // ID 23 raises iceTime to 10 before the damage, unless the zombie's zhuangtai
                    // is 1.
                    if(ID == 23 && zombieScript.iceTime <= 10f && zombieScript.zhuangtai != 1)
                    {
                        zombieScript.iceTime = 10;
                    }
                    takeHuiJinDamage(zombieScript, damage, haveHuijin);
                    if(ID == 58)
                        hitCount++;
                    }
                }
            }

        }
        if(ID == 100)
        {
            // ID 100 also fires five zidan from ObjectPool in this plant's line, rotated to 30,
            // −30, 90, −90 and 180 degrees.
            float[] angles={30,-30,90,-90,180};
            foreach(float j in angles)
            {
                GameObject b = ObjectPool.Instantiate(zidan);
                b.transform.position = transform.position;
                b.GetComponent<zidan>().Line = y;
                b.transform.rotation = Quaternion.Euler(0f,0f,j);
            }
        }
        // ID 58 sets its card's remaining cooldown from hitCount. 0 hits gives 0, 1 gives
        // 3, 2 gives 5 and 3 gives 7. Then 4–6 give 10, 7–9 give 20, 10–15 give 38, and more give
        // 50. Example: 5 hits leave a cooldown of 10.
        if(ID == 58)
        {
            GameObject[] card = GameObject.FindGameObjectsWithTag("Card");
            for (int i = 0; i < card.Length; i++)
            {
                Cardproperties coo = card[i].GetComponent<Cardproperties>();
                CardClick aoo = card[i].GetComponent<CardClick>();
                // thisClick is cleared on every card, not only on the card matching this plant.
                aoo.thisClick = false;
                // Only a card for this plant ID with cardState 1 has its nowcoolDown set.
                if(coo.plantId == ID && aoo.cardState == 1)
                {
                    if(hitCount == 0)
                        coo.nowcoolDown = 0;
                    else if(hitCount == 1)
                        coo.nowcoolDown = 3;
                    else if(hitCount == 2)
                        coo.nowcoolDown = 5;
                    else if(hitCount == 3)
                        coo.nowcoolDown = 7;
                    else if(hitCount <= 6)
                        coo.nowcoolDown = 10;
                    else if(hitCount <= 9)
                        coo.nowcoolDown = 20;
                    else if(hitCount <= 15)
                        coo.nowcoolDown = 38;
                    else 
                        coo.nowcoolDown = 50;
                }
                
            }
        }
        // ID 107 never shakes the camera. lihePlant suppresses only the sound, not the visual
        // effects.
        if (noSharkAndAudio == false && ID != 107)
            main.StartShake(0.9f, 0.25f, 13);
        GameObject pozi = Resources.Load<GameObject>("效果/pozi");
        var polizi1 = Resources.Load<GameObject>("效果/polizi1");
        var polizi2 = Resources.Load<GameObject>("效果/polizi2");
        var explosion = Instantiate(pozi, transform.position, Quaternion.identity);
        var explosion1 = Instantiate(polizi1, transform.position, Quaternion.identity);
        var explosion2 = Instantiate(polizi2, transform.position, Quaternion.identity);
        var sound = Instantiate(pozi, transform.position, Quaternion.identity);
        sound.transform.localScale = new Vector3(0f,0f,0f);
        if(!lihePlant)
            sound.GetComponent<AudioSource>().Play();
        Destroy(explosion, 0.7f);
        Destroy(explosion1, 2f);
        Destroy(explosion2, 2f);
        Destroy(sound, 3.6f);
    }
    /// <summary>
    /// The zombie pass matches BoomAll's default area but deals a fixed 90 damage with mode 1. The
    /// plant pass then checks the 3×3 block of cells around this plant, skipping its own cell.
    /// </summary>
    void Bomb33()
    {
        GameObject[] zombies = GameObject.FindGameObjectsWithTag("Zombie");
        GameObject[] plants = GameObject.FindGameObjectsWithTag("LivePlant");
        for (int i = 0; i < zombies.Length; i++)
        {
            Vector3 zombiePosition = zombies[i].transform.position;
            zombiePosition.y += 1f;
            Zombie zombieScript = zombies[i].GetComponent<Zombie>();
            if (zombieScript.line == y || zombieScript.line == y-1 || zombieScript.line == y+1)
            {
                if (zombies[i].transform.position.x < gameObject.transform.position.x + 2.69f
            && zombies[i].transform.position.x > gameObject.transform.position.x - 1.9f)
            {
                zombieScript.TakeDamage(90,1,true);
            }
            }
            
        }
        foreach (GameObject p in plants)
        {
            Planting pScript = p.GetComponent<Planting>();
            if (pScript.y == y || pScript.y == y-1 || pScript.y == y+1)
            {
                if(pScript.x == x || pScript.x == x-1 || pScript.x == x+1)
                {
                    if(!(pScript.x == x && pScript.y == y))
                    {
                        // Only IDs 4, 39, 75, 79 and 107 are affected. Each loses 1000 HP, or
                        // nothing once its boomTime is above 0.2.
                        if(pScript.ID == 4 || pScript.ID == 39 || pScript.ID == 75|| pScript.ID == 79 || pScript.ID == 107)
                        {
                            int hurthp = 1000;
                            if(pScript.boomTime > 0.2f)
                                hurthp = 0;
                            // ID 107 with boomTime above 0.2 instead loses 10 HP and sets off its
                            // own BoomAll with 50 damage and haveHuijin true. That chain also
                            // spawns that plant's effects.
                            if(pScript.boomTime > 0.2f && pScript.ID == 107)
                            {
                                hurthp = 10;
                                pScript.BoomAll(true,50);
                            }
                            pScript.HP -= hurthp;
                            continue;
                        }
                    }
                }
            }
        }
        GameObject pozi = Resources.Load<GameObject>("效果/pozi");
        var polizi1 = Resources.Load<GameObject>("效果/polizi1");
        var polizi2 = Resources.Load<GameObject>("效果/polizi2");
        var explosion = Instantiate(pozi, transform.position, Quaternion.identity);
        var explosion1 = Instantiate(polizi1, transform.position, Quaternion.identity);
        var explosion2 = Instantiate(polizi2, transform.position, Quaternion.identity);
        var sound = Instantiate(pozi, transform.position, Quaternion.identity);
        sound.transform.localScale = new Vector3(0f,0f,0f);
        // Unlike Bomb11 and BoomAll, this sound plays regardless of noSharkAndAudio.
        sound.GetComponent<AudioSource>().Play();
        Destroy(explosion, 0.7f);
        Destroy(explosion1, 2f);
        Destroy(explosion2, 2f);
        Destroy(sound, 3.6f);
    }

    void eyeTree()
    {
        if (liveTime >= shootTime)
        {
            liveTime = 0;
            StartCoroutine(StartEyeTree());
        }
    }
    void Hujisheng()
    {
        if (liveTime >= shootTime)
        {
            liveTime = 0;
            GameObject[] zombie = GameObject.FindGameObjectsWithTag("Zombie");
            bool td = false;
            for (int i = 0; i < zombie.Length; i++)
            {
                Zombie ZombieScript = zombie[i].GetComponent<Zombie>();
                // Targets are zombies in this line whose x lies between plant x − 0.5 and 9.4.
                // This is the same test as findZombie(0).
                if (y == ZombieScript.line && zombie[i].transform.position.x < 9.4f
                    && zombie[i].transform.position.x > transform.position.x - 0.5f)
                    td = true;
            }
            if (!td)
                return;
            StartCoroutine(StartHujisheng());
        }
    }
    void normalShoot()
    {
        if (liveTime >= shootTime)
        {
            liveTime = 0;
            bool td = findZombie(0);
            if(!td)
                return;
            // ID 127 sets the interval for its next shot from the nearest zombie ahead in its line
            // with at least 3 HP. The formula is 0.2493 × distance + 0.056, clamped to 0.6–2.7.
            if(ID == 127)
            {
                GameObject[] zombies = GameObject.FindGameObjectsWithTag("Zombie");
                float plantX = transform.position.x;
                float minDistance = float.MaxValue; 
                foreach (GameObject zombie in zombies)
                {
                    if (zombie == null)
                        continue;
                    Zombie zombieScript = zombie.GetComponent<Zombie>();
                    if(zombieScript.line == y  && zombieScript.ZombieHp >= 3)
                    {
                        float zombieX = zombie.transform.position.x;
                        if (zombieX > plantX) 
                        {
                            float distance = zombieX - plantX;
                            if (distance < minDistance)
                                minDistance = distance;
                        }
                    }
                }
                // Example: a distance of 4 gives 1.0532. A distance of 1 gives 0.3053, which is
                // raised to 0.6. With no zombie ahead, minDistance stays at float.MaxValue and the
                // result is clamped to 2.7. liveTime was already reset, so the new value applies
                // to the following shot.
                shootTime = 0.2493f*minDistance+0.056f;
                if(shootTime < 0.6f)
                    shootTime = 0.6f;
                if(shootTime > 2.7f)
                    shootTime = 2.7f;
            }
            if(ID == 146)
                StartCoroutine(StartShootShopDou());
            else
                StartCoroutine(StartShoot());
        }
    }
    void PeaCher()
    {
        
        if (liveTime >= shootTime)
        {
            liveTime = 0;
            bool td = findZombie(0);
            if(!td)
                return;
            Animator am = gameObject.transform.Find("body").GetComponent<Animator>();
            // ID 9 uses the four-shot coroutine. ID 147 only changes the animation speed.
            if(ID == 9)
                StartCoroutine(StartPeaCherFour());
            else
                StartCoroutine(StartPeaCher());
            am.CrossFade("anim_shooting", 0.1f);
            am.speed = 2.4f;
            if(ID == 147)
                am.speed = 2.23f;
        }
    }
    void PeaCher2()
    {
        if (liveTime >= shootTime)
        {
            liveTime = 0;
            GameObject[] zombie = GameObject.FindGameObjectsWithTag("Zombie");
            bool td = false;
            for (int i = 0; i < zombie.Length; i++)
            {
                Zombie ZombieScript = zombie[i].GetComponent<Zombie>();
                // The zombie must be more than 3.9 units ahead of the plant, so nearer zombies
                // never trigger a shot.
                if (y == ZombieScript.line && zombie[i].transform.position.x < 9.4f
                    && zombie[i].transform.position.x > transform.position.x + 3.9f)
                    td = true;
            }
            if (!td)
                return;
            Animator am = gameObject.transform.Find("body").GetComponent<Animator>();
            StartCoroutine(StartPeaCher2());
            am.CrossFade("anim_shooting", 0.1f);
        }
    }
    void zhuzi()
    {
        if (liveTime >= shootTime)
        {
            liveTime = 0;
            GameObject[] zombie = GameObject.FindGameObjectsWithTag("Zombie");
            bool td = false;
            for (int i = 0; i < zombie.Length; i++)
            {
                Zombie ZombieScript = zombie[i].GetComponent<Zombie>();
                if (y == ZombieScript.line && zombie[i].transform.position.x < 9.4f
                    && zombie[i].transform.position.x > transform.position.x - 0.5f)
                    td = true;
            }
            if (!td)
                return;
            Animator am = GetComponent<Animator>();
            StartCoroutine(StartZhuzi());
            // shootTime alternates between exactly 1.33 and 3.33 after each shot. Example: 1.33
            // becomes 3.33, then 1.33 again. With any other value the coroutine still starts, but
            // shootTime and the animation are left unchanged.
            if(shootTime == 1.33f)
            {
                shootTime = 3.33f;
                am.CrossFade("gongji", 0.1f);
                am.speed  = 1f;
            }
            else if(shootTime == 3.33f)
            {
                shootTime = 1.33f;
                am.CrossFade("gongji", 0.1f);
                am.speed  = 1f;
            }
        }
    }
    void Shiliu()
    {
        if (liveTime >= shootTime)
        {
            liveTime = 0;
            bool td = findZombie(0);
            if(!td)
                return;
            Animator am = gameObject.transform.Find("body").GetComponent<Animator>();
            StartCoroutine(StartShiliu());
            am.CrossFade("anim_shooting", 0.2f);
            am.speed = 2.4f;
        }
    }
    void huaPen()
    {
        bool havePlant = false;
        GameObject[] geziPlants = gezi.GetGeziPlant(x,y);
        for (int i = 0; i < geziPlants.Length; i++)
        {
            if(geziPlants[i] != null)
            {
                Planting p = geziPlants[i].GetComponent<Planting>();
                // Any plant in the cell other than IDs 16, 17 and 41 counts as occupying the pot,
                // and this may include the pot itself. ID 11 clears the flag, but a qualifying
                // plant later in the array sets it again, so the result depends on array order.
                if(p.ID != 16 && p.ID != 17 && p.ID != 41)
                {
                    havePlant = true;
                }
                if(p.ID == 11)
                {
                    havePlant = false;
                }
            }
        }
        potHavePlant = havePlant;
        Collider col =GetComponent<Collider>();
        // The pot's collider is off while it holds a plant and back on when empty. The state is
        // also stored in potHavePlant.
        if(havePlant)
        {
            if(col.enabled)
                col.enabled = false;
        }
        if(!havePlant)
        {
            if(!col.enabled)
                col.enabled = true;
        }
    }
    void meigui()
    {
        // For ID 29, Destroy is deferred to the end of the frame, so the rest of this method still
        // runs this call.
        if(main.Sun <= 49 && ID == 29)
        {
            var fx = Instantiate(vanishEffect2,transform.position,Quaternion.identity);
            fx.Play();
            Destroy(fx.gameObject,fx.main.duration);
            Destroy(gameObject);
        }
        if(_liveTime2 >= 1f && ID == 29)
        {
            
            var fx = Instantiate(vanishEffect3,transform.position,Quaternion.identity);
            fx.Play();
            Destroy(fx.gameObject,fx.main.duration);
            _liveTime2 = 0;
            // ID 29 costs 10 sun for each second of _liveTime2.
            main.Sun -= 10;
        }
        if (liveTime >= shootTime)
        {
            liveTime = 0;
            GameObject[] zombie = GameObject.FindGameObjectsWithTag("Zombie");
            bool td = false;
            for (int i = 0; i < zombie.Length; i++)
            {
                Zombie ZombieScript = zombie[i].GetComponent<Zombie>();
                if (y == ZombieScript.line)
                {
                    // The usual window is plant x − 0.5 to plant x + 4.39. ID 134's negative
                    // reachBehind moves the near edge ahead of the plant. Example: a plant at x =
                    // 2 normally covers 1.5–6.39, while ID 134 covers 2.25–4.39. Both windows are
                    // also capped at 9.4.
                    float reachAhead = 4.39f;
                    float reachBehind = 0.5f;
                    if(ID == 134)
                    {
                        reachAhead = 2.39f;
                        reachBehind = -0.25f;
                    }
                    
                    if(zombie[i].transform.position.x < 9.4f
                    && zombie[i].transform.position.x > transform.position.x - reachBehind
                    && zombie[i].transform.position.x < transform.position.x + reachAhead)
                    td = true;
                }
            }
            if (!td)
                return;
            StartCoroutine(StartMG());
        }
    }
    void Dazuihua()
    {
        if (liveTime >= shootTime)
        {
            // While normalBool is true the method returns before resetting liveTime. Once
            // normalBool is false again, the next call can attack at once.
            if(normalBool)
                return;
            liveTime = 0;
            GameObject[] zombie = GameObject.FindGameObjectsWithTag("Zombie");
            bool td = false;
            for (int i = 0; i < zombie.Length; i++)
            {
                Zombie ZombieScript = zombie[i].GetComponent<Zombie>();
                if (y == ZombieScript.line && zombie[i].transform.position.x < 9.4f
                    && zombie[i].transform.position.x > transform.position.x - 0.5f
                    && zombie[i].transform.position.x < transform.position.x + 3.8f)
                    td = true;
            }
            if (!td)
                return;
            normalBool = true;
            StartCoroutine(StartDazui());
        }
    }
    void longshelan()
    {
        // The cast avoids integer division. The interval shrinks as HP falls. Example: 300 of 1000
        // HP gives 0.51, so with shootTime 3 the plant can fire after 1.53 s.
        _hpp = (((float)HP / maxHP)) + 0.21f;
        if(_hpp > 1f)
            _hpp = 1;
        if (liveTime >= shootTime * _hpp && _trueHpp == 0)
        {
            liveTime = 0;
            GameObject[] zombie = GameObject.FindGameObjectsWithTag("Zombie");
            bool td = false;
            for (int i = 0; i < zombie.Length; i++)
            {
                Zombie ZombieScript = zombie[i].GetComponent<Zombie>();
                if (y == ZombieScript.line && zombie[i].transform.position.x < 9.4f
                    && zombie[i].transform.position.x > transform.position.x - 0.5f
                    && zombie[i].transform.position.x < transform.position.x + 4.39f)
                    td = true;
            }
            if (!td)
                return;
            // Storing _hpp in _trueHpp blocks this branch until _trueHpp is set back to 0.
            _trueHpp = _hpp;
            StartCoroutine(StartLSL());
        }
    }
    /// <summary>
    /// State 0 finds a zombie in this line between plant x − 0.5 and 9.4. State 1 finds any zombie
    /// with a line from 0 to 6 left of 9.4. Any other state returns false. The scan does not stop
    /// at the first match.
    /// </summary>
    bool findZombie(int state)
    {
        GameObject[] zombie = GameObject.FindGameObjectsWithTag("Zombie");
        bool td = false;
        for (int i = 0; i < zombie.Length; i++)
        {
            Zombie ZombieScript = zombie[i].GetComponent<Zombie>();
            switch (state)
            {
                case 0:
                {
                    if (y == ZombieScript.line && zombie[i].transform.position.x < 9.4f
                            && zombie[i].transform.position.x > transform.position.x - 0.5f)
                        td = true;
                    break;
                }
                case 1:
                {
                    if (ZombieScript.line >= 0 && ZombieScript.line <= 6 && zombie[i].transform.position.x < 9.4f)
                        td = true;
                    break;
                }
            }
        }
        return td;
    }
    void PeaShooter()
    {
        if (liveTime >= shootTime)
        {
            liveTime = 0;
            bool td = findZombie(0);
            if(!td)
                return;
            // This plant animates its cached thisAm, while the others look up their Animator by
            // child path on every shot.
            thisAm.CrossFade("gongji", 0.1f);
            thisAm.speed = 1.3f;
            StartCoroutine(StartPeaShooter());
        }
    }
    void PeaShooterMao()
    {
        if (liveTime >= shootTime)
        {
            liveTime = 0;
            GameObject[] zombie = GameObject.FindGameObjectsWithTag("Zombie");
            bool td = false;
            for (int i = 0; i < zombie.Length; i++)
            {
                Zombie ZombieScript = zombie[i].GetComponent<Zombie>();
                if (y == ZombieScript.line && zombie[i].transform.position.x < 9.4f
                    && zombie[i].transform.position.x > transform.position.x - 0.5f)
                    td = true;
            }
            if(!td)
                return;
            Animator am = gameObject.transform.Find("tou").GetChild(0).GetComponent<Animator>();
            StartCoroutine(StartPeaShooterMao());
            am.CrossFade("gongji", 0.1f);
            am.speed = 1.3f;
        }
    }
    /// <summary>
    /// This recursively sets every SpriteRenderer below parent to 50% grey. The parent's own
    /// renderer is not changed.
    /// </summary>
    void SetAllChildrenColor(Transform parent)
    {
        foreach (Transform child in parent)
        {
            SpriteRenderer g = child.GetComponent<SpriteRenderer>();
            if(g != null)
            {
                g.color = new Color(0.5f,0.5f,0.5f,1f);
            }
            if(child.childCount > 0)
            {
                SetAllChildrenColor(child);
            }
        }
    }
    void GaPeaShooter()  // 速射变色
    {
        // The tint only changes while iceTime, boomTime and wudiTime are all at or below zero. It
        // is grey at a shootTime of exactly 12 and white at exactly 1.5.
        if(shootTime == 12 && iceTime <= 0 && boomTime <= 0 && wudiTime <= 0)
            GetComponent<PlantMaterial>().SetColor(new Color(0.7f,0.7f,0.7f,1f));
        if(shootTime == 1.5f  && iceTime <= 0 && boomTime <= 0 && wudiTime <= 0)
            GetComponent<PlantMaterial>().SetColor(new Color(1f,1f,1f,1f));
        if (liveTime >= shootTime)
        {
            liveTime = 0;
            GameObject[] zombie = GameObject.FindGameObjectsWithTag("Zombie");
            bool td = false;
            for (int i = 0; i < zombie.Length; i++)
            {
                Zombie ZombieScript = zombie[i].GetComponent<Zombie>();
                if (y == ZombieScript.line)
                {
                    // These are two separate tests despite the indentation. ID 75 accepts any
                    // zombie in the line left of 9.4, even one behind the plant. ID 74 accepts
                    // only zombies left of plant x + 0.4. Every other ID uses the plant x − 0.5 to
                    // 9.4 window.
                    if(ID != 74 && zombie[i].transform.position.x < 9.4f
                    && (zombie[i].transform.position.x > transform.position.x - 0.5f || ID == 75))
                        td = true;
                        if(ID == 74 && zombie[i].transform.position.x < 9.4f
                    && zombie[i].transform.position.x < transform.position.x + 0.4f )
                        td = true;
                }
                    
            }
            if (!td)
                return;
            Animator am = gameObject.transform.Find("tou").GetChild(0).GetComponent<Animator>();
            // ID 120 uses the alternate coroutine and a shorter 0.08 cross-fade.
            if(ID == 120)
            {
                StartCoroutine(StartGaPeaShooter2());
                am.CrossFade("gongji", 0.08f);
                am.speed = 1.2f;
            }
            else
            {
                StartCoroutine(StartGaPeaShooter());
                am.CrossFade("gongji", 0.1f);
                am.speed = 1.2f;
            }
        }
    }
    void SunFlower()
    {
        // In levels where First.guanqiaxuhao is from 500 to 599, twice the frame time is added
        // here, so liveTime reaches its threshold sooner.
        if(First.guanqiaxuhao >= 500 && First.guanqiaxuhao < 600)
            liveTime += Time.deltaTime*2;
        _liveTime2 += Time.deltaTime;
        if(ID == 114 && _liveTime2 >= 20000000 && zhuangTai == 0)
        {
            var s1 = Resources.Load<GameObject>("植物预设体/小阳光");
            Object.Instantiate(s1,gameObject.transform.position,Quaternion.identity);
            zhuangTai = 3;
            gameObject.transform.Find("body").gameObject.GetComponent<Animator>().CrossFade("anim_grow",0.1f);
        }
        // After 90 s of _liveTime2, ID 33 in state 0 moves to zhuangTai 3 and plays its grow
        // animation once.
        if(ID == 33 && _liveTime2 >= 90f && zhuangTai == 0)
        {
            zhuangTai = 3;
            gameObject.transform.Find("body").gameObject.GetComponent<Animator>().CrossFade("anim_grow",0.1f);
        }
        // ID 145 produces sun every 45 s of liveTime, and every other ID every 24 s. Each time the
        // plant also flashes through PlantMaterial.
        if(ID == 145 && liveTime >= 45)
        {
            liveTime = 0;
            StartCoroutine(StartSun());
            gameObject.GetComponent<PlantMaterial>().StartFlash();
        }
        else if (ID != 145 && liveTime >= 24)
        {
            liveTime = 0;
            StartCoroutine(StartSun());
            gameObject.GetComponent<PlantMaterial>().StartFlash();
        }
    }
    void SunJinNiang()
    {
        // Unlike SunFlower, this speed-up has no upper limit on First.guanqiaxuhao.
        if(First.guanqiaxuhao >= 500)
            liveTime += Time.deltaTime*2;
        if (liveTime >= 45)
        {
            liveTime = 0;
            StartCoroutine(StartSunJin());
        }
    }
}
