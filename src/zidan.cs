/*
 * Drives one projectile (zidan) from spawn to removal: Start sets its baseline, Update moves it
 * each frame in the pattern chosen by yundongState, and the collision callbacks apply the effect
 * of a counted hit and usually return it to ObjectPool. ID picks per-shot behaviour in every
 * method, so one value such as 18 or 27 enables branches spread across OnCollisionEnter and
 * Update. Shots with ID 3, 18, 33, 34 or 45 handle only LivePlant collisions, and every other ID
 * handles only Zombie collisions, often splashing other zombies inside a window around the shot.
 * The arcing states 1 and 10 plan their flight once in Update and run it as DOTween tweens, which
 * a hit stops with DOKill. isPeng and liveTime are the shared state that gate repeat hits and
 * timed expiry.
 */
using UnityEngine;
using System.Linq;
using DG.Tweening;

/// <summary>
/// One component per shot. Most fields come from the prefab or from whoever spawns the shot. The
/// code reads ID and yundongState on every frame and every collision, and it changes isPeng,
/// liveTime, jizhongcishu and toushouMathFinished itself.
/// </summary>
public class zidan : MonoBehaviour
{
    [Header("基本属性")]
    public int ID;
    /// <summary>
    /// Sent to Zombie.TakeDamage on a direct hit and copied to hitDamage on a plant hit. ID 27 and
    /// ID 29 overwrite this field on every zombie hit. IDs 21 and 22 read damage &gt; 500 to choose
    /// between their two splash amounts.
    /// </summary>
    public int damage;
    /// <summary>
    /// Units per second along the movement direction for yundongState 0, 2, 3 and 4; the tweened
    /// arcs ignore it. Exact values also act as switches: 9.1145 blocks plant conversion, and 5.666
    /// and 6.666 select the ID 2 variants.
    /// </summary>
    public float speed;//子弹速度
    [Header("局内属性")]
    public int jizhongcishu;
    /// <summary>
    /// Start resets this to 1.001 and Update adds Time.deltaTime, so every threshold is 1.001 plus
    /// real seconds: 1.09 is about 0.09 s, 1.501 is 0.5 s, 1.68 about 0.68 s and 1.773 about 0.77
    /// s.
    /// </summary>
    public float liveTime;
    /// <summary>
    /// Row index matched against Planting.y and Zombie.line. Re-emitted and spawned shots copy it
    /// from their parent. changeLine maps rows 0 to 4 to landing heights.
    /// </summary>
    public int Line;
    /// <summary>
    /// Set on the first counted hit. Guards in both collision handlers and in Update return early
    /// while it is true, so most shots act once. ID 34 clears it again, ID 36 never sets it, and
    /// IDs 19, 24, 28 and 1 ignore it on zombies.
    /// </summary>
    public bool isPeng;
    /// <summary>
    /// Update also handles 2 (travel along local right with a constant spin), 3 (homing), 4 (travel
    /// along local right, steered by rotation) and 10 (one arc toward the nearest plant). On plant
    /// hits, 4 lifts the row check, and 10 bypasses the havePumTime and diai guards and enables the
    /// yeziBaohusan check.
    /// </summary>
    public int yundongState; //0-直线，1-跳到目标僵尸 
    public float deathTime;
    /// <summary>
    /// Silences only the zombie-hit sound. Plant hits copy it into hitNoAudio, so an absorbed hit
    /// can be silenced without changing the field.
    /// </summary>
    public bool noAudio;

    [Header("预设粒子")]
    public ParticleSystem vanishEffect;
    public ParticleSystem vanishEffect2;
    public ParticleSystem vanishEffect3;

    [Header("特定属性")]
    public bool isXiaopen;
    /// <summary>
    /// Prefab spawned by ID 45 after an unabsorbed plant hit, and three times by ID 16 after a
    /// zombie hit.
    /// </summary>
    public GameObject zhaohuan;
    /// <summary>
    /// Plant that created this shot through OnCollisionStay. The new shot spawns inside that plant,
    /// so without this check it would convert again on the next physics step.
    /// </summary>
    public GameObject fireObject;
    /// <summary>
    /// Prefabs that ID 44 may spawn on a zombie hit, with 28% and 5% chance.
    /// </summary>
    public GameObject zhaohuan1;
    public GameObject zhaohuan2;
    /// <summary>
    /// These three values describe an arc: x moves linearly for duration seconds while y rises by
    /// jumpHeight in the first half and falls to the landing height in the second. Update
    /// overwrites moveDistance and jumpHeight when it plans the arc.
    /// </summary>
    public float moveDistance = 5;
    public float jumpHeight = 3;
    public float duration = 2;
    [Header("投手子弹属性")]
    public bool toushouMathFinished;    //投手子弹计算欧是否完成
    /// <summary>
    /// changeLine lands on a fixed y for Line instead of 1.7 below the start. randomX replaces the
    /// landing x with a random value. suoLast aims at the farthest zombie in the row instead of the
    /// nearest.
    /// </summary>
    public bool changeLine;
    public bool randomX;
    public bool suoLast;
    [Header("函数子弹属性")]
    public float initialY;    //初始Y坐标
    /// <summary>
    /// With the defaults the wave has a period of 2π / 5 ≈ 1.26 s and swings y between initialY −
    /// 0.9 and initialY + 0.9. This class never resets waveTime, so the phase continues from its
    /// current value.
    /// </summary>
    public float waveTime;    //波浪时间
    public float waveSpeed = 5.0f;    //波浪速度
    public float amplitude = 0.9f;    //波浪幅度
    /// <summary>
    /// isHanshu adds the offset and isHanshu2 subtracts it, so two shots with the same baseline
    /// form mirror-image waves.
    /// </summary>
    public bool isHanshu;
    public bool isHanshu2;

    /// <summary>
    /// When lockEuler is set, Update forces the rotation to eulerVc3Value every frame.
    /// OnCollisionStay uses this to keep a re-emitted yundongState 4 shot on its parent's heading.
    /// </summary>
    public Vector3 eulerVc3Value;
    public bool lockEuler;

    /// <summary>
    /// Holds the first child's world rotation, captured in Start. For ID 11
    /// it is written back each frame so the shot keeps a fixed orientation.
    /// </summary>
    private Quaternion _childInitialRotation;


