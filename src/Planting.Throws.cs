/*
 * Carries out the timed attacks of plants. Each Start coroutine waits for its animation to reach
 * the firing point, plays a clip on the object's AudioSource, takes a copy of the zidan prefab
 * from ObjectPool, places it at an offset from the plant and sets its Line to the plant's lane y.
 * ID checks pick variants of the same routine. The Cherry methods run on liveTime instead: they
 * read it, compare it to a threshold and reset it after they fire. StartEyeTree passes each zombie
 * it chooses to killTheZombie, and StartMaoweicao3 keeps count of its volleys in cishu.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Serialization;
using Random = UnityEngine.Random;

public partial class Planting : MonoBehaviour
{
    /// <summary>
    /// Fires once liveTime passes a threshold. IDs 63 and 71 take the first branch and return
    /// early, so only the other IDs reach BoomAll.
    /// </summary>
    void Cherry(int damage)
    {
        if (ID == 63 || ID == 71)
        {
            // normalBool makes this block run once, even though liveTime stays above 1.05 on later
            // calls until the object is destroyed at 1.3.
            if (liveTime > 1.05f && normalBool == false)
            {
                normalBool = true;
                GameObject g = Instantiate(Resources.Load<GameObject>("效果/EndEffectA"));
                // The effect is placed 0.33 below the plant and removed after 5 seconds, whether
                // or not the plant is still there.
                g.transform.position = new Vector3(transform.position.x , transform.position.y-0.33f , transform.position.z);
                Destroy(g , 5);
                if (ID == 71)
                {
                    gezi.plantPlant(x , y , 52  , false);
                }
                // ID 63 clears its cell with geziPlantDelete before it plants 64 there. ID 71
                // plants 52 without clearing first.
                if (ID == 63)
                {
                    geziPlantDelete(x, y);

                    gezi.plantPlant(x, y, 64, false);
                }
                endDay();
            }
            if (liveTime > 1.3f)
            {
                Destroy(gameObject);
            }

            return;
        }
         // Resetting liveTime before Destroy means that any further call before the object is gone
         // fails this test, so BoomAll runs only once.
         if (liveTime >= 1.01f)
        {
            liveTime = 0;
            BoomAll(true , damage , 2.69f , 1.9f);
            Destroy(gameObject);
        }
       
        
    }
    
    
    /// <summary>
    /// Same timing as the common branch of Cherry, but it calls Bomb11 instead of BoomAll.
    /// </summary>
    void Cherry3()
    {
        if (liveTime >= 1.01f)
        {
            liveTime = 0;
            Bomb11();
            Destroy(gameObject);
        }
    }
    /// <summary>
    /// Fires only when all three conditions hold. liveTime is reset but the object is not
    /// destroyed, so it can fire again after another 4.3 seconds.
    /// </summary>
    void Cherry2()
    {
        if (liveTime >= 4.3f && First.gameState == 2 && First.jianbukecui == false)
        {
            liveTime = 0;
            Bomb33();
            // The child "tou" has its explode clip restarted from normalized time 0 at normal
            // speed, so a repeat shot replays the whole animation.
            Animator am = transform.Find("tou").gameObject.GetComponent<Animator>();
            am.speed = 1f;
            am.Play("anim_explode" , 0 , 0);
        }
    }

    /// <summary>
    /// Fires a single shot 0.5686 s after it starts, from 0.91 to the right of the plant and 0.575
    /// above it.
    /// </summary>
    IEnumerator StartZhuzi()
    {
        yield return new WaitForSeconds(0.5686f);
        AudioClip cl = Resources.Load<AudioClip>("音频/throw");
        AudioSource _audioSource = gameObject.GetComponent<AudioSource>();
        _audioSource.clip = cl;
        _audioSource.Play();
        GameObject pea = zidan;
        Vector3 vc = gameObject.transform.position;
        vc.x += 0.91f;
        vc.y += 0.575f;
        GameObject p = ObjectPool.Instantiate(pea);
        p.transform.position = vc;
        p.GetComponent<zidan>().Line = y;
    }
    IEnumerator StartShiliu()
    {
        yield return new WaitForSeconds(0.27f);
        AudioClip cl = Resources.Load<AudioClip>("音频/throw");
        AudioSource _audioSource = gameObject.GetComponent<AudioSource>();
        _audioSource.clip = cl;
        _audioSource.Play();
        GameObject pea = zidan;
        Vector3 vc = gameObject.transform.position;
        vc.x += 0.5f;
        vc.y -= 0.387f;
        // Random.Range(2, 5) with ints returns 2 to 4 and is drawn again at every test. i = 0 and
        // i = 1 always pass, i = 2 passes on 3 or 4, and i = 3 passes only on 4, so a volley has
        // two to four shots. Each shot is tilted by a whole number of degrees from -25 to 24.
        for (int i = 0; i < Random.Range(2 , 5); i++)
        { 
            GameObject p = ObjectPool.Instantiate(pea);
            p.transform.position = vc;
            p.GetComponent<zidan>().Line = y;
            p.transform.rotation = Quaternion.Euler(0 , 0 , Random.Range(-25 , 25));
        }

        // ID 85 adds a second burst of two to four shots, counted the same way, at the wider
        // spread of -75 to 74 degrees.
        if (ID == 85)
        {
            for (int i = 0; i < Random.Range(2 , 5); i++)
            { 
                GameObject p = ObjectPool.Instantiate(pea);
                p.transform.position = vc;
                p.GetComponent<zidan>().Line = y;
                p.transform.rotation = Quaternion.Euler(0 , 0 , Random.Range(-75 , 75));
            }
        }
        
        // The body goes back to idle at normal speed 0.12 s after the volley.
        yield return new WaitForSeconds(0.12f);

        Animator am = gameObject.transform.Find("body").GetComponent<Animator>();
        am.CrossFade("anim_idle"  , 0.1f);
        am.speed = 1;
    }

    /// <summary>
    /// The shot leaves 0.03 to the right and 0.757 above the plant, with yundongState 1.
    /// </summary>
    IEnumerator StartPeaCher()
    {
        yield return new WaitForSeconds(0.42f);
        AudioClip cl = Resources.Load<AudioClip>("音频/throw2");
        AudioSource _audioSource = gameObject.GetComponent<AudioSource>();
        _audioSource.clip = cl;
        _audioSource.Play();
        GameObject pea = zidan;
        Vector3 vc = gameObject.transform.position; 
        vc.x+=0.03f; 
        vc.y+=0.757f;
        // These IDs add a further 0.3 and 0.6, so the shot leaves at 0.33 right and 1.357 up.
        if (ID == 48 || ID == 49 || ID == 148)
        {
            vc.x +=0.3f; 
            vc.y+=0.6f;
        }
        GameObject p = ObjectPool.Instantiate(pea);
        p.transform.position = vc;
        var a = p.GetComponent<zidan>();
        a.Line = y;
        a.yundongState = 1;
        // ID 112 always sets suoLast. Random.Range(0, 3) returns 0, 1 or 2, so randomX is set on
        // one shot in three.
        if (ID == 112)
        {
            a.suoLast = true;
            if (Random.Range(0, 3) == 0)
            {
                a.randomX = true;
            }
        }
        // 1.1 s after the shot, the body's animator speed is set to a random value from 0.95 to
        // 1.06.
        yield return new WaitForSeconds(1.1f);
        var body = transform.Find("body");
        float a1 = Random.Range(0.95f, 1.06f);
        body.GetComponent<Animator>().speed = a1;
        
    }
    /// <summary>
    /// A variant of StartPeaCher that fires 0.3 to the left. Only IDs 48 and 49 raise the shot by
    /// 0.6 here; ID 148 gets no extra offset and has no ID 112 handling.
    /// </summary>
    IEnumerator StartPeaCher2()
    {
        yield return new WaitForSeconds(0.4f);
        AudioClip cl = Resources.Load<AudioClip>("音频/throw2");
        AudioSource _audioSource = gameObject.GetComponent<AudioSource>();
        _audioSource.clip = cl;
        _audioSource.Play();
        GameObject pea = zidan;
        Vector3 vc = gameObject.transform.position;
        vc.x-=0.3f; 
        vc.y+=0.757f;
        if (ID == 48 || ID == 49 )
        {
            vc.y+=0.6f;
        }
        GameObject p = ObjectPool.Instantiate(pea);
        p.transform.position = vc;
        var a = p.GetComponent<zidan>();
        a.Line = y;
        a.yundongState = 1;
    }
    /// <summary>
    /// Starts the shooting animation itself and fires 1.25 s later at plant height, 0.575 to the
    /// right.
    /// </summary>
    IEnumerator StartHujisheng()
    {
        Animator thisAm2 = gameObject.transform.Find("body").GetComponent<Animator>();
        
        thisAm2.CrossFade("anim_shooting", 0.1f);
        thisAm2.speed = 1;
        yield return new WaitForSeconds(1.25f);

        AudioClip cl = Resources.Load<AudioClip>("音频/throw2");
        AudioSource _audioSource = gameObject.GetComponent<AudioSource>();
        _audioSource.clip = cl;
        _audioSource.Play();
        GameObject pea = zidan;
        Vector3 vc = gameObject.transform.position;
        vc.x+=0.575f; 
        vc.y+=0f;
        GameObject p = ObjectPool.Instantiate(pea);
        p.transform.position = vc;
        p.GetComponent<zidan>().Line = y;
    }
    
    
    /// <summary>
    /// Fires three shots 0.11 s apart, all from the position taken before the first one, so a plant
    /// that moves during the burst still fires from its old spot.
    /// </summary>
    IEnumerator StartShootShopDou()
    {
        thisAm.CrossFade("anim_shooting",0.1f);
        yield return new WaitForSeconds(0.6f);
        AudioClip cl = Resources.Load<AudioClip>("音频/throw");
        AudioSource _audioSource = gameObject.GetComponent<AudioSource>();
        _audioSource.clip = cl;
        _audioSource.Play();
        GameObject pea = zidan;
        Vector3 vc = gameObject.transform.position;
        vc.x+=0.1f; vc.y+=0.1f;
    
        // First.maoliang is read once, so all three shots use the value it had at the first shot,
        // even if it changes during the burst.
        int Damage2 = First.maoliang;  
        GameObject p = ObjectPool.Instantiate(pea);
        p.transform.position = vc;
        zidan zidan1 = p.GetComponent<zidan>();
        zidan1.Line = y;
        zidan1.damage = Damage2;
        zidan1.speed = 9.1145f;
    
        yield return new WaitForSeconds(0.11f);
    
        GameObject p2 = ObjectPool.Instantiate(pea);
        p2.transform.position = vc;
        zidan zidan2 = p2.GetComponent<zidan>();
        zidan2.Line = y;
        zidan2.damage = Damage2;
        zidan2.speed = 9.1145f;
    
        yield return new WaitForSeconds(0.11f);
    
        GameObject p3 = ObjectPool.Instantiate(pea);
        p3.transform.position = vc;
        zidan zidan3 = p3.GetComponent<zidan>();
        zidan3.Line = y;
        zidan3.damage = Damage2;
        zidan3.speed = 9.1145f;
    }
    
    /// <summary>
    /// Speeds the body to 2.4 for the shot. Once the shot is done, a random speed from 0.95 to 1.06
    /// replaces it.
    /// </summary>
    IEnumerator StartShoot()
    {
        Transform body = gameObject.transform.Find("body");
        Animator am1 = body.GetComponent<Animator>();
        am1.CrossFade("anim_shooting", 0.1f);
        am1.speed = 2.4f;
        yield return new WaitForSeconds(0.27f);
        AudioClip cl = Resources.Load<AudioClip>("音频/throw2");
        AudioSource _audioSource = gameObject.GetComponent<AudioSource>();
        _audioSource.clip = cl;
        _audioSource.Play();
        // ID 127 also hits every tagged zombie in its lane that is between 0.5 behind and 2.5 in
        // front of the plant and below x = 9.4. For example, with the plant at x = 2, only zombies
        // between 1.5 and 4.5 are hit.
        if (ID == 127)
        {
            GameObject[] all = GameObject.FindGameObjectsWithTag("Zombie");
            for (int i = 0; i < all.Length; i++)
            {
                Zombie zombieComponent = all[i].GetComponent<Zombie>();  
                if (y == zombieComponent.line && all[i].transform.position.x<9.4f && all[i].transform.position.x>transform.position.x -0.5f && all[i].transform.position.x<transform.position.x +2.5f)
                { if (zombieComponent.iceTime <= 3)
                    {
                        // This raises iceTime to at least 3 and never lowers it; a zombie already
                        // above 3 keeps its value.
                        zombieComponent.iceTime = 3;
                    }
                    // Random.Range(0, 5) == 0 holds one time in five. Even then, iceMaxTime is
                    // only raised to 0.6 and never lowered.
                    if (Random.Range(0 , 5 ) == 0&& zombieComponent.iceMaxTime <=0.6f)
                    {
                        zombieComponent.iceMaxTime = 0.6f;
                    }

                    zombieComponent.TakeDamage(30, 0, true);
                }
            }
        }
        GameObject pea = zidan;
        Vector3 vc = gameObject.transform.position;
        vc.x+=0.65f; vc.y+=0f;
        GameObject p = ObjectPool.Instantiate(pea);
        p.transform.position = vc;
        p.GetComponent<zidan>().Line = y;
        yield return new WaitForSeconds(0.28f);
        float a1 = Random.Range(0.95f, 1.06f);
        am1.speed = a1;
    }
    /// <summary>
    /// Brings a zombie close to death. Zombies tagged kuanggong are destroyed outright, and
    /// tombstones (isMubei) take a huge hit. Every other zombie has each armour layer with HP above
    /// zero cut to 1 and then broken by a 1-point hit, before its body HP is set to 10 and hit for
    /// 8.
    /// </summary>
    private static void killTheZombie(Zombie kzombie)
    {
        if (kzombie.CompareTag("kuanggong"))
        {
            Destroy(kzombie.gameObject);
            return;
        }
        if (kzombie.isMubei)
        {
            kzombie.TakeDamage(9999999, 0, true);
            return;
        }
        // Setting the layer to 1 before the 1-point hit makes the hit break the layer, however
        // much armour the zombie had.
        if (kzombie.oneDefHp > 0)
        {
            kzombie.oneDefHp = 1;
            kzombie.TakeDamage(1, 1, true);
        }

        if (kzombie.twoDefHp > 0)
        {
            kzombie.twoDefHp = 1;
            kzombie.TakeDamage(1, 0, true);
        }
        kzombie.ZombieHp = 10;
        kzombie.TakeDamage(8, 1, true);
        // For these Ids, diaoShou is set and ZombieHp is forced to 0 after the hit.
        if (kzombie.Id == 23 || kzombie.Id == 24 || kzombie.Id == 25|| kzombie.Id == 20 || kzombie.Id == 22)
        {
            kzombie.diaoShou = true;
            kzombie.ZombieHp = 0;
        }
    }
    /// <summary>
    /// Waits 1.5 s and then 0.42 s more, then strikes up to six times, 0.15 s apart. Each strike
    /// picks a target and passes it to killTheZombie.
    /// </summary>
    IEnumerator StartEyeTree()
    {
        if (First.treeVanishOff == false)
        {
            ParticleSystem fx = Instantiate(vanishEffect, transform.position, Quaternion.identity);
            fx.Play();
            Destroy(fx.gameObject, 3f);
        }
        yield return new WaitForSeconds(1.5f);
        Animator am1 = gameObject.transform.Find("body").GetComponent<Animator>();
        am1.CrossFade("anim_shooting", 0.1f);
        am1.speed = 2.4f;
        yield return new WaitForSeconds(0.42f);
        AudioClip cl = Resources.Load<AudioClip>("音频/throw");
        AudioSource _audioSource = gameObject.GetComponent<AudioSource>(); 
        _audioSource.clip = cl;
        _audioSource.Play();
        // The target list is taken once, before the six strikes, and covers both the Zombie and
        // kuanggong tags.
        GameObject[] zombies1 = GameObject.FindGameObjectsWithTag("Zombie");
        GameObject[] zombies2 = GameObject.FindGameObjectsWithTag("kuanggong");
        GameObject[] zombies = zombies1.Concat(zombies2).ToArray();
        for (int i =0 ; i < 6 ; i++)
        {
            if (ID == 80)
            {
                GameObject[] plants = GameObject.FindGameObjectsWithTag("LivePlant");
                GameObject[] zidans = GameObject.FindGameObjectsWithTag("zidan");
                // Random.Range(0, 13) gives 0 to 12. A roll of 6 or 7 (2 in 13) destroys this
                // plant and ends the routine. A roll of 0 (1 in 13) may remove a live plant, and
                // rolls of 1 to 4 (4 in 13) may remove a projectile. Any other roll, or a removal
                // that does not happen, goes on to a normal strike.
                int randValue = Random.Range(0, 13);
                if (randValue == 6 || randValue == 7)
                {
                    Destroy(gameObject);
                    yield break;
                }
                // A plant is removed only when its potHavePlant is false. Otherwise the routine
                // falls through to a normal strike.
                if (randValue == 0)
                {
                    // Random.Range throws if the LivePlant array is empty, because Range(0,0)
                    // returns 0 and plants[0] is then out of range.
                    int index = Random.Range(0,plants.Length);
                    if (plants[index] != null)
                    {
                        Planting plant = plants[index].GetComponent<Planting>();
                        if (plants[index] != null && plant.potHavePlant == false)
                        {
                            Destroy(plants[index]);
                            // continue skips the 0.15 s wait below, so the next strike follows at
                            // once.
                            continue;
                        }
                    }
                }
                if (randValue == 1||randValue == 2||randValue == 3||randValue == 4)
                {
                    // The Length check comes before the index is used, so an empty projectile list
                    // falls through to a normal strike.
                    int index = Random.Range(0,zidans.Length);
                    if (zidans.Length != 0 && zidans[index] != null)
                    {
                        Destroy(zidans[index]);
                        continue;
                    }
                }
            } 
            // Picks the tagged object with the lowest x, at most 15, with HP above 60 that is not
            // marked falseDie. Objects with zhuangtai 1 are skipped unless their type is
            // KuangGong. Because the test is <=, a later object at the same x replaces an earlier
            // one.
            GameObject targetZombie = null;
            float targetX =15; // 设置为最远的X坐标
            
            for (int j = 0; j < zombies.Length; j++)
            {
                // A zombie destroyed since the list was taken (a miner an earlier strike removed) is skipped.
                if (zombies[j] == null) continue;
                Zombie zombieComponent = zombies[j].GetComponent<Zombie>();
                
                // killTheZombie leaves a struck zombie's ZombieHp at 10 or 0 before its last hit,
                // so it normally fails this HP test on later strikes and the next strike picks
                // another target.
                if (zombies[j].transform.position.x <= targetX && zombieComponent.ZombieHp > 60 )
                {
                    
                    if (zombieComponent.zhuangtai != 1||zombieComponent.zombieLeixing == ZombieLeixing.KuangGong)
                    {
                        if (zombieComponent.falseDie == false)
                        {
                            targetX = zombies[j].transform.position.x;
                            targetZombie = zombies[j];
                        }
                    }
                }
            }
            
            if (targetZombie != null)
            {
                killTheZombie(targetZombie.GetComponent<Zombie>()); 
            }

            yield return new WaitForSeconds(0.15f);
        }
        yield return new WaitForSeconds(0.2f);
        var body = transform.Find("body");
        float a1 = Random.Range(0.95f, 1.06f);
        Animator animator = body.GetComponent<Animator>();
        animator.speed = a1;
        animator.CrossFade("anim_idle", 0.1f);
    }

    /// <summary>
    /// Fires four shots. It waits 0.42 s before the first, then 0.1 s and 0.16 s before each of the
    /// others, so the shots come at 0.42, 0.68, 0.94 and 1.20 s.
    /// </summary>
    IEnumerator StartPeaCherFour()
    {
        Transform body = gameObject.transform.Find("body");
        Animator thisAm3 = body.GetComponent<Animator>();
        
        
        
        // Play restarts the shooting state from time 0, and the CrossFade that follows blends into
        // it.
        thisAm3.Play("anim_shooting" , -1 , 0);
        thisAm3.CrossFade("anim_shooting", 0.1f);
        thisAm3.speed = 3f;
        
        yield return new WaitForSeconds(0.42f);

        
        for (int i = 0; i < 4; i++)
        {
            if (i != 0)
            {
                // Before each shot after the first, the shooting animation is re-entered at this
                // normalized offset.
                thisAm3.CrossFade("anim_shooting", 0.1f , -1 , 0.24324325f);
                yield return new WaitForSeconds(0.16f);
            }
            
            AudioClip cl = Resources.Load<AudioClip>("音频/throw2");
            AudioSource _audioSource = gameObject.GetComponent<AudioSource>();
            _audioSource.clip = cl;
            _audioSource.Play();
            GameObject pea = zidan;
            Vector3 pos = gameObject.transform.position;
            pos.x += 0.03f;
            pos.y += 0.757f;
            GameObject p = ObjectPool.Instantiate(pea);
            p.transform.position = pos;
            zidan zidanComponent = p.GetComponent<zidan>();
            zidanComponent.Line = y;
            zidanComponent.yundongState = 1;
            // The last shot gets no crossfade or short wait, so the 1.1 s pause follows it at
            // once.
            if (i != 3)
            {
                thisAm3.CrossFade("anim_shooting", 0.1f , -1 , 0.10810811f);
                yield return new WaitForSeconds(0.1f);
            }
        }
        
        
        yield return new WaitForSeconds(1.1f);
        var idleBody = transform.Find("body");
        float a1 = Random.Range(0.95f, 1.06f);
        idleBody.GetComponent<Animator>().speed = a1;
        
    }
    /// <summary>
    /// The particle effect is removed after its own duration. Five shots with yundongState 3 then
    /// follow at 0.1 s intervals.
    /// </summary>
    IEnumerator Startangel()
    {
        Vector3 vc = transform.position;
        ParticleSystem fx = Instantiate(vanishEffect, vc, Quaternion.identity);
        Destroy(fx.gameObject, fx.main.duration);
        GameObject pea = zidan;
        for (int i =0 ; i <5 ; i++)
        {
            yield return new WaitForSeconds(0.1f);
            Vector3 vc1 = gameObject.transform.position;
            // Subtracting -0.1 adds 0.1, so each shot leaves 0.1 to the right of where the plant
            // is at that moment.
            vc1.x -= -0.1f; 
            vc1.y -= 0f;
            GameObject p = ObjectPool.Instantiate(pea);
            p.transform.position = vc1;
            var a = p.GetComponent<zidan>();
            a.Line = y;
            a.yundongState = 3;
        }
       
    }
    /// <summary>
    /// Fires at once, 0.1 to the left and 0.25 below the plant.
    /// </summary>
    IEnumerator StartBING()
    {
        AudioClip cl = Resources.Load<AudioClip>("音频/throw");
        AudioSource _audioSource = gameObject.GetComponent<AudioSource>();
        _audioSource.clip = cl;
        _audioSource.Play();
        GameObject pea = zidan;
        Vector3 vc = gameObject.transform.position;
        vc.x += -0.1f ;
        vc.y -= 0.25f;
        GameObject p = ObjectPool.Instantiate(pea);
        p.transform.position = vc;
        var a = p.GetComponent<zidan>();
        a.Line = y;

        // ID 47 makes the shot slower and much stronger: yundongState 3, speed 4, damage 500.
        if (ID == 47)
        {
            a.yundongState = 3;
            a.speed = 4;
            a.damage = 500;
        }
        yield return new WaitForSeconds(0.22f);
        
    }
    /// <summary>
    /// Fires two volleys, with the plant's position read again for the second.
    /// </summary>
    IEnumerator StartMaoweicao()
    {
        Transform body = gameObject.transform.Find("body");
        Animator am1 = body.GetComponent<Animator>();
        am1.CrossFade("anim_shooting", 0.16f);
        am1.speed = 2.8f;
        yield return new WaitForSeconds(0.22f);
        AudioClip cl = Resources.Load<AudioClip>("音频/throw");
        AudioSource _audioSource = gameObject.GetComponent<AudioSource>();
        _audioSource.clip = cl;
        _audioSource.Play();
        GameObject pea = zidan;
        // For ID 115, each volley on its own has a one-in-five chance to use zidan2 in place of
        // zidan.
        if (ID == 115)
        {
            if (Random.Range(0 , 5) == 0)
            {
                pea = zidan2;
            }
        }
        Vector3 vc = gameObject.transform.position;
        vc.x += -0.1f ;
        vc.y += 0.45f;
        GameObject p = ObjectPool.Instantiate(pea);
        p.transform.position = vc;
        p.GetComponent<zidan>().Line = y;

        // ID 121 adds shots at 0.5 to the left and 0.3 to the right of the plant, so each of its
        // volleys has three shots.
        if (ID == 121)
        {
            vc = gameObject.transform.position;
            vc.x += -0.5f ;
            vc.y += 0.45f;
            GameObject p1 = ObjectPool.Instantiate(pea);
            p1.transform.position = vc;
            p1.GetComponent<zidan>().Line = y;
            vc = gameObject.transform.position;
            vc.x += 0.3f;
            vc.y += 0.45f;
            GameObject p2 = ObjectPool.Instantiate(pea);
            p2.transform.position = vc;
            p2.GetComponent<zidan>().Line = y;
        }
        
        yield return new WaitForSeconds(0.22f);
        // A near-instant fade to idle and back into shooting restarts the shooting clip for the
        // second volley.
        am1.CrossFade("anim_idle",0.001f);
        am1.CrossFade("anim_shooting", 0.05f);
        yield return new WaitForSeconds(0.22f);
        vc = gameObject.transform.position;
        vc.x += -0.1f ;
        vc.y += 0.45f;
        _audioSource.Play();
        // pea is reset to zidan here, so a zidan2 chosen for the first volley does not carry over
        // to the second.
        pea = zidan;
        if (ID == 115)
        {
            if (Random.Range(0 , 5) == 0)
            {
                pea = zidan2;
            }
        }
        GameObject p0 = ObjectPool.Instantiate(pea);
        p0.transform.position = vc;
        p0.GetComponent<zidan>().Line = y;
        if (ID == 121)
        {
            vc = gameObject.transform.position;
            vc.x += -0.5f ;
            vc.y += 0.45f;
            GameObject p1 = ObjectPool.Instantiate(pea);
            p1.transform.position = vc;
            p1.GetComponent<zidan>().Line = y;
            vc = gameObject.transform.position;
            vc.x += 0.3f;
            vc.y += 0.45f;
            GameObject p2 = ObjectPool.Instantiate(pea);
            p2.transform.position = vc;
            p2.GetComponent<zidan>().Line = y;
        }
        yield return new WaitForSeconds(0.3f);
        var idleBody = transform.Find("body");
        float a1 = Random.Range(0.95f, 1.06f);
        Animator animator2 = idleBody.GetComponent<Animator>();
        animator2.CrossFade("anim_idle",0.15f);
        animator2.speed = a1;
    }

    /// <summary>
    /// Fires four shots 0.2 s apart, each from where the plant is at that moment. It sets no
    /// animation, sound or yundongState.
    /// </summary>
    IEnumerator StartnvMWC()
    {
        for (int i = 0; i < 4; i++)
        {
            Vector3 vc = transform.position;
            vc.x += 0.6f; 
            vc.y += 0.05f;
            GameObject p = ObjectPool.Instantiate(zidan);
            p.transform.position = vc;
            p.GetComponent<zidan>().Line = y;
            yield return new WaitForSeconds(0.2f);
        }

    }
    
    /// <summary>
    /// Plays the attack animation, waits 1.15 s and then deals 150 to one zombie. At most one
    /// zombie is hit per call.
    /// </summary>
    IEnumerator StartChulian()
    {
        Animator anim = gameObject.transform.Find("body").GetComponent<Animator>();
        anim.CrossFade("gongji" , 0.16f);
        yield return new WaitForSeconds(1f);
        gameObject.GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(0.15f);
        // Zombies are checked in the order FindGameObjectsWithTag returns them, not by distance.
        // The first pass takes the first one left of 9.4 that is not falseDie and has no haveElc,
        // and sets haveElc on it.
        GameObject[] all = GameObject.FindGameObjectsWithTag("Zombie");
        for (int j = 0; j < all.Length; j++)
        {
            Zombie zombieComponent = all[j].GetComponent<Zombie>();
            if (all[j].transform.position.x<9.4f && !zombieComponent.haveElc && zombieComponent.falseDie == false)
            {
                zombieComponent.haveElc = true;
                zombieComponent.TakeDamage(150, 1, true);
                yield break;
            }
        }
        // This pass runs only if every eligible zombie already has haveElc, and hits the first one
        // left of 9.4 that is not falseDie.
        for (int j = 0; j < all.Length; j++)
        {
            Zombie zombieComponent = all[j].GetComponent<Zombie>();
            if (all[j].transform.position.x<9.4f && zombieComponent.falseDie == false)
            {
                zombieComponent.TakeDamage(150, 1, true);
                yield break;
            }
        }
        

    }
    
    /// <summary>
    /// A single-volley form of StartMaoweicao, without the ID variants.
    /// </summary>
    IEnumerator StartMaoweicao2()
    {
        Transform body = gameObject.transform.Find("body");
        Animator am1 = body.GetComponent<Animator>();
        am1.CrossFade("anim_shooting", 0.16f);
        am1.speed = 2.8f;
        yield return new WaitForSeconds(0.22f);
        AudioClip cl = Resources.Load<AudioClip>("音频/throw");
        AudioSource _audioSource = gameObject.GetComponent<AudioSource>();
        _audioSource.clip = cl;
        _audioSource.Play();
        GameObject pea = zidan;
       
        Vector3 vc = gameObject.transform.position;
        vc.x += -0.1f ;
        vc.y += 0.45f;
        GameObject p = ObjectPool.Instantiate(pea);
        p.transform.position = vc;
        p.GetComponent<zidan>().Line = y;
        
        yield return new WaitForSeconds(0.3f);
        var idleBody = transform.Find("body");
        float a1 = Random.Range(0.95f, 1.06f);
        Animator animator2 = idleBody.GetComponent<Animator>();
        animator2.CrossFade("anim_idle",0.15f);
        animator2.speed = a1;
    }
    IEnumerator StartMaoweicao3()
    {
        // cishu counts volleys. It is raised before the first wait, so it counts calls that
        // started even if they are cut short.
        cishu += 1;
        Animator am1 = gameObject.transform.Find("body").GetComponent<Animator>();
        am1.CrossFade("anim_shooting", 0.16f);
        yield return new WaitForSeconds(0.8f);
        AudioClip cl = Resources.Load<AudioClip>("音频/throw");
        AudioSource _audioSource = gameObject.GetComponent<AudioSource>();
        _audioSource.clip = cl;
        _audioSource.Play();
        GameObject pea = zidan;
        Vector3 vc = gameObject.transform.position;
        vc.x += 0.7f ;
        vc.y += 0.15f;
        GameObject p = ObjectPool.Instantiate(pea);
        p.transform.position = vc;
        p.GetComponent<zidan>().Line = y;

        yield return new WaitForSeconds(0.3f);
        var body = transform.Find("body");
        float a1 = Random.Range(0.95f, 1.06f);
        Animator animator2 = body.GetComponent<Animator>();
        if (cishu != 6)
        {
            animator2.CrossFade("anim_idle", 0.15f);
        }

        // On the sixth volley the plant switches to sleep. shootTime goes to 70 and liveTime to 0,
        // and after 25 s they go back to 7 and 0. cishu then starts over, so every sixth volley is
        // followed by a sleep.
        if (cishu == 6)
        {
            animator2.CrossFade("anim_idle" , 0.15f);
            yield return new WaitForSeconds(0.1f);
            animator2.CrossFade("anim_sleep",0);
            cishu = 0;
            shootTime = 70;
            liveTime = 0;
            yield return new WaitForSeconds(25);
            animator2.CrossFade("anim_idle",0);
            liveTime = 0;
            shootTime = 7;
        }
    }
}
