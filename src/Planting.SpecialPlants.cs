/*
 * Per-plant behaviours for a partial MonoBehaviour, each a method that polls the scene by tag
 * ("Zombie", "kuanggong", "zidan", "Card", "LivePlant", "gezi") and acts when its condition holds.
 * Most methods compare timer fields such as liveTime, _liveTime2 or _liveTime3 against a threshold
 * (often shootTime). They reset that timer to start the next cycle, or set it to -999 or another
 * far-off value so the step fires once. When a target is found they start a coroutine, change
 * Animator states or spawn pooled bullets and effects. Shared fields such as y (lane), x, ID,
 * cishu, _isStart and _isDanxiao carry state between frames. Some methods end by destroying this
 * plant or planting a replacement through gezi.plantPlant.
 */
using System;
using System.Collections;
using DG.Tweening;
using Unity.Mathematics;
using UnityEngine;
using Random = UnityEngine.Random;

public partial class Planting : MonoBehaviour
{
    //菊风
    IEnumerator StartJufeng()
    {
        // 生成攻击物体
        for (int i = 0; i < 100; i++)
        {
            // 100 steps of 0.02 s last about 2 seconds. At 0.08 units per step, a zombie can be
            // pushed up to 8 units right in total.
            yield return new WaitForSeconds(0.02f);
            // The zombie list is fetched again each step, so zombies that arrive mid-gust are
            // affected too.
            foreach (var c in GameObject.FindGameObjectsWithTag("Zombie"))
            {
                var zombie = c.GetComponent<Zombie>();
                // Only zombies in this plant's lane and left of x = 9.4 are affected.
                if (zombie.line == y && c.transform.position.x < 9.4f)
                {
                    // Zombies with Id 20 or 22 are not pushed back, but their iceTime is still
                    // raised.
                    if (zombie.Id == 20 || zombie.Id == 22)
                    {
                        // iceTime is only raised to a floor of 10 and never lowered, so a longer
                        // freeze that is already running is kept.
                        if (zombie.iceTime < 10)
                        {
                            zombie.iceTime = 10;
                        }
                    }
                    else
                    {
                        // Each step tweens the zombie 0.08 units right over the same 0.02 s as the
                        // wait, so the steps chain into a steady push.
                        c.transform.DOMoveX(c.transform.position.x + 0.08f, 0.02f)
                            .SetEase(Ease.Linear)
                            .OnComplete(() => { DOTween.Kill(transform); });
                        // iceVc is shifted by the same 0.08 so it follows the zombie's new x
                        // position.
                        zombie.iceVc = new Vector3(zombie.iceVc.x + 0.08f, zombie.iceVc.y, zombie.iceVc.z);
                        if (zombie.iceTime < 10)
                        {
                            zombie.iceTime = 10;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Runs three independent gates on the same frame. The sound plays once, the push coroutine
    /// starts once, and the object is removed after _liveTime2 passes 3 seconds.
    /// </summary>
    void jufengganlan()
    {
        // shootTime is used here as a one-shot latch rather than a fire interval.
        if (shootTime >= 1f)
        {
            GetComponent<AudioSource>().Play();
            // 设置shootTime为-999以确保音效只播放一次
            shootTime = -999f;
        }

        // The vanish effect is spawned at the plant's position before the object is destroyed.
        if (_liveTime2 > 3f)
        {
            Instantiate(vanishEffect, transform.position, quaternion.identity);
            Destroy(gameObject);
        }

        // Setting liveTime to -999 keeps it from reaching 1 again for a long time, so StartJufeng
        // is not restarted each frame.
        if (liveTime >= 1)
        {
            StartCoroutine(StartJufeng());
            liveTime = -999f;
        }
    }

    /// <summary>
    /// After 1.25 seconds this plant rerolls the cooldown of every card and then removes itself.
    /// </summary>
    private void Suijizhuanhuan()
    {
        if (liveTime > 1.25f)
        {
            foreach (var c in GameObject.FindGameObjectsWithTag("Card"))
            {
                var _card = c.GetComponent<Cardproperties>();
                // Cards without Cardproperties, and cards whose plantId is 73, keep their current
                // cooldown.
                if (_card != null && _card.plantId != 73)
                {
                    // The new remaining cooldown lies between 0.1 and the card's full coolDown. A
                    // card with coolDown 30 could end up anywhere from 0.1 to 30 seconds.
                    _card.nowcoolDown = Random.Range(0.1f, _card.coolDown);
                }
            }

            // Both effect instances are set to be destroyed after 5 seconds, so they outlive this
            // plant, which is destroyed just below.
            Destroy(Instantiate(Resources.Load<GameObject>("效果/chongzhi"), gameObject.transform.position,
                    Quaternion.identity)
                , 5f);
            Destroy(Instantiate(Resources.Load<GameObject>("效果/问号"), gameObject.transform.position,
                    Quaternion.identity)
                , 5f);
            Destroy(gameObject);
        }
    }

    /// <summary>
    /// Fires when any zombie anywhere on the board is left of x = 9.4. Lane is not checked here.
    /// </summary>
    void Chulian()
    {
        if (liveTime >= shootTime)
        {
            // The timer is reset before the search, so a failed search still waits a full
            // shootTime before trying again.
            liveTime = 0;
            var zs = GameObject.FindGameObjectsWithTag("Zombie");
            // 遍历数组中的对象
            var isFindZombie = false;
            for (var i = 0; i < zs.Length; i++)
            {
                var en = zs[i].GetComponent<Zombie>();
                if (zs[i].transform.position.x < 9.4f)
                {
                    isFindZombie = true;
                }
            }

            if (!isFindZombie)
            {
                return;
            }

            StartCoroutine(StartChulian());
        }
    }

    /// <summary>
    /// Lane-spanning shooter: it looks for zombies in its own lane and the two next to it. ID 68
    /// only counts the neighbouring lanes.
    /// </summary>
    void sanxian()
    {
        if (liveTime >= shootTime)
        {
            // The timer is reset even if no target is found, which limits how often the zombie
            // list is scanned.
            liveTime = 0;
            var zs = GameObject.FindGameObjectsWithTag("Zombie");
            // 遍历数组中的对象
            var isFindZombie = false;
            for (var i = 0; i < zs.Length; i++)
            {
                var en = zs[i].GetComponent<Zombie>();
                if (y == en.line || y + 1 == en.line || y - 1 == en.line)
                {
                    if (ID != 68)
                    {
                        // A zombie counts if it is on screen (x < 9.4) and no more than 0.5 units
                        // behind the plant.
                        if ((zs[i].transform.position.x < 9.4f && zs[i].transform.position.x > transform.position.x - 0.5f))
                        {
                            isFindZombie = true;
                        }
                    }
                }

                // ID 68 ignores its own lane, matching StartSanxian, which skips the centre bullet
                // for that ID.
                if (y + 1 == en.line || y - 1 == en.line)
                {
                    if (ID == 68)
                    {
                        if ((zs[i].transform.position.x < 9.4f && zs[i].transform.position.x > transform.position.x - 0.5f))
                        {
                            isFindZombie = true;
                        }
                    }
                }
            }

            if (!isFindZombie)
            {
                return;
            }

            // The three shooting animations are started on Animator layers 1 to 3 at the same
            // time, and StartSanxian spawns the bullets after a 0.41 s delay.
            var _bodyAnimator = gameObject.transform.Find("body").GetComponent<Animator>();
            _bodyAnimator.CrossFade("anim_shooting1", 0.1f, 1);
            _bodyAnimator.CrossFade("anim_shooting2", 0.1f, 2);
            _bodyAnimator.CrossFade("anim_shooting3", 0.1f, 3);
            StartCoroutine(StartSanxian());
        }
    }

    /// <summary>
    /// Spawns up to three bullets per volley: the centre one stays in lane y, the upper one goes to
    /// y-1 and the lower one to y+1. ID 69 fires 4 volleys, and every other ID fires 1.
    /// </summary>
    IEnumerator StartSanxian()
    {
        // This delay lines the bullets up with the shooting animation that sanxian started.
        yield return new WaitForSeconds(0.41f);
        int xunhuan = 1;
        if (ID == 69)
        {
            xunhuan = 4;
        }

        for (int i = 0; i < xunhuan; i++)
        {
            // The throw clip is loaded and played once per volley, so four volleys play four
            // throws.
            AudioClip audioClip = Resources.Load<AudioClip>("音频/throw");
            AudioSource audioSource = gameObject.GetComponent<AudioSource>();
            // 设置要播放的音频剪辑
            audioSource.clip = audioClip;
            // 播放音频
            audioSource.Play();
            var zidanPrefab = this.zidan;
            var worldPositione = gameObject.transform.position;
            // Each bullet has its own spawn offset from the plant, so the three shots appear to
            // leave different points of the body.
            worldPositione.x += 0.335f;
            worldPositione.y += 0.101f;
            // 创建子弹1
            if (ID != 68)
            {
                // The centre bullet stays in the plant's own lane. ID 68 does not fire it.
                var zidan0 = ObjectPool.Instantiate(zidanPrefab);
                zidan0.transform.position = worldPositione;
                zidan0.GetComponent<zidan>().Line = y;
            }

            worldPositione = gameObject.transform.position;
            worldPositione.x += 0.222f;
            worldPositione.y += 0.445f;
            // 创建子弹2
            var zidan1 = ObjectPool.Instantiate(zidanPrefab);
            zidan1.transform.position = worldPositione;
            var z1Zidan = zidan1.GetComponent<zidan>();
            // In lane 0 there is no lane above, so the upper bullet stays in lane 0 and gets speed
            // 5.555 instead of moving up.
            if (y == 0)
            {
                z1Zidan.Line = y;
                z1Zidan.speed = 5.555f;
            }

            // Otherwise the bullet is assigned lane y-1 and tweened 1.35 units up over 0.3 s to
            // reach it.
            if (y != 0)
            {
                z1Zidan.Line = y - 1;
                zidan1.transform.DOMoveY(zidan1.transform.position.y + 1.35f, 0.3f)
                    .SetEase(Ease.OutQuad)
                    .OnComplete(() => { transform.DOKill(); });
            }

            worldPositione = gameObject.transform.position;
            worldPositione.x += 0.441f;
            worldPositione.y -= 0.264f;
            // 创建子弹3
            var zidan2 = ObjectPool.Instantiate(zidanPrefab);
            zidan2.transform.position = worldPositione;
            var z2Zidan = zidan2.GetComponent<zidan>();
            // Lane 4 is treated as the bottom edge here, so in lane 4 the lower bullet stays in
            // lane 4 with speed 5.555.
            if (y == 4)
            {
                z2Zidan.Line = y;
                z2Zidan.speed = 5.555f;
            }

            if (y != 4)
            {
                z2Zidan.Line = y + 1;
                // The lower bullet moves 1.56 units down, slightly more than the 1.35 the upper
                // one moves up.
                zidan2.transform.DOMoveY(zidan2.transform.position.y - 1.56f, 0.3f)
                    .SetEase(Ease.OutQuad)
                    .OnComplete(() => { transform.DOKill(); });
            }

            // Between volleys of the 4-volley form, the animations restart at normalized time
            // 0.3846154 and the coroutine waits 0.15 s. There is no wait after the last volley (i
            // == 3), which gives three pauses in all.
            if (xunhuan != 1 && i != 3)
            {
                var _bodyAnimator = gameObject.transform.Find("body").GetComponent<Animator>();
                _bodyAnimator.CrossFade("anim_shooting1", 0.1f, 1, 0.3846154f);
                _bodyAnimator.CrossFade("anim_shooting2", 0.1f, 2, 0.3846154f);
                _bodyAnimator.CrossFade("anim_shooting3", 0.1f, 3, 0.3846154f);
                yield return new WaitForSeconds(0.15f);
            }
        }
    }

    /// <summary>
    /// Timed decay: after 90 seconds the crater sprite is swapped once, and after 180 seconds the
    /// object is destroyed.
    /// </summary>
    private void keng()
    {
        // normalBool keeps the sprite swap from running again on later frames.
        if (liveTime >= 90f && !normalBool)
        {
            normalBool = true;
            transform.Find("body").gameObject.transform.Find("crater_0").gameObject.GetComponent<SpriteRenderer>()
                .sprite = breakImage1;
        }

        if (liveTime >= 180f)
        {
            Destroy(gameObject);
        }
    }

    /// <summary>
    /// Short-range trigger in the plant's own lane. A zombie must be between 0.6 and 1.8 units to
    /// the right of the plant.
    /// </summary>
    private void ZaCao()
    {
        if (liveTime >= shootTime)
        {
            liveTime = 0;
            var zs = GameObject.FindGameObjectsWithTag("Zombie");
            // 遍历数组中的对象
            var isFindZombie = false;
            for (var i = 0; i < zs.Length; i++)
            {
                var en = zs[i].GetComponent<Zombie>();
                if (y == en.line)
                {
                    // The lower bound of x + 0.6 ignores zombies right on top of the plant or
                    // behind it.
                    if (zs[i].transform.position.x < 9.4f && zs[i].transform.position.x > transform.position.x + 0.6f &&
                        zs[i].transform.position.x < transform.position.x + 1.8f)
                    {
                        isFindZombie = true;
                    }
                }
            }

            if (!isFindZombie)
            {
                return;
            }

            StartCoroutine(StartZC());
        }
    }


    /// <summary>
    /// Like ZaCao, but the window is from 1 unit behind the plant to 1.2 units ahead, so zombies
    /// standing on the plant also trigger it.
    /// </summary>
    private void Dici()
    {
        if (liveTime >= shootTime)
        {
            liveTime = 0;
            var zs = GameObject.FindGameObjectsWithTag("Zombie");
            // 遍历数组中的对象
            var isFindZombie = false;
            for (var i = 0; i < zs.Length; i++)
            {
                var en = zs[i].GetComponent<Zombie>();
                if (y == en.line)
                {
                    if (zs[i].transform.position.x < 9.4f && zs[i].transform.position.x > transform.position.x - 1f &&
                        zs[i].transform.position.x < transform.position.x + 1.2f)
                    {
                        isFindZombie = true;
                    }
                }
            }

            if (!isFindZombie)
            {
                return;
            }

            StartCoroutine(StartDC());
        }
    }


    /// <summary>
    /// While liveTime is below 10, this applies the same freeze burst as IceShroom and pushes
    /// liveTime to 20 so the burst does not fire again on the next frame. It destroys the plant
    /// once cishu equals 3, and this method only ever sets cishu back to 0.
    /// </summary>
    private void IceShroom2()
    {
        if (cishu == 3)
        {
            Destroy(gameObject);
        }

        if (liveTime < 10f)
        {
            cishu = 0;
            liveTime = 20f;
            var obj = Instantiate(vanishEffect, transform.position, Quaternion.identity);
            obj.Play();
            Destroy(obj.gameObject, 0.9f);
            var obj2 = Instantiate(vanishEffect2, transform.position, Quaternion.identity);
            obj2.Play();
            Destroy(obj2.gameObject, 0.9f);
            var zombies = GameObject.FindGameObjectsWithTag("Zombie");
            foreach (var c in zombies)
            {
                var zombie = c.GetComponent<Zombie>();
                // Every tagged zombie is hit, whatever its lane or x position.
                zombie.TakeDamage(20, 0, true);
                // The freeze is only written when the current value is at most 10 and zhuangtai is
                // not 1. Longer freezes are left alone. Random.Range with floats can return any
                // value from 6 up to and including 10.1.
                if (zombie.iceMaxTime <= 10 && zombie.zhuangtai != 1)
                {
                    zombie.iceMaxTime = Random.Range(6f, 10.1f);
                }

                if (zombie.iceTime <= 10 && zombie.zhuangtai != 1)
                {
                    zombie.iceTime = Random.Range(6f, 10.1f);
                }
            }
        }
    }

    /// <summary>
    /// One-shot version: 1.3 seconds after liveTime starts, it hits and freezes all zombies once,
    /// then removes the plant.
    /// </summary>
    private void IceShroom()
    {
        if (liveTime >= 1.3f)
        {
            // Both particle effects are created before the plant is destroyed, and each one is
            // destroyed on its own after 0.9 s.
            var obj = Instantiate(vanishEffect, transform.position, Quaternion.identity);
            obj.Play();
            Destroy(obj.gameObject, 0.9f);
            var obj2 = Instantiate(vanishEffect2, transform.position, Quaternion.identity);
            obj2.Play();
            Destroy(obj2.gameObject, 0.9f);
            var zombies = GameObject.FindGameObjectsWithTag("Zombie");
            foreach (var c in zombies)
            {
                var zombie = c.GetComponent<Zombie>();
                zombie.TakeDamage(20, 0, true);
                if (zombie.iceMaxTime <= 10 && zombie.zhuangtai != 1)
                {
                    zombie.iceMaxTime = Random.Range(6f, 10.1f);
                }

                if (zombie.iceTime <= 10 && zombie.zhuangtai != 1)
                {
                    zombie.iceTime = Random.Range(6f, 10.1f);
                }
            }

            Destroy(gameObject);
        }
    }

    /// <summary>
    /// Each frame after 0.1 seconds, this removes nearby bullets that have certain IDs.
    /// </summary>
    private void mofacili()
    {
        if (liveTime >= 0.1f)
        {
            var zidans = GameObject.FindGameObjectsWithTag("zidan");
            // 遍历数组中的对象
            for (var i = 0; i < zidans.Length; i++)
            {
                var _zidan = zidans[i].GetComponent<zidan>();
                // Only bullets with ID 3, 18, 33 or 34 are affected.
                if (_zidan.ID == 3 || _zidan.ID == 18 || _zidan.ID == 33 || _zidan.ID == 34)
                {
                    // A bullet in this lane counts, and so does any bullet whose yundongState is
                    // 4, whatever its Line.
                    if (y == _zidan.Line || _zidan.yundongState == 4)
                    {
                        // The capture window runs from 0.5 units behind the plant to 1.3 units
                        // ahead of it.
                        if (zidans[i].transform.position.x < transform.position.x + 1.3f &&
                            zidans[i].transform.position.x > transform.position.x - 0.5f)
                        {
                            var obj = Instantiate(vanishEffect, zidans[i].transform.position, Quaternion.identity);
                            obj.Play();
                            // The effect is kept for its main duration, so it finishes playing
                            // even though the bullet is destroyed right away.
                            Destroy(obj.gameObject, obj.main.duration);
                            Destroy(zidans[i]);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Plant that loses health over time and also shoots. Once per second of _liveTime2 it flashes
    /// and loses 15 HP, and when HP is below 51 at a check it bursts and is destroyed. Starting at
    /// HP 80, the checks go 80 to 65, then 65 to 50, and at the third check 50 &lt; 51 triggers the
    /// burst.
    /// </summary>
    void SunQiang()
    {
        if (_liveTime2 > 1f)
        {
            if (HP < 51)
            {
                // vanishEffect is replaced with a different particle prefab before it is spawned
                // for the burst.
                vanishEffect = Resources.Load<ParticleSystem>("效果/polizi3");
                var obj = Instantiate(vanishEffect, transform.position, Quaternion.identity);
                obj.Play();
                Destroy(obj.gameObject, obj.main.duration);
                Destroy(this.gameObject);
            }

            _liveTime2 = 0;
            GetComponent<PlantMaterial>().StartFlash2();
            HP -= 15;
        }

        // The shooting check is separate from the HP drain and uses liveTime with a strict
        // greater-than against shootTime.
        if (liveTime > shootTime)
        {
            liveTime = 0;
            var zs = GameObject.FindGameObjectsWithTag("Zombie");
            var isFindZombie = false;
            for (var i = 0; i < zs.Length; i++)
            {
                var en = zs[i].GetComponent<Zombie>();
                if (y == en.line)
                {
                    // Range in lane: from 0.5 units behind the plant to 4.5 units ahead, and on
                    // screen.
                    if (zs[i].transform.position.x < 9.4f && zs[i].transform.position.x > transform.position.x - 0.5f &&
                        zs[i].transform.position.x < transform.position.x + 4.5f)
                    {
                        isFindZombie = true;
                    }
                }
            }

            if (!isFindZombie)
            {
                return;
            }

            StartCoroutine(StartQiang());
        }
    }

    /// <summary>
    /// Moves the object right at 0.2 world units per second, independent of frame rate because of
    /// Time.deltaTime, and sets x to 20 every frame.
    /// </summary>
    private void GaoJianguozhanche()
    {
        transform.Translate(Vector3.right * 0.2f * Time.deltaTime);
        x = 20;
    }

    /// <summary>
    /// The plant removes itself unless some LivePlant on the board has ID 46. It checks every time
    /// it is called.
    /// </summary>
    private void EWX()
    {
        var gameObjects = GameObject.FindGameObjectsWithTag("LivePlant");
        var isHaveCoffee = false;
        // 遍历数组中的对象
        for (var i = 0; i < gameObjects.Length; i++)
        {
            // This assumes every object tagged LivePlant has a Planting component.
            if (gameObjects[i].GetComponent<Planting>().ID == 46)
            {
                isHaveCoffee = true;
            }
        }

        if (!isHaveCoffee)
        {
            Destroy(this.gameObject);
        }
    }

    /// <summary>
    /// Looks for one target in its own lane, turns toward it, and hands off to StartWogua.
    /// _isDanxiao then blocks any further search.
    /// </summary>
    void Squash()
    {
        if (_isDanxiao)
        {
            return;
        }

        var isFindZombie = false;
        var isRight = false;
        GameObject zom = null;
        var zs = GameObject.FindGameObjectsWithTag("Zombie");
        for (var i = 0; i < zs.Length; i++)
        {
            var en = zs[i].GetComponent<Zombie>();
            if (en.line == y)
            {
                // zhuangtai 1, HP below 30, falseDie, and zombies alive for 0.3 s or less are all
                // skipped.
                if (en.zhuangtai != 1 && en.ZombieHp >= 30 && en.falseDie == false)
                {
                    // The window runs from 1.9 units behind the plant to 3.49 ahead. If several
                    // zombies qualify, the last one in the array becomes zom.
                    if (zs[i].transform.position.x < gameObject.transform.position.x + 3.49f &&
                        zs[i].transform.position.x > gameObject.transform.position.x - 1.9f &&
                        zs[i].transform.position.x < 9.4f && en.trueLiveTime > 0.3f)
                    {
                        isFindZombie = true;
                        zom = zs[i];
                        // isRight is true when the target is level with the plant or to its left,
                        // and that plays anim_lookleft. A target to the right plays
                        // anim_lookright.
                        if (zs[i].transform.position.x > transform.position.x)
                        {
                            isRight = false;
                        }

                        if (zs[i].transform.position.x <= transform.position.x)
                        {
                            isRight = true;
                        }
                    }
                }
            }
        }

        if (!isFindZombie)
        {
            return;
        }

        // x is set to 12 before the attack coroutine starts.
        x = 12;
        _isDanxiao = true;
        var _bodyAnimator = transform.Find("body").gameObject.GetComponent<Animator>();
        _bodyAnimator.speed = 0.75f;
        if (!isRight)
        {
            _bodyAnimator.CrossFade("anim_lookright", 0.05f);
        }

        if (isRight)
        {
            _bodyAnimator.CrossFade("anim_lookleft", 0.05f);
        }

        StartCoroutine(StartWogua(zom));
    }

    /// <summary>
    /// Watches the lane above, its own lane and the lane below for both Zombie and kuanggong
    /// objects. If nothing is within 1.9 units behind or 2.69 units ahead, it plants ID 56 in its
    /// cell and destroys itself.
    /// </summary>
    private void danxiaoBian()
    {
        var isDanxiao = false;
        var zombies = GameObject.FindGameObjectsWithTag("Zombie");
        foreach (var zom in zombies)
        {
            var en = zom.GetComponent<Zombie>();
            if (en.line == y || en.line == y - 1 || en.line == y + 1)
            {
                if (zom.transform.position.x <
                    gameObject.transform.position.x + 2.69f &&
                    zom.transform.position.x > gameObject.transform.position.x - 1.9f &&
                    zom.transform.position.x < 9.4f && en.trueLiveTime > 0.3f)
                {
                    isDanxiao = true;
                }
            }
        }

        // Objects tagged kuanggong are tested with the same lane and distance rules as the Zombie
        // tag.
        var kuanggongs = GameObject.FindGameObjectsWithTag("kuanggong");
        for (var i = 0; i < kuanggongs.Length; i++)
        {
            var _zombie = kuanggongs[i].GetComponent<Zombie>();
            if (_zombie.line == y || _zombie.line == y - 1 || _zombie.line == y + 1)
            {
                if (kuanggongs[i].transform.position.x <
                    gameObject.transform.position.x + 2.69f &&
                    kuanggongs[i].transform.position.x > gameObject.transform.position.x - 1.9f &&
                    kuanggongs[i].transform.position.x < 9.4f && _zombie.trueLiveTime > 0.3f)
                {
                    isDanxiao = true;
                }
            }
        }

        if (!isDanxiao)
        {
            vanishEffect = Resources.Load<ParticleSystem>("效果/polizi4");
            var obj = Instantiate(vanishEffect, transform.position, Quaternion.identity);
            obj.Play();
            Destroy(obj.gameObject, obj.main.duration);
            // ID 56 is the same ID that danxiaogu checks when it turns into a random plant.
            gezi.plantPlant(x, y, 56, plantHavePot);
            Destroy(this.gameObject);
        }
    }

    /// <summary>
    /// Scare toggle using the same detection as danxiaoBian. When a threat appears, ID 56 is
    /// swapped for a random plant, and other IDs play anim_scared. When the threat is gone,
    /// anim_grow plays and _isDanxiao is cleared.
    /// </summary>
    private void danxiaogu()
    {
        var isDanxiao = false;
        var zombies = GameObject.FindGameObjectsWithTag("Zombie");
        foreach (var zom in zombies)
        {
            var en = zom.GetComponent<Zombie>();
            if (en.line == y || en.line == y - 1 || en.line == y + 1)
            {
                if (zom.transform.position.x <
                    gameObject.transform.position.x + 2.69f &&
                    zom.transform.position.x > gameObject.transform.position.x - 1.9f &&
                    zom.transform.position.x < 9.4f && en.trueLiveTime > 0.3f)
                {
                    isDanxiao = true;
                }
            }
        }

        var kuanggongs = GameObject.FindGameObjectsWithTag("kuanggong");
        for (var i = 0; i < kuanggongs.Length; i++)
        {
            var _zombie = kuanggongs[i].GetComponent<Zombie>();
            if (_zombie.line == y || _zombie.line == y - 1 || _zombie.line == y + 1)
            {
                if (kuanggongs[i].transform.position.x <
                    gameObject.transform.position.x + 2.69f &&
                    kuanggongs[i].transform.position.x > gameObject.transform.position.x - 1.9f &&
                    kuanggongs[i].transform.position.x < 9.4f && _zombie.trueLiveTime > 0.3f)
                {
                    isDanxiao = true;
                }
            }
        }

        // _isDanxiao records whether the scared state has already been entered, so the switch
        // happens once per threat rather than once per frame.
        if (!_isDanxiao)
        {
            if (isDanxiao)
            {
                if (ID == 56)
                {
                    vanishEffect = Resources.Load<ParticleSystem>("效果/polizi4");
                    var obj = Instantiate(vanishEffect, transform.position, Quaternion.identity);
                    obj.Play();
                    Destroy(obj.gameObject, obj.main.duration);
                    // Random.Range with ints excludes the upper bound, so rand is 0 to 55. The
                    // loop rerolls until it lands outside the eight excluded IDs, which leaves 48
                    // possible plants.
                    var rand = Random.Range(0, 56);
                    while (rand is 53 or 16 or 17 or 41 or 47 or 36 or 14 or 30)
                    {
                        rand = Random.Range(0, 56);
                    }

                    // The new plant is flagged with isDanxiaoGuBian.
                    gezi.plantPlant(x, y, rand, plantHavePot).GetComponent<Planting>().isDanxiaoGuBian = true;
                    Destroy(this.gameObject);
                }

                _isDanxiao = true;
                var _bodyAnimator = transform.Find("body").gameObject.GetComponent<Animator>();
                _bodyAnimator.speed = 1f;
                _bodyAnimator.CrossFade("anim_scared", 0.1f);
            }
        }

        // When the threat clears, the plant leaves the scared state and plays the grow animation.
        if (_isDanxiao && !isDanxiao)
        {
            _isDanxiao = false;
            var _bodyAnimator = transform.Find("body").gameObject.GetComponent<Animator>();
            _bodyAnimator.speed = 1f;
            _bodyAnimator.CrossFade("anim_grow", 0.1f);
        }
    }

    /// <summary>
    /// Short-range lane shooter. It needs a zombie between 0.5 units behind and 5.2 units ahead,
    /// and on screen.
    /// </summary>
    void PuffShroom()
    {
        if (liveTime >= shootTime)
        {
            liveTime = 0;
            var zs = GameObject.FindGameObjectsWithTag("Zombie");
            // 遍历数组中的对象
            var isFindZombie = false;
            for (var i = 0; i < zs.Length; i++)
            {
                var en = zs[i].GetComponent<Zombie>();
                if (y == en.line)
                {
                    if (zs[i].transform.position.x < transform.position.x + 5.2f && zs[i].transform.position.x < 9.4f &&
                        zs[i].transform.position.x > transform.position.x - 0.5f)
                    {
                        isFindZombie = true;
                    }
                }
            }

            if (!isFindZombie)
            {
                return;
            }

            var _bodyAnimator = gameObject.transform.Find("body").GetComponent<Animator>();
            StartCoroutine(StartXiaoPen());
            _bodyAnimator.CrossFade("anim_shooting", 0.1f);
            // Setting the Animator speed to 3 plays the shooting clip three times faster. Nothing
            // in this method sets the speed back.
            _bodyAnimator.speed = 3f;
        }
    }

    /// <summary>
    /// Uses the same lane and range test as PuffShroom, but starts StartTao with a shorter
    /// crossfade and leaves the Animator speed unchanged.
    /// </summary>
    void ShadowTao()
    {
        if (liveTime >= shootTime)
        {
            liveTime = 0;
            var zs = GameObject.FindGameObjectsWithTag("Zombie");
            // 遍历数组中的对象
            var isFindZombie = false;
            for (var i = 0; i < zs.Length; i++)
            {
                var en = zs[i].GetComponent<Zombie>();
                if (y == en.line)
                {
                    if (zs[i].transform.position.x < transform.position.x + 5.2f && zs[i].transform.position.x < 9.4f &&
                        zs[i].transform.position.x > transform.position.x - 0.5f)
                    {
                        isFindZombie = true;
                    }
                }
            }

            if (!isFindZombie)
            {
                return;
            }

            var _bodyAnimator = gameObject.transform.Find("body").GetComponent<Animator>();
            StartCoroutine(StartTao());
            _bodyAnimator.CrossFade("anim_shooting", 0.05f);
        }
    }

    private void angelmao()
    {
        if (liveTime >= shootTime)
        {
            liveTime = 0;
            var zs = GameObject.FindGameObjectsWithTag("Zombie");
            // 遍历数组中的对象
            var isFindZombie = false;
            for (var i = 0; i < zs.Length; i++)
            {
                var en = zs[i].GetComponent<Zombie>();
                // Any zombie with a lane from 0 to 5 counts, so this plant reacts to the whole
                // board rather than its own lane.
                if (en.line == 1 || en.line == 2 || en.line == 3 || en.line == 4 || en.line == 5 ||
                    en.line == 0)
                {
                    if (zs[i].transform.position.x < 9.4f)
                    {
                        isFindZombie = true;
                    }
                }
            }

            if (!isFindZombie)
            {
                return;
            }

            // The throw sound plays right away, before Startangel begins.
            AudioClip audioClip = Resources.Load<AudioClip>("音频/throw");

            AudioSource audioSource = gameObject.GetComponent<AudioSource>();
            // 设置要播放的音频剪辑
            audioSource.clip = audioClip;
            // 播放音频
            audioSource.Play();
            StartCoroutine(Startangel());
        }
    }

    /// <summary>
    /// All variants share the findZombie(1) check. The ID then picks the coroutine: 18, 46 and 47
    /// each have their own, and every other ID uses StartMaoweicao.
    /// </summary>
    private void maoweicao()
    {
        if (liveTime >= shootTime)
        {
            // The timer resets whether or not a target is found.
            liveTime = 0;
            if (!findZombie(1))
            {
                return;
            }

            if (ID == 18)
            {
                StartCoroutine(StartMaoweicao2());
            }
            else
            {
                if (ID == 46)
                {
                    StartCoroutine(StartMaoweicao3());
                }
                else
                {
                    if (ID == 47)
                    {
                        StartCoroutine(StartBING());
                    }
                    else
                    {
                        StartCoroutine(StartMaoweicao());
                    }
                }
            }
        }
    }


    /// <summary>
    /// Two cycles run side by side. _liveTime3 drives an area hit every 2.9 seconds, and _liveTime2
    /// against shootTime drives the main attack coroutine.
    /// </summary>
    void nwmaoweicao()
    {
        // Only _liveTime3 is advanced inside this method.
        _liveTime3 += Time.deltaTime;
        if (_liveTime3 >= 2.9f)
        {
            _liveTime3 = 0;
            var zs = GameObject.FindGameObjectsWithTag("Zombie");
            // 遍历数组中的对象
            for (var i = 0; i < zs.Length; i++)
            {
                var en = zs[i].GetComponent<Zombie>();
                // The area hit covers three lanes, from 2.3 units behind to 2.99 units ahead of
                // the plant, and has no check for x < 9.4.
                if (en.line == y || en.line == y - 1 || en.line == y + 1)
                {
                    if (zs[i].transform.position.x < gameObject.transform.position.x + 2.99f &&
                        zs[i].transform.position.x > gameObject.transform.position.x - 2.3f)
                    {
                        // The position is saved before TakeDamage, so the effect still goes to
                        // where the zombie stood.
                        var zombiePos = zs[i].transform.position;
                        en.TakeDamage(40, 1, true);
                        // The effect comes from ObjectPool and goes back to the pool after its
                        // main duration instead of being destroyed. The -90° X rotation sets which
                        // way it faces.
                        var boom = ObjectPool.Instantiate(vanishEffect);
                        boom.transform.position = zombiePos;
                        boom.transform.rotation = Quaternion.Euler(-90f, 0f, 0f);
                        boom.Play();
                        ObjectPool.Recycle(boom.gameObject, boom.main.duration, null);
                    }
                }
            }
        }

        if (_liveTime2 >= shootTime)
        {
            _liveTime2 = 0;
            var gameObjects = GameObject.FindGameObjectsWithTag("Zombie");
            for (var i = 0; i < gameObjects.Length; i++)
            {
                var zombie = gameObjects[i].GetComponent<Zombie>();
                // Lanes 0 to 5 count, and only zombies on screen. The method returns after the
                // first match, so each cycle starts at most one coroutine.
                if (zombie.line is > -1 and < 6 && gameObjects[i].transform.position.x < 9.4f)
                {
                    StartCoroutine(StartnvMWC());
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Every 0.1 seconds of liveTime, cishu goes up by one. Rings of bullets are fired only while
    /// cishu is 30 or less. Once cishu passes 150, the grid cell is freed and the plant removes
    /// itself.
    /// </summary>
    void xingxingguo()
    {
        if (cishu > 150)
        {
            var obj = Instantiate(vanishEffect, transform.position, Quaternion.identity);
            obj.Play();
            Destroy(obj.gameObject, obj.main.duration);
            foreach (var v in GameObject.FindGameObjectsWithTag("gezi"))
            {
                var _gezi = v.GetComponent<gezi>();
                // Clearing thisHavePlant on the matching gezi cell lets something else be planted
                // there after this plant is gone.
                if (_gezi.geziX == x & _gezi.geziY == y)
                {
                    _gezi.thisHavePlant = false;
                }
            }

            Destroy(this.gameObject);
        }

        if (liveTime > 0.1)
        {
            liveTime = 0;
            cishu++;
            // 30 rings are fired at 0.1-second intervals, about 3 seconds. After that the method
            // only counts up toward the 150 limit.
            if (cishu > 30)
            {
                return;
            }

            for (int i = 0; i < objectCount; i++)
            {
                // Bullets are spread evenly around the circle. With objectCount 8, the angle step
                // is 2π/8, which is 45 degrees.
                float angle = i * Mathf.PI * 2f / objectCount;
                // The ring's centre is offset (0.05, -0.22) from the plant, and radius sets its
                // size.
                Vector3 objectPos = new Vector3(transform.position.x + 0.05f + Mathf.Cos(angle) * radius,
                    transform.position.y - 0.22f + Mathf.Sin(angle) * radius, 0);
                GameObject spawnedObject = ObjectPool.Instantiate(prefab);
                spawnedObject.transform.position = objectPos;
                var z = spawnedObject.GetComponent<zidan>();
                Vector3 centerDirection = (new Vector3(transform.position.x + 0.05f, transform.position.y - 0.22f, 0) -
                                           spawnedObject.transform.position).normalized;
                // The up axis is set to the negation of the direction toward the centre, so each
                // bullet faces outward from the ring.
                spawnedObject.transform.rotation = Quaternion.LookRotation(Vector3.forward, -centerDirection);
            }
        }
    }

    /// <summary>
    /// Fires once after 0.9 seconds, gated by _isStart. It plays the grow animation and starts
    /// StartPokeSun.
    /// </summary>
    private void Poke()
    {
        if (liveTime > 0.9f && !_isStart)
        {
            _isStart = true;
            var _bodyAnimator = transform.Find("body").gameObject.GetComponent<Animator>();
            _bodyAnimator.CrossFade("anim_grow", 0.01f);
            StartCoroutine(StartPokeSun());
        }
    }

    /// <summary>
    /// Fires once after 4 seconds, gated by _isStart. It plays the explode animation with no blend
    /// and starts StartBianShen.
    /// </summary>
    private void bianshenqiezi()
    {
        if (liveTime > 4f && !_isStart)
        {
            _isStart = true;
            var _bodyAnimator = transform.Find("body").gameObject.GetComponent<Animator>();
            _bodyAnimator.CrossFade("anim_explode", 0f);
            StartCoroutine(StartBianShen());
        }
    }

    /// <summary>
    /// Returns true if any LivePlant at this plant's x and y has huapenState not equal to 0. This
    /// plant itself can match.
    /// </summary>
    private bool isHavePot()
    {
        var havePot = false;
        var LivePlants = GameObject.FindGameObjectsWithTag("LivePlant");
        if (LivePlants != null)
        {
            for (var i = 0; i < LivePlants.Length; i++)
            {
                var _plant = LivePlants[i].GetComponent<Planting>();
                // The loop does not stop early, so the result is true if any match is found.
                if (_plant.x == x && _plant.y == y && _plant.huapenState != 0)
                {
                    havePot = true;
                }
            }
        }

        return havePot;
    }

    /// <summary>
    /// After 2 seconds, replaces itself with a random plant in the same cell and keeps the pot
    /// state from isHavePot.
    /// </summary>
    private void suijizhiwu()
    {
        if (liveTime > 2f && !_isStart)
        {
            // suiji is picked from 0 up to main.plantId.Length - 1, and a roll of 47 is changed to
            // 25.
            var suiji = Random.Range(0, main.plantId.Length);
            if (suiji == 47)
            {
                suiji = 25;
            }

            // _isStart is set before the swap so it happens only once.
            _isStart = true;
            var obj = Instantiate(vanishEffect, transform.position, Quaternion.identity);
            obj.Play();
            Destroy(obj.gameObject, obj.main.duration);
            // isHavePot is checked before this object is destroyed, so this plant's own
            // huapenState can still count.
            gezi.plantPlant(x, y, suiji, isHavePot());
            Destroy(this.gameObject);
        }
    }
}