    /// <summary>
    /// Re-emits a straight shot (ID 0, 9 or 27) that stays in contact with a plant of ID 52 or 118
    /// in its row. A new pooled shot, made from the prefab chosen by ID, inherits speed and Line,
    /// and this one is recycled. This runs on every physics step while the contact lasts, so the
    /// fireObject and liveTime checks are what stop it from firing repeatedly.
    /// </summary>
    private void OnCollisionStay(Collision collision)
    {
        if (collision.gameObject.CompareTag("LivePlant"))
        {
            Planting plant=collision.gameObject.GetComponent<Planting>(); //获取植物脚本  
            // Objects tagged LivePlant that have no Planting are ignored.
            if(plant==null)
            {
                return;
            }

            if(plant.ID==52 || plant.ID==118)
            {
                // yundongState 4 shots travel at an angle, so they convert regardless of row.
                if(plant.y==Line || yundongState==4)
                {
                    if(fireObject!=plant.gameObject)
                    {
                        // A shot moving at exactly 9.1145 is never converted.
                        if(speed!=9.1145f)
                        {
                            if (ID == 0 || ID==9 || ID == 27)
                            {
                                if (yundongState == 0 || yundongState == 4)
                                {
                                    // The shot needs more than about 0.09 s of life after Start
                                    // (1.09 − 1.001).
                                    if (liveTime > 1.09f)
                                    {
                                        // ID 0 uses this prefab path; IDs 9 and 27 replace it
                                        // below.
                                        GameObject prefab = Resources.Load<GameObject>("子弹/火焰豌豆");
                                        if (ID == 9)
                                        {
                                            prefab = Resources.Load<GameObject>("子弹/豌豆");
                                        }
                                        if (ID == 27)
                                        {
                                            prefab = Resources.Load<GameObject>("子弹/寒冰豌豆");
                                        }
                                        GameObject newShot = ObjectPool.Instantiate(prefab);
                                        newShot.transform.position = this.transform.position;
                                        zidan s = newShot.GetComponent<zidan>();
                                        // The new shot skips this plant but can still convert at
                                        // the next one.
                                        s.fireObject = plant.gameObject;
                                        s.speed = this.speed;
                                        s.Line = this.Line;
                                        //红莲
                                        if (yundongState == 4)
                                        {
                                            // State 4 moves along local right, so the new shot
                                            // takes this shot's world angles and locks them.
                                            // Otherwise its heading would be whatever rotation
                                            // ObjectPool hands back.
                                            s.eulerVc3Value=this.transform.eulerAngles;
                                            s.lockEuler=true;
                                            s.yundongState=4;
                                        }
                                        // Recycled in the same step, so only the new shot
                                        // continues.
                                        ObjectPool.Recycle(this.gameObject, this);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Applies a hit. Each branch runs its guards first, then damage and status effects, then sound
    /// and particles, and last decides whether the shot survives. The plant-shot IDs tested here
    /// never reach the Zombie branch.
    /// </summary>
    private void OnCollisionEnter(Collision collision)
    {
        if (ID == 3 || ID == 18 || ID == 33 || ID == 34 || ID == 45)
        {
            if (collision.gameObject.CompareTag("LivePlant"))
            {
                var plant = collision.gameObject.GetComponent<Planting>();
                if(isPeng)
                {
                    return;
                }
                // The row must match unless the shot flies in state 4.
                if (plant.y != Line && yundongState != 4)
                {
                    return;
                }
                // havePumTime > 0, or diai, makes the plant ignore the shot, except for state 10
                // arcs.
                if (plant.havePumTime > 0 && yundongState != 10)
                {
                    return;
                }
                if (plant.diai && yundongState != 10)
                {
                    return;
                }
                // From here the hit counts: isPeng blocks later contacts, and DOKill stops any arc
                // tween still moving the shot.
                isPeng = true;
                transform.DOKill();
                // A plant with ID 138 gets wudiTime raised to at least 2.3 before the damage check
                // below, so this hit deals it nothing.
                if(plant.ID==138)
                {
                    if(plant.wudiTime<=2.3f)
                    {
                        plant.wudiTime=2.3f;
                    }
                }
                // An absorbed hit does no damage and makes no sound; the shot itself keeps its damage
                // for later hits.
                int hitDamage = damage;
                bool hitNoAudio = noAudio;
                //保护伞范围内的子弹被挡下
                if (yundongState == 10)
                {
                    // Searches the 3 × 3 block of cells around the hit plant, its own cell
                    // included. The first plant with yeziBaohusan gets normalBool set, and the hit
                    // is zeroed and silenced.
                    var yezichonglist = Planting.FindAllLivePlants().Where(p => Mathf.Abs(p.x - plant.x) <= 1 && Mathf.Abs(p.y - plant.y) <= 1).ToArray();
                    foreach (var yezichong in yezichonglist)
                    {
                        if (yezichong.yeziBaohusan == true)
                        {
                            yezichong.normalBool = true;
                            hitDamage = 0;
                            hitNoAudio = true;
                            break;
                        }
                    }
                }

                //苹果竖向判定
                var pingguolist = Planting.FindAllLivePlants().Where(p => p.x == plant.x && p.y == plant.y).ToArray();
                // A plant with ID 153 on the hit plant's cell does the same in every yundongState.
                // Each list stops at its first match, but both checks can flag a plant on the same
                // hit.
                foreach (var pingguo in pingguolist)
                {
                    if (pingguo.ID == 153)
                    {
                        pingguo.normalBool = true;
                        hitDamage = 0 ;
                        hitNoAudio = true;
                        break;
                    }
                }

                // Plants with wudiTime > 0 keep their HP, but the freezes, pushes and ID 18 damage
                // below still apply.
                if(plant.wudiTime<=0)
                {
                    plant.HP -= hitDamage;
                }
                // ID 33 and ID 34 raise iceTime to at least 13 and 7; a longer existing freeze is
                // kept.
                if(ID==33)
                {
                    if(plant.iceTime<13)
                    {
                        plant.iceTime=13;
                    }
                }
                if(ID == 34)
                {
                    if(plant.iceTime<7)
                    {
                        plant.iceTime=7;
                    }
                }
                //火炬树桩判定
                if (ID == 18 && plant.HP<=600 && !plant.nanguake)
                {
                    // nextCellBlocked means any LivePlant or mubei sits at x + 1. isNo means the
                    // hit plant was destroyed, which cancels the push. isDouble means the cell
                    // also holds ID 16, or ID 41 with the next cell free. xiaExist is the
                    // PlantState of the gezi at x + 1, or 0 when none matches.
                    var nextCellBlocked=false;
                    var isNo=false;
                    var isDouble=false;
                    var xiaExist=0;
                    var mainScript = GameObject.Find("Main Camera").GetComponent<First>();
                    var plantlist = GameObject.FindGameObjectsWithTag("LivePlant");
                    var geziList=GameObject.FindGameObjectsWithTag("gezi");
                    foreach(var geziObject in geziList)
                    {
                        var g=geziObject.GetComponent<gezi>();
                        if(g.geziX==plant.x+1 && g.geziY==plant.y)
                        {
                            xiaExist=g.PlantState;
                        }
                    }
                    
                    for(int i=0;i<plantlist.Length;i++)
                    {
                        var p=plantlist[i].GetComponent<Planting>();
                        if(p.x==plant.x+1 && p.y==plant.y)
                        {
                            nextCellBlocked=true;
                        }
                    }
                    for(int i=0;i<mainScript.mubeilist.Count;i++)
                    {
                        var p=mainScript.mubeilist[i].GetComponent<mubei>();
                        if(p.x==plant.x+1 && p.y==plant.y)
                        {
                            nextCellBlocked=true;
                        }
                    }
                    // If a plant with ID 17 is on the cell (possibly the hit plant itself) and the
                    // next cell is free, the hit plant is destroyed. Destroy takes effect after
                    // this frame, so the code below still reads the plant.
                    for (int i = 0; i < plantlist.Length; i++)
                    {
                        var p = plantlist[i].GetComponent<Planting>();
                        if (p.x == plant.x && p.y == plant.y && p.ID == 17)
                        {
                            if (nextCellBlocked == false)
                            {
                                Destroy(plant.gameObject);
                                isNo = true;
                            }
                        }
                    }
                    for (int i = 0; i < plantlist.Length; i++)
                    {
                        var p = plantlist[i].GetComponent<Planting>();
                        if (p.x == plant.x && p.y == plant.y)
                        {
                            if (p.ID == 16 || (p.ID == 41 && nextCellBlocked == false))
                            {
                                isDouble=true;
                            }
                        }
                    }
                    // The hit plant is also destroyed when the next cell's PlantState is 2, unless
                    // the cell holds a plant counted in isDouble.
                    if(!isDouble && xiaExist==2 && !nextCellBlocked)
                    {
                        Destroy(plant.gameObject);
                        isNo = true;
                    }
                    // The push needs x < 8, a free next cell and no destroy. Other plants on the
                    // cell move first, then the hit plant. Each is placed 0.133 left of the gezi
                    // centre at its own height, gets x incremented and has SetPlantOrder called
                    // for the new cell. The break stops after the first matching gezi.
                    if (plant.x < 8 && !nextCellBlocked && !isNo)
                    {
                        foreach(var geziObject in geziList)
                        {
                            var g=geziObject.GetComponent<gezi>();
                            if(g.geziX==plant.x+1 && g.geziY==plant.y)
                            {
                                var list=GameObject.FindGameObjectsWithTag("LivePlant");
                                for(int i=0;i<list.Length;i++)
                                {
                                    var p=list[i].GetComponent<Planting>();
                                    if(p.x==plant.x && p.y==plant.y && p!=plant)
                                    {
                                        Vector3 v3=g.transform.position;
                                        v3.y=list[i].transform.position.y;
                                        v3.x-=0.133f;
                                        list[i].gameObject.transform.position=v3;
                                        p.x++;
                                        gezi.SetPlantOrder(p.gameObject,p,p.x,p.y);
                                    }
                                }
                                Vector3 v2=g.transform.position;
                                v2.y=plant.transform.position.y;
                                v2.x-=0.133f;
                                collision.gameObject.transform.position=v2;
                                plant.x++;
                                gezi.SetPlantOrder(plant.gameObject,plant,plant.x,plant.y);
                                break;
                            }
                        }
                    }
                }

                //火炬树桩伤害
                if (ID == 18 && plant.HP > 500 && !plant.nanguake)
                {
                    plant.HP -= 500;
                }
                if (ID == 18 && plant.nanguake)
                {
                    plant.HP -= 300;
                }

                // Random.Range with int arguments excludes the upper bound, so VoiceIndex is 1, 2
                // or 3 and the three splat clips are equally likely.
                int VoiceIndex = Random.Range(1, 4);
                AudioClip myClip = Resources.Load<AudioClip>("音频/splat1");
                switch (VoiceIndex)
                {
                    case 1:
                        myClip = Resources.Load<AudioClip>("音频/splat1");
                        break;
                    case 2:
                        myClip = Resources.Load<AudioClip>("音频/splat2");
                        break;
                    case 3:
                        myClip = Resources.Load<AudioClip>("音频/splat3");
                        break;
                }
                // Skipped when the hit was absorbed or noAudio is set. The sound object goes back
                // to the pool after 5 seconds.
                if (hitNoAudio == false)
                {
                    GameObject newObject = ObjectPool.Instantiate(Resources.Load<GameObject>("效果/音效"));
                    AudioSource source = newObject.GetComponent<AudioSource>();
                    source.clip = myClip;
                    source.Play();
                    ObjectPool.Recycle(newObject,5,null);

                }
                // Impact particle half a unit left of the shot. It is a plain instance, destroyed
                // after its main duration rather than pooled.
                Vector3 pos=transform.position;
                pos.x+=-0.5f;
                ParticleSystem particle=Instantiate(vanishEffect,pos,Quaternion.identity);
                particle.Play();
                Destroy(particle.gameObject,particle.main.duration);
                // ID 34 clears isPeng and stays active, so it can hit another plant; it never
                // reaches the recycle below.
                if(ID==34)
                {
                    isPeng=false;
                    return;
                }
                //榴莲竖向伤害
                if (ID == 45&& hitDamage!=0)
                {
                    Vector3 p = gameObject.transform.position;
                    Instantiate(zhaohuan, p, Quaternion.identity);
                }
                // Every other plant shot ends at its first counted hit.
                ObjectPool.Recycle(gameObject, 5, this);
                gameObject.SetActive(false);
            }
        }
        else if (collision.gameObject.CompareTag("Zombie"))
        {
            //攻击冷却期过了之后才可以碰撞
            if (yundongState == 1)
            {
                // Jump shots ignore zombies for their first 0.5 s of life (1.501 − 1.001).
                if(liveTime<=1.501f)
                {
                    return;
                }
            }
            //喷菇子弹特殊判定
            //僵尸非猪突击不会被小喷菇和海蘑菇伤害
            var zombie = collision.gameObject.GetComponent<Zombie>();
            // ID 32 passes over falseDie zombies below 20 HP, and IDs 27 and 39 pass over every
            // falseDie zombie. These returns come before isPeng is set, so the shot keeps going.
            if(ID==32 && zombie.falseDie && zombie.ZombieHp<20)
            {
                return;
            }
            if(ID==27 || ID==39)
            {
                if(zombie.falseDie)
                {
                    return;
                }
            }
            //僵尸是跳跳丛状态，除了蘑菇全部免疫
            if(zombie.zhuangtai == 1 && zombie.Id!=7 && zombie.Id!=8)
            {
                return;
            }
            //没跳的时候只能攻击同一行
            if (yundongState == 0 && ID != 1)
            {
                if (zombie.line != Line)
                {
                    return;
                }
            }
            //跳了之后只能打同一行
            if (yundongState== 1 || ID == 17)
            {
                if (zombie.line != Line)
                {
                    return;
                }
            }
            //大喷菇子弹可以无视穿透
            //小海蘑菇子弹可以无视穿透
            if (isPeng  && ID!=19 && ID!=24 && ID!=28 && ID!=1)
            {
                return;
            }
            // DOKill stops an arc in mid-air, so a jump shot ends at the zombie instead of at its
            // planned landing point.
            if(ID!=36)
            {
                isPeng = true;
                transform.DOKill();
            }
            // ID 17 switches to state 1 before damage is applied, so this hit passes 1 to
            // TakeDamage, and the later checks for yundongState == 1 treat it as a jump hit.
            if (ID == 17)
            {
                yundongState = 1;
            }
            //樱桃炸范围僵尸
            if (ID == 20)
            {
                // Spawns the explosion effect, then hits every Zombie collider within 5.5 units,
                // in any row.
                GameObject obj = Resources.Load<GameObject>("效果/轰");
                var p = this.transform.position;
                Instantiate(obj, p, Quaternion.identity);

                Vector3 explosionCenter = gameObject.transform.position;
                float explosionRadius = 5.5f;
                Collider[] colliders = Physics.OverlapSphere(explosionCenter, explosionRadius);
                for (int i = 0; i < colliders.Length; i++)
                {
                    if (colliders[i].gameObject.CompareTag("Zombie"))
                    {
                        var target = colliders[i].gameObject.GetComponent<Zombie>();
                        // If oneDefHp plus ZombieHp is at most 2500, each armour still present is
                        // set to 1 and HP to 10, and the target then takes exactly those amounts.
                        // The 2500 test below reads the new values: 1 armour and 10 HP sum to 11,
                        // so only targets that started over 2500 take the flat 2500.
                        if (target.oneDefHp + target.ZombieHp <= 2500)
                        {
                            if (target.oneDefHp > 0)
                            {
                                target.oneDefHp = 1;
                                target.TakeDamage(1, 1, true);
                            }
                            if (target.twoDefHp > 0)
                            {
                                target.twoDefHp = 1;
                                target.TakeDamage(1, 0, true);
                            }
                            target.ZombieHp = 10;
                            target.TakeDamage(10, 1, true);
                        }
                        // mubei targets also take 1800.
                        if (target.isMubei)
                        {
                            target.TakeDamage(1800, 1, true);
                        }
                        if (target.oneDefHp + target.ZombieHp > 2500)
                        {
                            target.TakeDamage(2500, 0, true);
                        }
                    }
                }
            }
            if (ID == 27)
            {
                // Overwrites the damage field on each hit: 20 base, 60 if the zombie has iceTime,
                // 200 if it has iceMaxTime. The last matching check wins, so iceMaxTime takes
                // priority.
                damage=20;
                if(zombie.iceTime>0)
                {
                    damage=60;
                }
                if(zombie.iceMaxTime>0)
                {
                    damage=200;
                }
            }
            if (ID == 29)
            {
                // 20 without armour, otherwise 30 plus 20% of the armour, with twoDefHp checked
                // last and so winning. Example: oneDefHp 370 gives 30 + 74 = 104. Unarmoured
                // targets instead get DuTime raised to at least 5.
                damage = 20;
                if (zombie.oneDefHp > 0)
                {
                    damage = 30+Mathf.RoundToInt(zombie.oneDefHp*0.2f);
                }
                if (zombie.twoDefHp > 0)
                {
                    damage = 30+Mathf.RoundToInt(zombie.twoDefHp*0.2f);
                }
                if (zombie.oneDefHp <= 0 && zombie.twoDefHp <= 0 && zombie.DuTime<5)
                {
                    zombie.DuTime=5;
                }
            }
            // IDs 28 and 1 pass state 1 to TakeDamage for this call only. Afterwards they are set
            // to 0, not back to the state they had before.
            if(ID==28 || ID==1)
            {
                yundongState = 1;
            }
            zombie.TakeDamage(damage, yundongState, true);
            if(ID==28 || ID==1)
            {
                yundongState = 0;
            }

            //大喷菇概率召唤子弹
            if(ID==44)
            {
                // The value is 0 to 99. Values 0–27 (28%) spawn zhaohuan1 and 95–99 (5%) spawn
                // zhaohuan2; the ranges don't overlap, so at most one spawns.
                var number=Random.Range(0,100);
                if(number<=27)
                {
                    var p=gameObject.transform.position;
                    Instantiate(zhaohuan1,p,Quaternion.identity);
                }
                if(number>=95)
                {
                    var p=gameObject.transform.position;
                    Instantiate(zhaohuan2,p,Quaternion.identity);
                }
            }

            //落叶-喷射五行
            if (ID == 16 )
            {
                // Spawns three zhaohuan shots 9.2 above the hit, offset in x by −1.1, +2.9 and
                // +0.9. State 4 moves along local right, so z rotations of −80, −100 and −90 send
                // them almost straight down: −80 leans toward +x and −100 toward −x.
                for (int i = 0; i < 3; i++)
                {
                    Vector3 pos = this.gameObject.transform.position;
                    if (i == 0)
                    {
                        pos.x += -1.1f;
                    }
                    if (i == 1)
                    {
                        pos.x += 2.9f;
                    }
                    if (i == 2)
                    {
                        pos.x += 0.9f;
                    }
                    pos.y += 9.2f;
                    GameObject newShot = ObjectPool.Instantiate(zhaohuan);
                    newShot.transform.position = pos;
                    zidan s = newShot.GetComponent<zidan>();
                    s.Line = this.Line;
                    s.yundongState = 4;
                    s.liveTime = 1.001f;
                    newShot.transform.rotation = Quaternion.Euler(0, 0, -90);
                    if (i == 0)
                    {
                        newShot.transform.rotation = Quaternion.Euler(0, 0, -80);
                    }
                    if (i == 1)
                    {
                        newShot.transform.rotation = Quaternion.Euler(0, 0, -100);
                    }
                }
            }
            //减速buff
            if (ID==8 || ID==9)
            {
                // IDs 8 and 9 raise iceTime to 10 when it is at most 10. The zombie must have no
                // second armour left, unless this is a jump hit (state 1).
                if (zombie.iceTime <= 10)
                {
                    if(zombie.twoDefHp<=0 || yundongState==1)
                    {
                        zombie.iceTime = 10;
                    }
                }
            }
            if (ID==27)
            {
                // Under the same armour rule, ID 27 raises iceMaxTime to at least 2 and iceTime to
                // at least 5, and ID 30 raises iceMaxTime to at least 5.
                if (zombie.iceMaxTime <= 2)
                {
                    if(zombie.twoDefHp<=0 || yundongState==1)
                    {
                        zombie.iceMaxTime = 2;
                    }
                }
                if (zombie.iceTime <= 5)
                {
                    if(zombie.twoDefHp<=0 || yundongState==1)
                    {
                        zombie.iceTime = 5;
                    }
                }
            }
            if (ID==30)
            {
                if (zombie.iceMaxTime <= 5)
                {
                    if(zombie.twoDefHp<=0 || yundongState==1)
                    {
                        zombie.iceMaxTime = 5;
                    }
                }
            }
            //减攻buff
            if(ID==10 || ID==41)
            {
                // DuTime is raised to 10 unless it is already longer.
                if (zombie.DuTime <= 10)
                {
                    zombie.DuTime = 10;
                }
            }
            //分裂范围伤害
            if(ID==31)
            {
                // Every zombie in the hit zombie's row whose x lies between 1.7 left and 2.1 right
                // of the shot takes 200, the hit zombie included, on top of its direct damage.
                var zombieline1=collision.gameObject.GetComponent<Zombie>().line;
                var zombieList = GameObject.FindGameObjectsWithTag("Zombie");
                for(int i=0;i<zombieList.Length;i++)
                {
                    var target=zombieList[i].GetComponent<Zombie>();
                    if(target.line==zombieline1)
                    {
                        if(zombieList[i].transform.position.x < gameObject.transform.position.x + 2.1f
                        && zombieList[i].transform.position.x > gameObject.transform.position.x - 1.7f)
                        {
                            target.TakeDamage(200,0,true);
                        }
                    }
                }
            } 
            //爆炸范围伤害
            if (ID == 11 || ID == 12)
            {
                // Same-row window from 1.2 left to 1.5 right of the shot: each target takes 15 and
                // loses iceTime. ID 11 also thaws a frozen target by setting iceMaxTime to 0.01
                // and, for non-mubei targets, resets the emission colour and animator speed. ID 12
                // instead puts iceTime back to 10 on targets without second armour.
                var line = collision.gameObject.GetComponent<Zombie>().line;
                var zombieList = GameObject.FindGameObjectsWithTag("Zombie");
                for (int i = 0; i < zombieList.Length; i++)
                {
                    Vector3 pos = zombieList[i].transform.position;
                    pos.y++;
                    var target = zombieList[i].GetComponent<Zombie>();
                    if (target.line == line)
                    {
                        if (zombieList[i].transform.position.x < gameObject.transform.position.x + 1.5f
                        && zombieList[i].transform.position.x > gameObject.transform.position.x - 1.2f)
                        {
                            int DmgAmount = 15;
                            target.TakeDamage(DmgAmount, 0, true);
                            target.iceTime = 0;
                            if (target.iceMaxTime > 0 && ID == 11)
                            {
                                target.iceMaxTime = 0.01f;
                            }
                            if (ID == 11 && target.isMubei==false)
                            {
                                Color emissionColor;
                                emissionColor.r = 1f;
                                emissionColor.g = 1f;
                                emissionColor.b = 1f;
                                emissionColor.a = 1f;
                                zombieList[i].GetComponent<PlantMaterial>().SetColor(emissionColor);
                                if (target.oneDefHp > 0)
                                {
                                    target.fangju1.GetComponent<PlantMaterial>().SetColor(emissionColor);
                                }
                                // Animator speed is rebuilt from walkSpeed, then overridden in
                                // order, with the last matching rule winning. isPeng gives 2.7, or
                                // 1.9 for Id 4 and Id 5 (Id 5 first gets 2.7, then 1.9). Id 7 and
                                // Id 8 without second armour get 7. _jurenchuizhiwu gives 1 and
                                // _jurenreng 1.5. Ids 20 and 22 use the Animator on their body
                                // child.
                                Animator animator = zombieList[i].GetComponent<Animator>();
                                if (target.Id == 20 || target.Id == 22)
                                {
                                    animator = zombieList[i].transform.Find("body").GetComponent<Animator>();
                                }
                                animator.speed = target.walkSpeed;
                                if (target.isPeng)
                                {
                                    if (target.Id != 4)
                                    {
                                        animator.speed = 2.7f;
                                    }
                                    if (target.Id == 4 || target.Id == 5)
                                    {
                                        animator.speed = 1.9f;
                                    }
                                    if (target.Id == 7 || target.Id == 8)
                                    {
                                        if (target.twoDefHp <= 0)
                                        {
                                            animator.speed = 7;
                                        }
                                    }
                                }
                                if (target._jurenchuizhiwu)
                                {
                                    animator.speed = 1;
                                }
                                if (target._jurenreng)
                                {
                                    animator.speed = 1.5f;
                                }
                            }

                            if (ID == 12)
                            {
                                if (target.iceTime <= 10)
                                {
                                    if(target.twoDefHp<=0)
                                    {
                                        target.iceTime = 10;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            //机地炸引爆范围
            if ((ID == 21 || ID == 22))
            {
                // Three rows (line − 1 to line + 1), window 1.3 left to 2.3 right. Each target
                // takes 200 when damage is above 500. Otherwise it takes 20, and ID 22 also sets
                // DuTime to 10.
                var line = collision.gameObject.GetComponent<Zombie>().line;
                var c = Resources.Load<GameObject>("植物预设体/huijin");
                var zombieList = GameObject.FindGameObjectsWithTag("Zombie");
                for (int i = 0; i < zombieList.Length; i++)
                {
                    Vector3 pos = zombieList[i].transform.position;
                    pos.y++;
                    var target = zombieList[i].GetComponent<Zombie>();
                    if (target.line == line || target.line == line + 1 || target.line == line - 1)
                    {
                        if (zombieList[i].transform.position.x < gameObject.transform.position.x + 2.3f
                        && zombieList[i].transform.position.x > gameObject.transform.position.x - 1.3f)
                        {
                            if(damage>500)
                            {
                                target.TakeDamage(200,0,true);
                            }
                            else
                            {
                                target.TakeDamage(20,0,true);
                                if(ID==22 && target.DuTime<=10)
                                {
                                    target.DuTime=10;
                                }
                            }
                        }
                    }
                }
            }
            //机地、吹气菇炸引爆范围
            if ((ID == 15 || ID == 2))
            {
                // Same row, window 1.8 left to 2 right. ID 15 deals 120 with Jitui(0.6666, 0.1).
                // ID 2 acts here only when speed is exactly 5.666, dealing 200 with Jitui(0.6,
                // 0.1).
                var line = collision.gameObject.GetComponent<Zombie>().line;
                var c = Resources.Load<GameObject>("植物预设体/huijin");
                var zombieList = GameObject.FindGameObjectsWithTag("Zombie");
                for (int i = 0; i < zombieList.Length; i++)
                {
                    Vector3 pos = zombieList[i].transform.position;
                    pos.y++;
                    var target = zombieList[i].GetComponent<Zombie>();
                    if (target.line == line)
                    {
                        if (zombieList[i].transform.position.x < gameObject.transform.position.x + 2f
                        && zombieList[i].transform.position.x > gameObject.transform.position.x - 1.8f)
                        {
                            if(ID==15)
                            {
                                target.TakeDamage(120,0,true);
                                target.Jitui(0.6666f,0.1f);
                            }
                            if(ID==2 && speed == 5.666f)
                            {
                                target.TakeDamage(200,0,true);
                                target.Jitui(0.6f,0.1f);
                            }
                        }
                    }
                }
            }
            //巨型分裂范围攻击
            if (ID == 32)
            {
                // Three rows, window 2.6 left to 2.99 right. Each target takes 500, with 1 as
                // TakeDamage's second argument, and then two effect objects are destroyed after 2
                // seconds.
                var zombieline1 = collision.gameObject.GetComponent<Zombie>().line;
                var zombieList = GameObject.FindGameObjectsWithTag("Zombie");
                for (int i = 0; i < zombieList.Length; i++)
                {
                    Vector3 pos = zombieList[i].transform.position;
                    pos.y++;
                    var target = zombieList[i].GetComponent<Zombie>();
                    if (target.line == zombieline1 || target.line == zombieline1-1 || target.line == zombieline1+1)
                    {
                        if (zombieList[i].transform.position.x < gameObject.transform.position.x + 2.99f
                        && zombieList[i].transform.position.x > gameObject.transform.position.x - 2.6f)
                        {
                            target.TakeDamage(500,1,true);
                        }
                    }
                }
                //音效特效
                var poliziPrefab1 = Resources.Load<GameObject>("效果/polizi12");
                GameObject poliziPrefab2 = Resources.Load<GameObject>("效果/polizi22");
                var polizi1 = Instantiate(poliziPrefab1, transform.position, Quaternion.identity) ;
                var polizi2 = Instantiate(poliziPrefab2, transform.position, Quaternion.identity) ;
                Destroy(polizi1,2);
                Destroy(polizi2,2);
            }
            //增幅范围伤害
            if (ID == 6 || ID == 23 || ID == 35 || ID == 42 || ID == 43)
            {
                // Three rows, window 1.9 left to 1.78 right. The switch gives 90 for IDs 43 and
                // 35, 80 for ID 6 and 60 for ID 23. ID 42 deals nothing and only raises DuTime to
                // 10. IDs 23 and 35 repeat this splash when an arc reaches its landing point in
                // Update.
                var zombieline1 = collision.gameObject.GetComponent<Zombie>().line;
                var zombieList = GameObject.FindGameObjectsWithTag("Zombie");
                for (int i = 0; i < zombieList.Length; i++)
                {
                    Vector3 pos = zombieList[i].transform.position;
                    pos.y++;
                    var target = zombieList[i].GetComponent<Zombie>();
                    if (target.line == zombieline1 || target.line == zombieline1-1 || target.line == zombieline1+1)
                    {
                        if (zombieList[i].transform.position.x < gameObject.transform.position.x + 1.78f
                        && zombieList[i].transform.position.x > gameObject.transform.position.x - 1.9f)
                        {
                            switch(ID)
                            {
                                case 43:
                                    target.TakeDamage(90,1,true);
                                    break;
                                case 6:
                                    target.TakeDamage(80,1,true);
                                    break;
                                case 23:
                                    target.TakeDamage(60,1,true);
                                    break;
                                case 35:
                                    target.TakeDamage(90,1,true);
                                    break;
                                case 42:
                                    if(target.DuTime<=10)
                                    {
                                        target.DuTime=10;
                                    }
                                    break;
                            }
                        }
                    }
                }
                // ID 42 uses its own pair of effect prefabs; the other IDs share the pair ID 32
                // uses.
                if (ID == 42)
                {
                    var poliziPrefab1 = Resources.Load<GameObject>("效果/polizi122");
                    GameObject poliziPrefab2 = Resources.Load<GameObject>("效果/polizi222");
                    var polizi1 = Instantiate(poliziPrefab1, transform.position, Quaternion.identity) ;
                    var polizi2 = Instantiate(poliziPrefab2, transform.position, Quaternion.identity) ;
                    Destroy(polizi1,2);
                    Destroy(polizi2,2);
                }
                else
                {
                    var poliziPrefab1 = Resources.Load<GameObject>("效果/polizi12");
                    GameObject poliziPrefab2 = Resources.Load<GameObject>("效果/polizi22");
                    var polizi1 = Instantiate(poliziPrefab1, transform.position, Quaternion.identity) ;
                    var polizi2 = Instantiate(poliziPrefab2, transform.position, Quaternion.identity) ;
                    Destroy(polizi1,2);
                    Destroy(polizi2,2);
                }


            }
            //昏睡范围伤害
            if (ID == 38||ID==37)
            {
                // Same row, window 1.9 left to 2.2 right. Each target takes 120, and ID 38 also
                // calls xuanyun on every target in the window.
                var zombieline1 = collision.gameObject.GetComponent<Zombie>().line;
                var zombieList = GameObject.FindGameObjectsWithTag("Zombie");
                for (int i = 0; i < zombieList.Length; i++)
                {
                    Vector3 pos = zombieList[i].transform.position;
                    pos.y++;
                    var target = zombieList[i].GetComponent<Zombie>();
                    if (target.line == zombieline1)
                    {
                        if (zombieList[i].transform.position.x < gameObject.transform.position.x + 2.2f
                        && zombieList[i].transform.position.x > gameObject.transform.position.x - 1.9f)
                        {
                            target.TakeDamage(120,1,true);
                            if(ID==38)
                            {
                                target.xuanyun();
                            }
                        }
                    }
                }
            }
            //噩梦菇炸
            if (ID == 39)
            {
                // Same row, window 1.9 left to 1.75 right. Each target takes 80, plus 80 more if
                // it has iceTime. An unfrozen target (iceMaxTime ≤ 0) is frozen for 5; a frozen
                // one is thawed to 0.01 and takes 320 more. Both get iceTime of at least 10. A
                // frozen target with iceTime therefore takes 80 + 80 + 320 = 480.
                var zombieline1 = collision.gameObject.GetComponent<Zombie>().line;
                var zombieList = GameObject.FindGameObjectsWithTag("Zombie");
                for (int i = 0; i < zombieList.Length; i++)
                {
                    Vector3 pos = zombieList[i].transform.position;
                    pos.y++;
                    var target = zombieList[i].GetComponent<Zombie>();
                    if (target.line == zombieline1)
                    {
                        if (zombieList[i].transform.position.x < gameObject.transform.position.x + 1.75f
                        && zombieList[i].transform.position.x > gameObject.transform.position.x - 1.9f)
                        {
                            target.TakeDamage(80,0,true);
                            if(target.iceTime>0)
                            {
                                target.TakeDamage(80,0,true);
                            }
                            if(target.iceMaxTime<=0)
                            {
                                target.iceMaxTime=5;
                                if(target.iceTime<10)
                                {
                                    target.iceTime=10;
                                }
                            }
                            else
                            {
                                target.iceMaxTime=0.01f;
                                if(target.iceTime<10)
                                {
                                    target.iceTime=10;
                                }
                                target.TakeDamage(320,0,true);
                            }
                        }
                    }
                }
            }
            //伏电子弹直接激活
            if (ID == 26||ID==17)
            {
                // haveElc is only ever switched on here.
                if(collision.gameObject.GetComponent<Zombie>().haveElc==false)
                {
                    collision.gameObject.GetComponent<Zombie>().haveElc=true;
                }
            }
            //寒冰冻结绿子弹5/4或命中后移动到指定位置眩晕
            if (ID == 2 && speed != 5.666f)
            {
                // Only ID 2 shots whose speed is not 5.666 reach this point. ran is 0 to 3. With
                // speed 6.666, ran 1–3 (75%) stuns, and ran 0 knocks back only when the zombie is
                // at x ≤ 6.92. && binds tighter than ||, so any other speed always knocks back,
                // whatever ran is.
                var ran=Random.Range(0,4);
                if(ran>=1 && speed == 6.666f)
                {
                    zombie.xuanyun();
                }
                if(ran==0 && collision.gameObject.transform.position.x <= 6.92f || speed != 6.666f)
                {
                    collision.gameObject.GetComponent<Zombie>().Jitui(1.0f,0.1f);
                }
            }

            //音效
            int VoiceIndex = Random.Range(1, 4);
            // Default clip as for plant hits. The rules below replace it, each later match
            // winning.
            AudioClip myClip = Resources.Load<AudioClip>("音频/splat1");
            switch (VoiceIndex)
            {
                case 1:
                    myClip = Resources.Load<AudioClip>("音频/splat1");
                    break;
                case 2:
                    myClip = Resources.Load<AudioClip>("音频/splat2");
                    break;
                case 3:
                    myClip = Resources.Load<AudioClip>("音频/splat3");
                    break;
            }
            //僵尸有盾音效覆盖
            if (zombie.maxOneDefHp > 0 && zombie.oneDefHp>0)
            {
                // First armour: zombie Ids 1, 9 and 10 use the plastic pair, and Ids 2, 6, 21 and
                // 31 use the shield pair. Random.Range(1, 3) picks 1 or 2.
                if (zombie.Id == 1 || zombie.Id == 9 || zombie.Id == 10)
                {
                    VoiceIndex = Random.Range(1, 3);
                    switch (VoiceIndex)
                    {
                        case 1:
                            myClip = Resources.Load<AudioClip>("音频/plastichit");
                            break;
                        case 2:
                            myClip = Resources.Load<AudioClip>("音频/plastichit2");
                            break;
                    }
                }
                if (zombie.Id == 2 || zombie.Id == 6 || zombie.Id == 21 || zombie.Id == 31)
                {
                    VoiceIndex = Random.Range(1, 3);
                    switch (VoiceIndex)
                    {
                        case 1:
                            myClip = Resources.Load<AudioClip>("音频/shieldhit");
                            break;
                        case 2:
                            myClip = Resources.Load<AudioClip>("音频/shieldhit2");
                            break;
                    }
                }
            }
            if (zombie.maxTwoDefHp > 0 && zombie.twoDefHp > 0)
            {
                // Second armour: Ids 11 and 12 use the shield pair unless this is a jump hit or ID
                // 28. Id 12 hit by a jump shot while it still has first armour uses the plastic
                // pair.
                if (zombie.Id == 11 && yundongState!=1 && ID!=28)
                {
                    VoiceIndex = Random.Range(1, 3);
                    switch (VoiceIndex)
                    {
                        case 1:
                            myClip = Resources.Load<AudioClip>("音频/shieldhit");
                            break;
                        case 2:
                            myClip = Resources.Load<AudioClip>("音频/shieldhit2");
                            break;
                    }
                }
                if (zombie.Id == 12 && yundongState!=1 && ID!=28)
                {
                    VoiceIndex = Random.Range(1, 3);
                    switch (VoiceIndex)
                    {
                        case 1:
                            myClip = Resources.Load<AudioClip>("音频/shieldhit");
                            break;
                        case 2:
                            myClip = Resources.Load<AudioClip>("音频/shieldhit2");
                            break;
                    }
                }
                //有些僵尸撞击的音效是带一阶盾的音效，例如撑杆僵尸跳跳后撞击音效
                if (zombie.Id == 12 && yundongState==1 && zombie.oneDefHp>0)
                {
                    VoiceIndex = Random.Range(1, 3);
                    switch (VoiceIndex)
                    {
                        case 1:
                            myClip = Resources.Load<AudioClip>("音频/plastichit");
                            break;
                        case 2:
                            myClip = Resources.Load<AudioClip>("音频/plastichit2");
                            break;
                    }
                }
            }
            //炸弹音效
            if (ID == 11 || ID == 12)
            {
                // IDs 11 and 12 always use this clip, overriding every rule above.
                myClip = Resources.Load<AudioClip>("音频/firepea");

            }
            // noAudio suppresses both sounds. IDs 21 and 22 add a second pooled sound that picks
            // either impact clip with equal chance.
            if (noAudio == false)
            {
                GameObject obj = Resources.Load<GameObject>("效果/音效");
                GameObject newObject = ObjectPool.Instantiate(obj);
                AudioSource source = newObject.GetComponent<AudioSource>();
                source.clip = myClip;
                source.Play();
                ObjectPool.Recycle(newObject,5,null);
                //双音效爆炸，机地
                if ((ID == 21 || ID == 22))
                {
                    GameObject newObject1 = ObjectPool.Instantiate(obj);
                    AudioSource source1 = newObject1.GetComponent<AudioSource>();
                    myClip = Resources.Load<AudioClip>("音频/melonimpact");
                    if (Random.Range(0, 2) == 0)
                    {
                        myClip = Resources.Load<AudioClip>("音频/melonimpact2");
                    }
                    source1.clip = myClip;
                    source1.Play();
                    ObjectPool.Recycle(newObject1,5,null);
                }
            }
            // Impact particles sit 0.33 right of the shot and go back to the pool after their main
            // duration. IDs 11 and 12 use vanishEffect2 rotated −90° about x instead of
            // vanishEffect.
            Vector3 dmgPos = transform.position;
            dmgPos.x += 0.33f;

            //撞击后消散
            if (ID != 11 && ID != 12)
            {
                ParticleSystem particle1 = ObjectPool.Instantiate(vanishEffect);
                particle1.transform.position=dmgPos;
                particle1.Play();
                ObjectPool.Recycle(particle1.gameObject,particle1.main.duration,null);
            }

            //粒子，爆炸
            if (ID == 11 || ID == 12)
            {
                ParticleSystem particle2 = ObjectPool.Instantiate(vanishEffect2);
                particle2.transform.position=dmgPos;
                particle2.transform.rotation=Quaternion.Euler(-90f,0f,0f);
                particle2.Play();
                ObjectPool.Recycle(particle2.gameObject,particle2.main.duration,null);
            }
            //机枪击中后伤害，低于肉2后消除，低于肉3才消除并消除自身,3次后消除
            if (ID == 1)
            {
                // Counted only on hits that pass every guard. The third such hit recycles the
                // shot, so it damages at most three zombies directly.
                jizhongcishu++;
                if (jizhongcishu>=3)
                {
                    ObjectPool.Recycle(gameObject,5,this);
                    gameObject.SetActive(false);
                    return;
                }
            }
            //虎子和小蘑菇边缘冻结才能存活，这里击中精确矩形即消除
            if (ID == 19 || ID == 24 || ID == 25 || ID == 28 || ID == 36 || ID == 1)
            {

            }
            else
            {
                ObjectPool.Recycle(gameObject,5,this);
                gameObject.SetActive(false);
                return;
            }



            //小阳光转阳光
            if (ID == 25)
            {
                // ID 25 gets here because it survives the branch above. It spawns its prefab and
                // is then removed, so it also ends at its first hit.
                GameObject obj = Resources.Load<GameObject>("植物预设体/小阳光");
                var p = gameObject.transform.position;
                Instantiate(obj, p, Quaternion.identity);
                gameObject.SetActive(false);
                ObjectPool.Recycle(gameObject,5,this);
            }
        }
    }
    /// <summary>
    /// Start runs once per component, so liveTime, the child rotation and the random z are set when
    /// the shot is first enabled, not on later re-enables.
    /// </summary>
    private void Start()
    {
        liveTime = 1.001f;
        if (ID == 11)
        {
            _childInitialRotation = this.transform.GetChild(0).rotation;
        }
        if (ID == 0)
        {
            // ID 0 gets a random z between −10 and 10.1 and keeps its x and y.
            this.transform.position = new Vector3(this.transform.position.x, this.transform.position.y, Random.Range(-10f,10.1f));
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Applied at the start of the frame. The spin blocks for most IDs skip state 4, so a
        // locked state 4 shot keeps this heading while it moves.
        if(lockEuler)
        {
            this.transform.rotation=Quaternion.Euler(eulerVc3Value);
        }

        //右下货车判定机枪
        if (yundongState == 10 && toushouMathFinished == false)
        {
            // Plans the state 10 arc once. While isPeng is set this returns from the whole Update,
            // so for that frame the shot is not moved, bounds-checked or aged.
            if (isPeng)
            {
                return;
            }
            toushouMathFinished = true;
            // The target is the leftmost plant in the row with x below 13 and zidanwushi false.
            // With no such plant endposX stays 13, and anything at 12.3 or beyond is replaced by x
            // = 0.
            var plantList = GameObject.FindGameObjectsWithTag("LivePlant");
            var endposX = 13f;
            for (int i = 0; i < plantList.Length; i++)
            {
                var plant = plantList[i].GetComponent<Planting>();
                if (plant.y == Line)
                {
                    if (plantList[i].transform.position.x < endposX && plant.zidanwushi==false)
                    {
                        endposX = plantList[i].transform.position.x;
                    }
                }
            }

            if (endposX >= 12.3f)
            {
                endposX = 0;
            }
            
            // moveDistance is the signed gap, 0.75 shorter when under 5, and the landing x adds
            // 0.6. Example: a shot at 9 and a plant at 2 give d = −7, moveDistance −7.75 and a
            // landing x of 1.85, 2.6 below the start.
            float d = endposX - this.transform.position.x;
            moveDistance = endposX - this.transform.position.x ;
            if (d < 5)
            {
                moveDistance = endposX - this.transform.position.x - 0.75f;
            }
            var pos = transform.position;
            Vector3 endPos = new Vector3(
                                            pos.x + moveDistance + 0.6f,
                                            pos.y - 2.6f,
                                            pos.z);
            // x runs linearly for duration while y rises by jumpHeight with OutQuad over the first
            // half; its OnComplete starts the InQuad fall to endPos.y. Landing plays vanishEffect
            // and recycles. A hit first triggers DOKill in OnCollisionEnter, which stops these
            // tweens without running the landing callback.
            Sequence sequence = DOTween.Sequence();
            sequence.Join(transform.DOMoveX(endPos.x, duration).SetEase(Ease.Linear));
            sequence.Join(transform.DOMoveY(pos.y + jumpHeight, duration / 2).SetEase(Ease.OutQuad).OnComplete(() =>
            {
                transform.DOMoveY(endPos.y, duration / 2).SetEase(Ease.InQuad).OnComplete(() =>
                {
                    Vector3 p = this.transform.position;
                    ParticleSystem particle = Instantiate(vanishEffect, p, Quaternion.identity);
                    particle.Play();
                    Destroy(particle.gameObject, particle.main.duration);
                    ObjectPool.Recycle(gameObject, this);
                });
            }));
        }
        //右砸判定跳跳
        if (yundongState == 1 && toushouMathFinished == false)
        {
            // Plans the state 1 arc once, with the same isPeng early return. Inside this block the
            // local speed holds the target's walkSpeed and hides the speed field.
            if (isPeng)
            {
                return;
            }
            toushouMathFinished = true;
            var zombieList = GameObject.FindGameObjectsWithTag("Zombie");
            // The default target x is 11.5. Only non-mubei zombies in the row count. Most IDs take
            // the nearest one ahead of x − 0.3. ID 23 skips anything within 3.7 of the shot and
            // also records whether its pick is frozen.
            var endposX = 11.5f;
            var speed = 1f;
            var isTargetPeng = false;
            var Frozen = false;
            for (int i = 0; i < zombieList.Length; i++)
            {
                var zombie = zombieList[i].GetComponent<Zombie>();
                if (zombie.isMubei == false && zombie.line == Line)
                {
                    if (zombieList[i].transform.position.x < endposX && zombieList[i].transform.position.x > this.transform.position.x - 0.3f && ID!=23)
                    {
                        endposX = zombieList[i].transform.position.x;
                        speed = zombie.walkSpeed;
                        isTargetPeng = zombie.isPeng;
                    }
                    if (zombieList[i].transform.position.x < endposX && zombieList[i].transform.position.x > this.transform.position.x + 3.7f && ID == 23)
                    {
                        endposX = zombieList[i].transform.position.x;
                        speed = zombie.walkSpeed;
                        isTargetPeng = zombie.isPeng;
                        if(zombie.iceMaxTime>0)
                        {
                            Frozen=true;
                        }
                    }
                }

            }
            // ID 10 picks again, taking the nearest zombie ahead that has no DuTime. If none
            // qualifies, it falls back to the first pick.
            if(ID==10)
            {
                var oldPos = endposX;
                zombieList = GameObject.FindGameObjectsWithTag("Zombie");
                endposX = 11.5f;
                for (int i = 0; i < zombieList.Length; i++)
                {
                    var zombie = zombieList[i].GetComponent<Zombie>();
                    if (zombie.isMubei == false && zombie.line == Line && zombie.DuTime<=0)
                    {
                        if (zombieList[i].transform.position.x < endposX && zombieList[i].transform.position.x > this.transform.position.x)
                        {
                            endposX = zombieList[i].transform.position.x;
                            speed = zombie.walkSpeed;
                            isTargetPeng = zombie.isPeng;
                            if(zombie.iceMaxTime>0)
                            {
                                Frozen=true;
                            }
                        }
                    }

                }
                if (endposX == 11.5f)
                {
                    endposX=oldPos;
                }
            }
            // suoLast instead takes the farthest zombie ahead in the row, starting from the shot's
            // own x. With no zombie, the target is the shot's own position.
            if (suoLast)
            {
                zombieList = GameObject.FindGameObjectsWithTag("Zombie");
                endposX = this.transform.position.x;
                for (int i = 0; i < zombieList.Length; i++)
                {
                    var zombie = zombieList[i].GetComponent<Zombie>();
                    if (zombie.isMubei == false && zombie.line == Line)
                    {
                        if (zombieList[i].transform.position.x > endposX && zombieList[i].transform.position.x > this.transform.position.x)
                        {
                            endposX = zombieList[i].transform.position.x;
                            speed = zombie.walkSpeed;
                            isTargetPeng = zombie.isPeng;
                            if(zombie.iceMaxTime>0)
                            {
                                Frozen=true;
                            }
                        }
                    }

                }
            }
            // If no target is nearer than 11.3, the nearest mubei ahead in the row is used. IDs 37
            // and 38 that still have nothing fall back to 9.5.
            if (endposX >= 11.3f)
            {
                zombieList = GameObject.FindGameObjectsWithTag("Zombie");
                for (int i = 0; i < zombieList.Length; i++)
                {
                    var zombie = zombieList[i].GetComponent<Zombie>();
                    if (zombie.isMubei == true && zombie.line == Line)
                    {
                        if (zombieList[i].transform.position.x < endposX && zombieList[i].transform.position.x > this.transform.position.x)
                        {
                            endposX = zombieList[i].transform.position.x;
                            speed = zombie.walkSpeed;
                            isTargetPeng = zombie.isPeng;
                        }
                    }

                }
            }
            if (endposX >=11.3f)
            {
                if(ID==37|| ID==38)
                {
                    endposX=9.5f;
                }
            }
            // Targets with isPeng, and frozen picks, get the plain distance (0.75 short when under
            // 5). Otherwise the lead formula below replaces it, even for a frozen pick: d + d/7.5
            // − 0.25·(walkSpeed − 1) − 1.15, or − 1.5 when d < 3.3. Example: d = 4 with walkSpeed
            // 1 gives 4 + 0.533 − 1.15 ≈ 3.38; walkSpeed 2 gives ≈ 3.13.
            if ((isTargetPeng|| Frozen) == true)
            {

                float d = endposX - this.transform.position.x;
                moveDistance = endposX - this.transform.position.x ;
                if (d < 5)
                {
                    moveDistance = endposX - this.transform.position.x - 0.75f;
                }
            }
            if (isTargetPeng == false)
            {
                float d = endposX - this.transform.position.x;
                if (d < 3.3f)
                {
                    moveDistance = endposX - this.transform.position.x + (d / 7.5f - 0.25f * (speed - 1) - 1.5f - 0.0f);

                }
                if (d >= 3.3f)
                {
                    moveDistance = endposX - this.transform.position.x + (d / 7.5f - 0.25f * (speed - 1) - 1.15f);

                }
            }
            // Arc height is a quadratic in moveDistance: for 3.38 it is 0.093 − 1.741 + 6.5 ≈
            // 4.85. Landing is 0.6 past moveDistance and 1.7 below the start; for a shot at x = 2
            // that is about 5.98.
            jumpHeight = 0.00816f * (moveDistance * moveDistance) -  0.5146f * moveDistance + 6.5f ;
            var pos = transform.position;
            Vector3 endPos = new Vector3(
                                            pos.x + moveDistance + 0.6f,
                                            pos.y - 1.7f,
                                            pos.z);
            // changeLine lands on a fixed height per row and folds the height difference into
            // jumpHeight, using a 9.5 base. Line values outside 0–4 keep the default landing y.
            if (changeLine)
            {
                switch (Line)
                {
                    case 0:
                        endPos.y = 1.88f;
                        break;
                    case 1:
                        endPos.y = 0.26f;
                        break;
                    case 2:
                        endPos.y = -1.53f;
                        break;
                    case 3:
                        endPos.y = -2.94f;
                        break;
                    case 4:
                        endPos.y = -4.83f;
                        break;
                }
                jumpHeight = endPos.y - pos.y + 0.00816f * (moveDistance * moveDistance) -  0.5146f * moveDistance + 9.5f ;
            }
            // randomX throws away the computed landing x and uses a random one between −4.2 and
            // 9.3. The height still comes from moveDistance.
            if (randomX)
            {
                endPos.x = Random.Range(-4.2f, 9.3f);
            }

            // The same two-stage tween as state 10. On landing, ID 36 adds vanishEffect2 0.5 left
            // and 0.8 up. IDs 23 and 35 deal the three-row splash their direct hits use (60 and
            // 90) before the shot is recycled.
            Sequence sequence = DOTween.Sequence();
            sequence.Join(transform.DOMoveX(endPos.x, duration).SetEase(Ease.Linear));
            sequence.Join(transform.DOMoveY(pos.y + jumpHeight, duration / 2).SetEase(Ease.OutQuad).OnComplete(() =>
            {
                transform.DOMoveY(endPos.y, duration / 2).SetEase(Ease.InQuad).OnComplete(() =>
                {
                    Vector3 p = this.transform.position;
                    ParticleSystem particle = Instantiate(vanishEffect, p, Quaternion.identity);
                    particle.Play();
                    Destroy(particle.gameObject, particle.main.duration);
                    if(ID==36)
                    {
                        p.x-=0.5f;
                        p.y+=0.8f;
                        particle = Instantiate(vanishEffect2, p, Quaternion.identity);
                        particle.Play();
                    }
                    else if(ID == 23 || ID == 35)
                    {
                        var line = Line;
                        var zombieList1 = GameObject.FindGameObjectsWithTag("Zombie");
                        for (int i = 0; i < zombieList1.Length; i++)
                        {
                            Vector3 pos1 = zombieList1[i].transform.position;
                            pos1.y++;
                            var target = zombieList1[i].GetComponent<Zombie>();
                            if (target.line == line || target.line == line-1 || target.line == line+1)
                            {
                                if (zombieList1[i].transform.position.x < gameObject.transform.position.x + 1.78f
                                && zombieList1[i].transform.position.x > gameObject.transform.position.x - 1.9f)
                                {
                                    if (ID == 23)
                                    {
                                        target.TakeDamage(60,1,true);
                                    }
                                    if(ID==35)
                                    {
                                        target.TakeDamage(90,1,true);
                                    }
                                }
                            }
                        }
                        var poliziPrefab1 = Resources.Load<GameObject>("效果/polizi12");
                        GameObject poliziPrefab2 = Resources.Load<GameObject>("效果/polizi22");
                        var polizi1 = Instantiate(poliziPrefab1, transform.position, Quaternion.identity) ;
                        var polizi2 = Instantiate(poliziPrefab2, transform.position, Quaternion.identity) ;
                        Destroy(polizi1,2);
                        Destroy(polizi2,2);

                    }
                    ObjectPool.Recycle(gameObject, this);
                });
            }));


        }

        //检查到超出边框销毁
        if (this.transform.position.y < -12 || this.transform.position.y >13.5)
        {
            // Recycled when outside x −11 to 16 or y −12 to 13.5. The rest of Update still runs
            // this frame.
            ObjectPool.Recycle(gameObject, this);
        }
        if (this.transform.position.x < -11 || this.transform.position.x > 16)
        {
            ObjectPool.Recycle(gameObject, this);
        }
        // Below −25, nothing else runs this frame.
        if (this.transform.position.y < -25)
        {
            return;
        }

        //黄金-1.121秒可击中后消散
        if (ID == 17 && liveTime >= 1.773f)
        {
            // ID 17 expires about 0.77 s after Start. If it has already hit (isPeng), this Update
            // ends early instead.
            if (isPeng)
            {
                return;
            }
            Vector3 p = transform.position;
            ParticleSystem particle = Instantiate(vanishEffect, p, Quaternion.identity);
            particle.Play();
            Destroy(particle .gameObject,particle.main.duration);
            ObjectPool.Recycle(gameObject, this);
        }
        // Aged on every frame that gets here, which leaves out frames ended by the returns above.
        liveTime+=Time.deltaTime;
        //无法跳跃时行为为向右直线移动
        if (yundongState == 0)
        {
            // Moves in world space, so the spin applied at the end of Update does not bend the
            // path. The wave then overwrites y each frame. With both wave flags set, waveTime
            // advances twice and the isHanshu2 value is the one kept.
            transform.Translate(speed * Time.deltaTime * Vector3.right, Space.World);
            if (isHanshu == true)
            {
                waveTime += Time.deltaTime;
                float yOffset = Mathf.Sin(waveTime * waveSpeed) * amplitude;
                Vector3 p = transform.position;
                p.y = initialY + yOffset;
                transform.position = p;
            }
            if (isHanshu2 == true)
            {
                waveTime += Time.deltaTime;
                float yOffset = Mathf.Sin(waveTime * waveSpeed) * amplitude;
                Vector3 p = transform.position;
                p.y = initialY - yOffset;
                transform.position = p;
            }
            // IDs 24 and 25, and ID 7 or 8 with isXiaopen, expire at liveTime 1.68, about 0.68 s
            // after Start, so their range is about speed × 0.68.
            if (((ID == 7||ID==8)&&isXiaopen==true)|| ID==24 || ID==25)
            {
                if (liveTime >= 1.68f)
                {
                    Vector3 p = transform.position;
                    ParticleSystem particle = Instantiate(vanishEffect, p, Quaternion.identity);
                    particle.Play();
                    Destroy(particle.gameObject, particle.main.duration);
                    ObjectPool.Recycle(gameObject, this);
                }
            }
        }
        if (yundongState == 4)
        {
            // Translate defaults to Space.Self, so a state 4 shot follows its own rotation. That
            // is why re-emitted and rained shots set their rotation.
            transform.Translate(speed * Time.deltaTime * Vector3.right);
        }
        //跳跳速度
        if (yundongState == 2)
        {
            // Expires at liveTime 15. Moving along local right while turning −120° per second
            // about world z traces a clockwise circle of radius speed / 2.09; speed 4 gives about
            // 1.9 units.
            if (liveTime > 15)
            {
                Vector3 p = transform.position;
                ParticleSystem particle = Instantiate(vanishEffect, p, Quaternion.identity);
                particle.Play();
                Destroy(particle.gameObject, particle.main.duration);
                ObjectPool.Recycle(gameObject, this);
            }
            transform.Translate(this.speed * Time.deltaTime * Vector3.right);
            float rotationSpeed = (-120f) * Time.deltaTime;
            transform.Rotate(0, 0, rotationSpeed, Space.World);
        }

        //小喷菇寻找僵尸
        if (yundongState == 3)
        {
            // Candidates are zombies below y 5, aimed 0.5 above their position, and each list
            // keeps the leftmost x: any zombie; not falseDie; for ID 30 also not frozen; for IDs
            // 41 and 42 also without DuTime. Priority is the ID-specific pick, then not falseDie,
            // then any. 99 marks no pick, so a zombie at x 99 or more is never chosen.
            GameObject[] zombies = GameObject.FindGameObjectsWithTag("Zombie");
            float nearestX = 99;
            float nearestY = 99;
            float nearestX1 = 99;
            float nearestY1 = 99;
            float nearestX2 = 99;
            float nearestY2 = 99;
            float nearestX3 = 99;
            float nearestY3 = 99;
            float nearestX4 = 99;
            float nearestY4 = 99;
            foreach (GameObject zombie in zombies)
            {
                var transform = zombie.transform;
                if (transform.position.y < 5)
                {
                    float x = transform.position.x;
                    var zombiescript = zombie.GetComponent<Zombie>();
                    if (x < nearestX3)
                    {
                        nearestX3 = x;
                        nearestY3 = transform.position.y + 0.5f;
                    }
                    if (zombiescript.falseDie == false && x < nearestX1)
                    {
                        nearestX1 = x;
                        nearestY1 = transform.position.y + 0.5f;
                    }
                    if (ID == 30 && zombiescript.iceMaxTime <= 0 && zombiescript.falseDie == false && x < nearestX)
                    {
                        nearestX = x;
                        nearestY = transform.position.y + 0.5f;
                    }
                    if ((ID == 42 || ID ==41) && zombiescript.DuTime <= 0 && zombiescript.falseDie == false && x<nearestX2)
                    {
                        nearestX2=x;
                        nearestY2 = transform.position.y + 0.5f;
                    }

                }
            }

            if (ID == 30 && nearestX != 99)
            {
                nearestX4 = nearestX;
                nearestY4 = nearestY;
            }
            else
            {
                if((ID == 42||ID==41) && nearestX2 != 99)
                {
                    nearestX4 = nearestX2;
                    nearestY4 = nearestY2;
                }
                else if (nearestX1 != 99)
                {
                    nearestX4 = nearestX1;
                    nearestY4 = nearestY1;
                }
                else if (nearestX3 != 99)
                {
                    nearestX4 = nearestX3;
                    nearestY4 = nearestY3;
                }
            }
            // With no target, the shot drifts along local right at 2 units per second rather than
            // at speed.
            if (nearestX4 == 99)
            {
                transform.Translate(Vector3.right * 2 * (Time.deltaTime));
                return;
            }
            // Turns toward the target at up to 145 × 2.3 = 333.5° per second and moves along its
            // new local right at speed.
            Vector2 directionToNearest = (new Vector3(nearestX4, nearestY4, transform.position.z) - transform.position).normalized;
            float rotationSpeed = 145f;
            float moveSpeed = 2.3f;
            float targetAngle = Mathf.Atan2(directionToNearest.y, directionToNearest.x) * Mathf.Rad2Deg;
            Quaternion targetRotation = Quaternion.Euler(0, 0, targetAngle);
            transform.localRotation = Quaternion.RotateTowards(transform.localRotation, targetRotation, moveSpeed * rotationSpeed * Time.deltaTime);
            transform.Translate(Vector3.right * speed * Time.deltaTime, Space.Self);
        }

        //旋转效果，需要设置中心点
        if (ID == 11)
        {
            transform.Rotate(Vector3.forward * -720 * Time.deltaTime, Space.Self);
            transform.rotation = _childInitialRotation;
        }
        // Two turns per second clockwise about local z for these IDs. State 4 is skipped because
        // spinning would change its heading.
        if (ID == 2 || ID == 10 || ID == 21 || ID == 22 || ID == 23 || ID == 24 || ID == 35 || ID == 37 || ID == 38|| ID==40)
        {
            if (yundongState != 4)
            {
                transform.Rotate(Vector3.forward * -720 * Time.deltaTime, Space.Self);
            }
        }
        // ID 36 spins at four turns per second.
        if (ID == 36 && yundongState != 4)
        {
            transform.Rotate(Vector3.forward * -1440 * Time.deltaTime, Space.Self);
        }
        //机枪随着速度增加而下降
        if (ID == 1)
        {
            // Speed grows by 0.05 every frame rather than per second, so at 60 fps it gains 3
            // units per second each second, and y sinks 0.0006 per frame. Left of x −8.56 the shot
            // is held at −8.55 with speed 1.
            speed += 0.05f;
            this.transform.position = new Vector3(this.transform.position.x, this.transform.position.y - 0.0006f, this.transform.position.z);
            if (this.transform.position.x < -8.56)
            {
                speed = 1;
                this.transform.position = new Vector3(-8.55f, this.transform.position.y, this.transform.position.z);
            }
        }

    }
}
