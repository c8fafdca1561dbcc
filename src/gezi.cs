/*
 * Represents one board cell at grid coordinates geziX/geziY and turns mouse input on it into game
 * actions. Hovering shows translucent previews of the seed being placed or the plants being
 * carried. Clicking can plant, shovel, pick up or drop plants, or trigger click abilities of some
 * plant IDs. Placement depends on GetCanPlant, which combines category flags from GetPlantInfo
 * (over the plants GetGeziPlant finds on the cell) with thisHavePlant/thisHaveMubei, which Update
 * refreshes each frame during gameState 2. The static plantPlant spawns a plant on any cell by
 * coordinates, then applies the pot offset, starts animations via setAm and sets draw order via
 * SetPlantOrder, while the mouse handlers share state through static flags on First, CardClick and
 * ShovelBank.
 */
using System;
using System.IO;
using System.Linq;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

public class gezi : MonoBehaviour
{
    /// <summary>
    /// Recomputed by Update from GetGeziPlant during gameState 2, but plantPlant also sets it to
    /// true and the shovel branch sets it to false directly, so between frames it can hold those
    /// direct writes.
    /// </summary>
    public bool thisHavePlant;
    /// <summary>
    /// Recomputed by Update by matching main.mubeilist entries against this cell's coordinates;
    /// while it is true, GetCanPlant refuses every seed except ID 151.
    /// </summary>
    public bool thisHaveMubei;
    /// <summary>
    /// Compared with a seed's plantState in GetCanPlant, and the ID 46 spread in OnMouseDown only
    /// targets empty cells whose value is 0.
    /// </summary>
    public int PlantState; //0陆地，1水，2两者
    public int geziX;
    public int geziY;
    public int Line;//第几路
    /// <summary>
    /// Assigned in Start from the Main Camera's First component; GetGeziMubei, OnMouseEnter and
    /// OnMouseDown dereference it, so they rely on Start having run.
    /// </summary>
    public First main;
    /// <summary>
    /// Prefabs indexed by the id argument of spawnMubei.
    /// </summary>
    public GameObject[] mubeis;
    /// <summary>
    /// spawnMubei instantiates mubeis[id] 0.033 below the cell centre, stamps the mubei with this
    /// cell's coordinates and its Zombie with line geziY, and adds it to First.mubeilist, which
    /// Update scans to set thisHaveMubei on the matching cell.
    /// </summary>
    [ContextMenu("执行我的函数")]
    public GameObject spawnMubei(int id)
    {
        First First = GameObject.Find("Main Camera").GetComponent<First>();
        Vector3 thisPlace = gameObject.GetComponent<gezi>().transform.position;
        thisPlace.y -= 0.033f;
        GameObject NewMubei = Instantiate(this.mubeis[id], thisPlace, Quaternion.identity);
        mubei mubei = NewMubei.GetComponent<mubei>();
        Zombie zombie = NewMubei.GetComponent<Zombie>();
        mubei.x = geziX;
        mubei.y = geziY;
        zombie.line = geziY;
        thisPlace.y -= 0.69333f;
        thisPlace.x += 0.03f;
        First.mubeilist.Add(mubei);
        return NewMubei;
    }

    /// <summary>
    /// Static scan of every LivePlant-tagged object whose Planting x/y match, packed from index 0
    /// into a five-slot array; unused slots stay null, so callers test plants[0] for an empty cell
    /// and skip nulls while iterating. Objects without a Planting are ignored.
    /// </summary>
    public static GameObject[] GetGeziPlant(int geziX, int geziY)
    {
        GameObject[] allPlants = GameObject.FindGameObjectsWithTag("LivePlant");
        GameObject[] plants = new GameObject[5];
        int index = 0;

        foreach (GameObject plant in allPlants)
        {
            Planting p = plant.GetComponent<Planting>();
            if (p != null && p.x == geziX && p.y == geziY)
            {
                plants[index] = plant;
                index++;
            }
        }
        return plants;
    }

    public mubei[] GetGeziMubei()
    {
        // Returns every mubei on the board, not only this cell's; Update filters the result by
        // coordinates.
        return main.mubeilist.ToArray();
    }

    /// <summary>
    /// Puts each non-null plant into exactly one category by priority: isFly first, then a nonzero
    /// huapenState (pot), then nanguake (shell), otherwise normal. huaState is huapenState minus
    /// one of the last pot seen, so huapenState 2 gives 1; with no pot it stays 0, which
    /// GetCanPlant then compares against a seed's plantState.
    /// </summary>
    public (bool, bool, bool, int, bool) GetPlantInfo(GameObject[] plantsList)
    {
        bool haveHua = false;
        bool haveNormal = false;
        bool haveNangua = false;
        int huaState = 0;
        bool haveFly = false;
        foreach (var thisPlant in plantsList)
        {
            if (thisPlant != null)
            {
                Planting thisPlanting = thisPlant.GetComponent<Planting>();
                if (thisPlanting.isFly)
                {
                    haveFly = true;
                }
                else if (thisPlanting.huapenState != 0)
                {
                    haveHua = true;
                    huaState = thisPlanting.huapenState - 1;
                }
                else if (thisPlanting.nanguake)
                {
                    haveNangua = true;
                }
                else
                {
                    haveNormal = true;
                }
            }
        }
        return (haveHua, haveNormal, haveNangua, huaState, haveFly);
    }

    /// <summary>
    /// Decides whether the held seed mousePlant may go on this cell. The checks run in this order:
    /// ID 151 passes at once, an ID 64 plant here blocks non-flying seeds, a mubei blocks,
    /// occupied-cell rules apply per category, and finally terrain is matched against PlantState.
    /// </summary>
    private bool GetCanPlant(GameObject[] plantsList, Planting mousePlant)
    {
        //格子里植物： 
        bool haveHuapen = GetPlantInfo(plantsList).Item1;
        int havehuaState = GetPlantInfo(plantsList).Item4;
        bool haveNormal = GetPlantInfo(plantsList).Item2;
        bool haveNangua = GetPlantInfo(plantsList).Item3;
        bool haveFly = GetPlantInfo(plantsList).Item5;

        // Returning before the mubei and occupancy checks lets ID 151 be placed on any cell.
        if (mousePlant.ID == 151)
        {
            return true;
        }

        foreach (var thisPlant in plantsList)
        {
            if (thisPlant != null)
            {
                // A flying seed leaves the loop at the first occupant, so it never reaches the ID
                // 64 check below.
                if(mousePlant.isFly)
                {
                    break;
                }
                if (thisPlant.GetComponent<Planting>().ID == 64)
                {
                    return false;
                }
            }
        }
        if (thisHaveMubei)
        {
            return false;
        }

        if (thisHavePlant)
        {   
            // On an occupied cell a flying seed fits whenever no flier is present, whatever else
            // is there, and skips the terrain check.
            if (mousePlant.isFly)
            {
                if (haveFly)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            // A shell seed is refused if a shell is already here, or if a pot with huaState 1
            // holds no normal plant, or if only fliers (no normal plant) are here and the seed's
            // plantState differs from the cell's. Otherwise it is accepted without the terrain
            // check.
            if (mousePlant.nanguake)
            {
                if (haveNangua || (havehuaState == 1 && !haveNormal))
                {

                    return false;
                }
                if (haveFly && !haveNormal && mousePlant.plantState!=PlantState)
                {
                    return false;
                }
                return true;
            }

            if (haveNangua)
            {
                // && binds tighter than ||, so this reads (haveNormal && plain seed) ||
                // huapenState 2: with a shell present, a huapenState 2 seed is always refused and
                // a plain seed is refused only beside a normal plant.
                if (haveNormal && mousePlant.huapenState == 0 || mousePlant.huapenState == 2)
                {
                    return false;
                }
            }
            if (haveNormal)
            {
                // Beside a normal plant only a huapenState 1 seed fits, and only if no pot is here
                // yet; OnMouseDown then lifts the existing plants 0.2 onto the new pot.
                if (haveHuapen || mousePlant.huapenState != 1)
                {
                    return false;
                }
            }
            else if (haveHuapen)
            {
                // On a pot without a normal plant, only a plain seed whose plantState equals
                // huaState fits.
                if (mousePlant.huapenState != 0 || mousePlant.plantState != havehuaState)
                {
                    return false;
                }
            }
        }
        if (mousePlant.isFly)
        {
            return true;
        }
        // Terrain mismatch. Example: water seed plantState 1 on cell PlantState 0 with no pot
        // gives 1 != 0, the cell is not 2, and 1 != huaState 0 with huapenState 0, so it is
        // refused. On a PlantState 2 cell a mismatched seed is refused unless a pot is present.
        if (mousePlant.plantState != PlantState)
        {   if (PlantState == 2 && !haveHuapen)
            {
                return false;
            }

            if (mousePlant.plantState != havehuaState && mousePlant.huapenState == 0)
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Same offset plantPlant uses without the pot lift, so previews and dropped plants line up
    /// with spawned plants.
    /// </summary>
    Vector3 plantGetVc()
    {
        Vector3 plantPlace = transform.position;
        plantPlace.y += 0.233f;
        plantPlace.x -= 0.133f;
        return plantPlace;
    }
    void playNotSunAudio()
    {
        // Clones the scene object named ausioPlayer, so that object must exist; the clone is
        // tagged PlantAudio and destroyed after 5 seconds.
        GameObject audioPlayer = Instantiate(GameObject.Find("ausioPlayer"), transform.position, Quaternion.identity);
        audioPlayer.tag = "PlantAudio";
        AudioClip playUiClip = Resources.Load<AudioClip>("音频/阳光不足");
        AudioSource audioS = audioPlayer.GetComponent<AudioSource>();
        audioS.clip = playUiClip;
        audioS.Play();
        Destroy(audioPlayer, 5f);
    }
    /// <summary>
    /// Builds a hover preview from a prefab. It is tagged PlatingCard so that OnMouseExit, a glove
    /// drop and placement can find and destroy it, and its BoxCollider is removed so the preview
    /// does not take mouse events away from the cell.
    /// </summary>
    void plantShadowPlant(GameObject plant)
    {
        Vector3 plantPlace = plantGetVc();
        GameObject platingCardInstance = Instantiate(plant, plantPlace, Quaternion.identity);
        platingCardInstance.tag = "PlatingCard";
        BoxCollider plantCollider = platingCardInstance.GetComponent<BoxCollider>();
        if (plantCollider != null)
        {
            Destroy(plantCollider);
        }
        platingCardInstance.GetComponent<PlantMaterial>().SetAlpha(0.55f);
        platingCardInstance.GetComponent<PlantMaterial>().SetSortingOrder(1000);
        // SetAlphaRecursively destroys Circle sprites during this iteration; Destroy is deferred
        // to the end of the frame, so the loop is not disturbed.
        foreach (Transform grandchild in platingCardInstance.transform)
        {
            SetAlphaRecursively(grandchild, 0.5f);
        }
        // Each descendant SpriteRenderer drops 30 below its prefab order while the root renders at
        // 1000.
        foreach (Transform grandchild in platingCardInstance.transform)
        {
            SetLayerRecursively(grandchild);
        }
        Planting planting = platingCardInstance.GetComponent<Planting>();
        // A shell preview puts its spr1 at 1000 and its spr2 at 0.
        if (planting.nanguake)
        {
            planting.spr1.sortingOrder = 1000;
            planting.spr2.sortingOrder = 0;
        }

    }

    /// <summary>
    /// Acts only while a card is held (CardClick.isPlanting) or plants are carried
    /// (First.shoutaoNaqi). Carried plants are previewed only over empty cells; a held seed is
    /// previewed only if GetCanPlant accepts it, and ID 64 only over empty cells.
    /// </summary>
    void OnMouseEnter()
    {
        if (CardClick.isPlanting == false && First.shoutaoNaqi == false)
        {
            return;
        }
        GameObject[] plants = GetGeziPlant(geziX, geziY);
        Planting pl;
        if (First.shoutaoNaqi)
        {
            // plants[0] is null exactly when GetGeziPlant found nothing, because it fills slots
            // from index 0.
            if (plants[0] != null) { return; }
            foreach (var pl1 in First.shoutaoPlants)
            {
                if (pl1 != null)
                {
                    Planting pl2 = pl1.GetComponent<Planting>();
                    // The preview is built from the prefab that main.IDTakePlant returns for the
                    // carried plant's ID, not from the carried instance itself.
                    plantShadowPlant(main.IDTakePlant(pl2.ID));
                }

            }
            return;
        }
        pl = GameObject.FindGameObjectWithTag("Plating").GetComponent<Planting>();
        if (pl.ID == 64)
        {
            if (plants.Any(p => p != null))
            {
                return;
            }
        }
        if (!GetCanPlant(plants, pl))
        {
            return;
        }
        plantShadowPlant(main.IDTakePlant(pl.ID));
    }

    /// <summary>
    /// Handles a click in this order: levels 9/509 mode, shovel, glove pickup, glove drop, click
    /// abilities, then card placement. The shovel and glove branches each return, while the level
    /// 9/509 branch falls through to the rest.
    /// </summary>
    void OnMouseDown()
    {
        // The non-short-circuit | still works as a logical OR on bools. In these levels a click
        // clears every live plant except ID 10 and plants ID 38 (or 50 in level 509) with HP
        // 999999.
        if (First.guanqiaxuhao == 9 | First.guanqiaxuhao == 509)
        {
            // Outside gameState 2 the click does nothing else in these two levels.
            if (First.gameState != 2)
            {
                return;
            }
            GameObject[] lvpants = GameObject.FindGameObjectsWithTag("LivePlant");
            foreach (GameObject lavePlant in lvpants)
            {
                if (lavePlant.GetComponent<Planting>().ID != 10)
                {
                    Destroy(lavePlant);
                }
            }
            int ID = 38;
            if (First.guanqiaxuhao == 509)
            {
                ID = 50;
            }
            Planting pl = plantPlant(geziX, geziY, ID, false).GetComponent<Planting>();
            pl.shootTime = 1;
            pl.liveTime = 0.98f;
            pl.HP = 999999;
            pl.maxHP = 999999;
            if (First.guanqiaxuhao == 509)
            {
                pl.shootTime = 1.2f;
            }
        }
        // The shovel flag is cleared first, so the shovel is used up even on level 29 or when
        // nothing is removed. The removal filter matches OnMouseOver's flash filter: never ID 64
        // or potHavePlant, not while havePumTime > 0 unless flying, and only fliers when a flier
        // is present.
        if (ShovelBank.chanziNaqi)
        {
            ShovelBank.chanziNaqi = false;
            if (First.guanqiaxuhao == 29)
            {
                return;
            }
            GameObject[] plants = GetGeziPlant(geziX, geziY);
            foreach (var plant in plants)
            {
                if (plant != null)
                {
                    AudioSource audioSource = gameObject.GetComponent<AudioSource>();
                    audioSource.clip = Resources.Load<AudioClip>("音频/Plant2");
                    // The sound plays for each occupant found, including ones the filter keeps.
                    audioSource.Play();
                    Planting pl = plant.GetComponent<Planting>();
                    if (pl.ID != 64 && !pl.potHavePlant && (pl.havePumTime <= 0 || pl.isFly) && (!GetPlantInfo(plants).Item5 || pl.isFly))
                    {
                        if (pl.ID == 124)
                        {
                            pl.miaoshaquanchang();
                        }
                        Destroy(plant);
                        // Other plants may remain on the cell; Update recomputes this flag on the
                        // next frame during gameState 2.
                        thisHavePlant = false;
                    }
                }
            }
            return;
        }
        if (ShovelBank.shoutaoNaqi)
        {
            // Cleared before the checks, so a refused pickup still uses up the glove.
            ShovelBank.shoutaoNaqi = false;
            GameObject[] plants = GetGeziPlant(geziX, geziY);
            for (int i = 0; i < plants.Length; i++)
            {
                if (plants[i] != null)
                {
                    Planting pl = plants[i].GetComponent<Planting>();
                    // Any one blocked occupant (young ID 139, ID 64, ID 69 on level 29, IDs
                    // 11/116/123) cancels the pickup for the whole cell.
                    if (pl.ID == 139 && pl.liveTime <= 2)
                    {
                        return;
                    }
                    if (pl.ID == 64)
                    {
                        return;
                    }
                    if (First.guanqiaxuhao == 29 && pl.ID == 69)
                    {
                        return;
                    }
                    if (pl.ID == 11 || pl.ID == 116 || pl.ID == 123)
                    {
                        return;
                    }

                }
            }
            // The carried plants stay in the scene but get coordinates 10,10, so GetGeziPlant
            // stops finding them here and Update sees the cell as empty. Sort order 30000, or
            // 28000 for pots, keeps them above the board with the plant over its pot.
            if (plants[0] != null)
            {
                First.shoutaoNaqi = true;
                First.shoutaoPlants = new GameObject[plants.Length];
                Array.Copy(plants, First.shoutaoPlants, plants.Length);
                for (int i = 0; i < plants.Length; i++)
                {
                    if (plants[i] != null)
                    {
                        Planting pl = plants[i].GetComponent<Planting>();
                        pl.shoutaonaqi = true;
                        pl.x = 10;
                        pl.y = 10;
                        PlantMaterial pm = plants[i].GetComponent<PlantMaterial>();
                        pm.SetSortingOrder(30000);
                        if (pl.huapenState != 0)
                        {
                            pm.SetSortingOrder(28000);
                        }
                    }
                }
            }
            return;
        }
        // A drop happens only on an empty cell; clicking an occupied cell returns and keeps
        // carrying. The drop removes all previews, plays the sound and soil effect, moves each
        // carried plant to plantGetVc, and restores its coordinates and draw order.
        if (First.shoutaoNaqi)
        {
            GameObject[] plants = GetGeziPlant(geziX, geziY);
            if (plants[0] == null)
            {
                GameObject[] PlatingCards = GameObject.FindGameObjectsWithTag("PlatingCard");
                foreach (GameObject PlatingCard in PlatingCards)
                {
                    Destroy(PlatingCard);
                }
                First.shoutaoNaqi = false;
                AudioSource audioS2 = GetComponent<AudioSource>();
                audioS2.clip = Resources.Load<AudioClip>("音频/Plant");
                audioS2.Play();
                GameObject effect = Resources.Load<GameObject>("植物预设体/effectTu");
                {
                    Vector3 plantPosition = transform.position;
                    // The same y offset as plantPlant's soil effect for a plant without a pot:
                    // 0.233 - 0.69333 = -0.46033.
                    plantPosition.y -= 0.46033f;
                    plantPosition.x += 0.1033f;
                    GameObject gm2 = Instantiate(effect, plantPosition, Quaternion.identity);
                    Destroy(gm2, 3f);
                    foreach (var plant3 in First.shoutaoPlants)
                    {
                        if (plant3 != null)
                        {
                            Vector3 plantPlace = plantGetVc();
                            plant3.transform.position = plantPlace;
                            Planting pl = plant3.GetComponent<Planting>();
                            pl.shoutaonaqi = false;
                            pl.x = geziX;
                            pl.y = geziY;
                            SetPlantOrder(pl.gameObject, pl, pl.x, pl.y);
                        }

                    }
                }
            }
            return;
        }
        // Without a held card, clicks on an occupied cell trigger per-ID abilities, except while
        // gameState is 0.
        if (!CardClick.isPlanting)
        {
            GameObject[] plants = GetGeziPlant(geziX, geziY);
            if (plants[0] == null)
            {
                return;
            }
            if (First.gameState == 0)
            {
                return;
            }
            for (int i = 0; i < plants.Length; i++)
            {
                if (plants[i] == null)
                {
                    continue;
                }
                Planting pl = plants[i].GetComponent<Planting>();
                if (pl.x == geziX && pl.y == geziY)
                {
                    
                    switch (pl.ID)
                    {
                        case 117:
                            // Works only during gameState 2 until normalBool is set.
                            // Random.Range(0,100) with ints returns 0 to 99, and <= 4 covers 5 of
                            // those 100 values, so each click has a 5% chance to set normalBool
                            // and end further effects.
                            if (First.gameState != 2 || pl.normalBool)
                            {
                                break;
                            }
                            pl.audioS.clip = pl.audioClip2;
                            pl.audioS.Play();
                            plants[i].GetComponent<PlantMaterial>().StartFlash2();
                            if (UnityEngine.Random.Range(0, 100) <= 4)
                            {
                                pl.normalBool = true;
                            }
                            break;
                        case 44:
                            // Costs 350 sun once shootTime reaches 11. Resetting shootTime to 1.5
                            // is what keeps the not-enough-sun check below from also firing after
                            // a purchase, e.g. Sun 500 becomes 150 but shootTime is then 1.5.
                            if (pl.shootTime >= 11 && main.Sun >= 350)
                            {
                                pl.shootTime = 1.5f;
                                main.Sun = main.Sun - 350;
                                GameObject audioS1 = Instantiate(GameObject.Find("ausioPlayer"), transform.position, Quaternion.identity);
                                audioS1.tag = "PlantAudio";
                                AudioClip audioClip3 = Resources.Load<AudioClip>("音频/Prize");
                                AudioSource prizeAudio = audioS1.GetComponent<AudioSource>();
                                prizeAudio.clip = audioClip3;
                                prizeAudio.Play();
                                Destroy(audioS1, 5);
                                GameObject polizi = Instantiate(Resources.Load<GameObject>("效果/polizi3"), transform.position, Quaternion.identity);
                                Destroy(polizi, 4);
                            }
                            if (pl.shootTime >= 11 && main.Sun < 350)
                            {
                                playNotSunAudio();
                            };
                            break;
                        case 93:
                            // Each click costs 15 sun and fires a pooled projectile 0.65 right of
                            // and 0.1 below the plant, on its row pl.y.
                            if (main.Sun >= 15)
                            {
                                main.Sun = main.Sun - 15;
                                AudioClip audioClip = Resources.Load<AudioClip>("音频/throw");
                                AudioSource throwAudio = plants[i].GetComponent<AudioSource>();
                                throwAudio.clip = audioClip;
                                throwAudio.Play();
                                plants[i].GetComponent<PlantMaterial>().StartFlash();
                                Vector3 plantPlace = plants[i].transform.position;
                                plantPlace.x += 0.65f;
                                plantPlace.y += -0.1f;
                                GameObject zd = ObjectPool.Instantiate(pl.zidan);
                                zd.transform.position = plantPlace;
                                zd.GetComponent<zidan>().Line = pl.y;
                            }
                            else
                            {
                                playNotSunAudio();
                            }
                            break;

                        case 101:
                            GameObject sinflowerBody = plants[i].transform.Find("body").gameObject;
                            GameObject fist = sinflowerBody.transform.Find("手掌").gameObject;
                            GameObject arm = sinflowerBody.transform.Find("手臂").gameObject;
                            SpriteRenderer fistSprite = fist.GetComponent<SpriteRenderer>();
                            SpriteRenderer armSprite = arm.GetComponent<SpriteRenderer>();
                            // Toggles between two states: shootTime 2 becomes 5 with the break
                            // sprites, and a second click turns 5 back into 2 with
                            // benImage1/breakImage1.
                            if (pl.shootTime <= 3)
                            {
                                fistSprite.sprite = pl.breakImage2;
                                armSprite.sprite = pl.breakImage3;
                                pl.shootTime = 5;
                            }
                            else
                            {
                                fistSprite.sprite = pl.benImage1;
                                armSprite.sprite = pl.breakImage1;
                                pl.shootTime = 2;
                            }
                            break;
                        case 104:
                            // cishu 0 hides the first child and 1 hides the second; from 2 on only
                            // the counter grows, while the effects and damage below still run on
                            // every click.
                            if (pl.cishu == 0)
                            {
                                pl.transform.Find("body").Find("寒冰菇").gameObject.SetActive(false);
                            }
                            if (pl.cishu == 1)
                            {
                                pl.transform.Find("body").Find("寒冰菇 (1)").gameObject.SetActive(false);
                            }
                            pl.cishu++;
                            ParticleSystem eff1 = Instantiate(pl.vanishEffect, transform.position, Quaternion.identity);
                            eff1.Play();
                            Destroy(eff1.gameObject, 0.9f);
                            ParticleSystem eff2 = Instantiate(pl.vanishEffect2, transform.position, Quaternion.identity);
                            eff2.Play();
                            Destroy(eff2.gameObject, 0.9f);
                            GameObject[] zombies = GameObject.FindGameObjectsWithTag("Zombie");
                            foreach (var zombieObject in zombies)
                            {
                                Zombie zombie = zombieObject.GetComponent<Zombie>();
                                zombie.TakeDamage(20, 0, true);
                                // Every Zombie-tagged object takes 20 damage; ice times at or
                                // below 10 are re-rolled to between 2 and 6.1, unless zhuangtai is
                                // 1.
                                if (zombie.iceMaxTime <=10 && zombie.zhuangtai != 1)
                                {
                                zombie.iceMaxTime = UnityEngine.Random.Range(2f, 6.1f);
                                }
                                if (zombie.iceTime <= 10 && zombie.zhuangtai != 1)
                                {
                                zombie.iceTime = UnityEngine.Random.Range(2f, 6.1f);
                                }
                            }
                            break;
                    }

                }
            }
        }
        else
        {
            // Placement needs the held seed object tagged Plating; plants holds every live plant
            // on the board, and plants1 holds this cell's plants.
            if (GameObject.FindGameObjectWithTag("Plating") == null)
            {
                return;
            }
            Planting platingPlanting = GameObject.FindGameObjectWithTag("Plating").GetComponent<Planting>();
            GameObject[] plants = GameObject.FindGameObjectsWithTag("LivePlant");
            GameObject[] plants1 = GetGeziPlant(geziX, geziY);//判断能不能种
            if (platingPlanting.ID == 46) //种子是南瓜，场上已有南瓜则不让种
            {
                // The check scans the whole board, not just this cell.
                if (Array.Exists(plants, p => p.GetComponent<Planting>().ID == 46))
                {
                    return;
                }
            }
            if (platingPlanting.ID == 64)// 本格子有植物则返回 
            {
                if (plants1.Any(p => p != null))
                {
                    return;
                }
            }
            // In level 300 with plantLiveNumber set, the limit is 29, or 24 for value 2 and 19 for
            // value 3, and ID 64 plants are not counted. Example: 26 live plants with one ID 64
            // count as 25, which exceeds 24, so placement is refused.
            if (gaonananniu.gaonan.plantLiveNumber != 0 && First.guanqiaxuhao == 300)
            {
                int liveNumber1 = 29;
                if (gaonananniu.gaonan.plantLiveNumber == 2) { liveNumber1 = 24; }
                if (gaonananniu.gaonan.plantLiveNumber == 3) { liveNumber1 = 19; }
                int liveNumber = plants.Length;
                for (int i = 0; i < plants.Length; i++)
                {
                    if (plants[i].GetComponent<Planting>().ID == 64)
                    {
                        liveNumber--;
                    }
                }
                if (liveNumber > liveNumber1)
                {
                    return;
                }
            }
            if (!GetCanPlant(plants1, platingPlanting))
            {
                return;
            }

            // These flags describe the cell before the new plant exists. A pot seed placed under
            // normal, shell or flying plants lifts each of them 0.2 and marks plantHavePot,
            // matching plantPlant's pot offset.
            bool haveHuapen = GetPlantInfo(plants1).Item1;
            bool haveNormal = GetPlantInfo(plants1).Item2;
            bool haveNangua = GetPlantInfo(plants1).Item3;
            bool haveFly = GetPlantInfo(plants1).Item5;
            if ((haveNormal || haveNangua || haveFly) && !haveHuapen && platingPlanting.huapenState == 1)
            {
                for (int i = 0; i < plants1.Length; i++) //遍历格子中植物
                {
                    if (plants1[i] != null)
                    {
                        plants1[i].transform.position = new Vector3(plants1[i].transform.position.x, plants1[i].transform.position.y + 0.2f, plants1[i].transform.position.z);
                        plants1[i].GetComponent<Planting>().plantHavePot = true;
                    }
                }
            }

            //植物种下后后续操作：去除图片、扣阳光、冷却，
            Destroy(GameObject.FindGameObjectWithTag("PlatingCard"));
            // Removes the hover preview and the held seed and ends planting mode, then clears
            // thisClick on every card.
            Destroy(GameObject.FindGameObjectWithTag("Plating"));
            CardClick.isPlanting = false;
            GameObject[] Cards = GameObject.FindGameObjectsWithTag("Card");
            for (int i = 0; i < Cards.Length; i++)
            {
                Cardproperties properties = Cards[i].GetComponent<Cardproperties>();
                CardClick cardClick = Cards[i].GetComponent<CardClick>();
                cardClick.thisClick = false;

                // Only cards matching plantId, xifenID and cardState 1 are charged sun and
                // cooldown.
                if (properties.plantId == platingPlanting.ID && cardClick.cardState == 1 && properties.xifenID == platingPlanting.xifenID)
                {
                    // For ID 141 the stored coinYingtao counter in save.json is decremented and
                    // written back, GameStart.xieHash runs after the write, and the card's third
                    // child text shows the new value.
                    if (properties.plantId == 141)
                    {
                        string save_path = Path.Combine(Application.persistentDataPath, "save.json");
                        GameStart.GameData gameData = JsonUtility.FromJson<GameStart.GameData>(File.ReadAllText(save_path));
                        if (gameData.coinYingtao >= 0)
                        {
                            gameData.coinYingtao--;
                        }
                        string jsonData = JsonUtility.ToJson(gameData);
                        File.WriteAllText(save_path, jsonData);
                        GameStart.xieHash();
                        TMP_Text TimeText = properties.transform.GetChild(2).gameObject.GetComponent<TMP_Text>();
                        string jsonDataCoin = gameData.coinYingtao.ToString();
                        TimeText.text = jsonDataCoin;
                        TimeText.ForceMeshUpdate();
                    }
                    // linshiC waives the sun cost and the cooldown; it is reset after the loop, so
                    // it covers one placement only.
                    if (!CardClick.linshiC)
                    {
                        main.Sun = main.Sun - properties.cost;
                    }
                    // After placement, the card cost for later placements becomes 450 for ID 38
                    // and 125 for ID 118.
                    if (properties.plantId == 38)
                    {
                        properties.cost = 450;
                    }
                    if (properties.plantId == 118)
                    {
                        properties.cost = 125;
                    }
                    Transform PlantImageTransform = Cards[i].transform.Find("CoolDown"); //找图片
                    Transform child1 = PlantImageTransform.GetChild(0);
                    Transform child2 = PlantImageTransform.GetChild(1);
                    SpriteRenderer spriteRenderer = child1.GetComponent<SpriteRenderer>();
                    SpriteRenderer spriteRenderer2 = child2.GetComponent<SpriteRenderer>();
                    // The cooldown overlay's two sprites are dimmed to alpha 0.7.
                    Color newColor = spriteRenderer.color;   //变颜色
                    newColor.a = 0.7f;
                    spriteRenderer.color = newColor;
                    spriteRenderer2.color = newColor;
                    if (!CardClick.linshiC)
                    {
                        properties.nowcoolDown = properties.coolDown;
                    }
                }
            }
            CardClick.linshiC = false;
            // Passing haveHuapen lifts the new plant 0.2 when it lands on an existing pot.
            plantPlant(geziX, geziY, platingPlanting.ID, haveHuapen);
            // The first ID 83 plant on another cell is replaced by a copy of the seed, provided
            // the seed is a plain land plant (plantState 0, no pot, no shell, not flying, not ID
            // 46). break limits this to one copy; plants was captured before placement, so the new
            // plant is not considered.
            foreach (var plant2 in plants) //睡莲复制
            {
                Planting p = plant2.GetComponent<Planting>();
                if (p.ID == 83)
                {
                    if (p.x != geziX || p.y != geziY)
                    {
                        if (platingPlanting.ID != 46 && platingPlanting.plantState == 0 && platingPlanting.huapenState == 0 && !platingPlanting.nanguake && !platingPlanting.isFly)
                        {
                            GameObject[] plant3 = GetGeziPlant(p.x, p.y);
                            plantPlant(p.x, p.y, platingPlanting.ID, GetPlantInfo(plant3).Item1);
                            Instantiate(p.vanishEffect, p.transform.position, Quaternion.identity);
                            Destroy(plant2);
                            break;
                        }
                    }
                }
            }

            // Places up to three ID 47 plants around an ID 46 seed. Example: a seed at (3,2)
            // targets (4,2), (3,3), (3,1), (4,1), (4,3) and (5,2). The outer loop follows the
            // order FindGameObjectsWithTag returns the cells in, not the offset order.
            if (platingPlanting.ID == 46) //南瓜分裂植物
            {
                int ganshu = 0;
                int[,] offsets = {
                    {1, 0}, // 右
                    {0, 1},  //下
                    {0, -1}, // 上
                    {1, -1}, // 右上
                    {1, 1},  // 右下
                    {2, 0} // 二右
                };
                GameObject[] gezis = GameObject.FindGameObjectsWithTag("gezi");
                foreach (var gezi in gezis)
                {
                    gezi gezi1 = gezi.GetComponent<gezi>();
                    GameObject[] plants4 = GetGeziPlant(gezi1.geziX, gezi1.geziY);
                    // havePot is true only for a pot with no normal plant and a huaState other
                    // than 1; shells and fliers do not affect it.
                    bool havePot = GetPlantInfo(plants4).Item1;
                    if (GetPlantInfo(plants4).Item2)
                    {
                        havePot = false;
                    }
                    if (GetPlantInfo(plants4).Item4 == 1)
                    {
                        havePot = false;
                    }
                    for (int j = 0; j < 6; j++)
                    {
                        if (ganshu >= 3)
                        {
                            break;
                        }
                        int dx = offsets[j, 0];
                        int dy = offsets[j, 1];
                        int newx = geziX + dx;
                        int newy = geziY + dy;
                        if (gezi1.geziX == newx && gezi1.geziY == newy)
                        {
                            bool haveMuBei = false;
                            for (int k = 0; k < main.mubeilist.Count; k++)
                            {
                                mubei mubei6 = main.mubeilist[k].GetComponent<mubei>();
                                if (mubei6.x == newx && mubei6.y == newy)
                                {
                                    haveMuBei = true;
                                }
                            }
                            // A target must have no mubei and must be either an empty land cell
                            // (PlantState 0) or such a pot.
                            if (((plants4.Length != 0 && plants4[0] == null && gezi1.PlantState == 0) || havePot) && !haveMuBei)
                            {
                                plantPlant(newx, newy, 47, havePot);
                                ganshu++;
                                break;
                            }
                        }
                    }

                }
            }
        }
    }

    /// <summary>
    /// Finds the cell object by coordinates, with the last match winning, marks it occupied, and
    /// plays the planting sound only during gameState 2. It then instantiates the prefab from
    /// First.IDTakePlant at the cell offset, stamps coordinates, adjusts descendant sort orders,
    /// applies the ID 114/149 effects, setAm and SetPlantOrder.
    /// </summary>
    public static GameObject plantPlant(int x, int y, int ID, bool havePot = false)
    {
        GameObject[] gezis = GameObject.FindGameObjectsWithTag("gezi");
        GameObject spawnGezi = null;
        for (int i = 0; i < gezis.Length; i++)
        {
            gezi gezi = gezis[i].GetComponent<gezi>();
            if (gezi.geziX == x && gezi.geziY == y)
            {
                spawnGezi = gezis[i];
            }
        }
        gezi gezi1 = spawnGezi.GetComponent<gezi>();
        gezi1.thisHavePlant = true;
        First First = GameObject.Find("Main Camera").GetComponent<First>();
        if (First.gameState == 2)
        {
            AudioClip audioClip = Resources.Load<AudioClip>("音频/Plant");
            AudioSource audioSource = spawnGezi.GetComponent<AudioSource>();
            audioSource.clip = audioClip;
            audioSource.Play();
        }

        GameObject plant = First.IDTakePlant(ID);
        Vector3 plantPosition = spawnGezi.transform.position;
        plantPosition.y += 0.233f;
        // The 0.2 pot lift matches the lift OnMouseDown applies to existing plants when a pot is
        // placed under them.
        if (havePot)
        {
            plantPosition.y += 0.2f;
        }
        plantPosition.x -= 0.133f;
        GameObject newPlant = Instantiate(plant, plantPosition, Quaternion.identity);
        // The soil effect goes 0.69333 below and 0.03 right of the plant position.
        plantPosition.y -= 0.69333f;
        plantPosition.x += 0.03f;
        GameObject soilEffect = Resources.Load<GameObject>("植物预设体/effectTu");
        GameObject gm1 = Instantiate(soilEffect, plantPosition, Quaternion.identity);
        Destroy(gm1, 3f);
        Planting pl = newPlant.GetComponent<Planting>();
        // The pot marks this instance only, not the prefab that later plants are made from.
        pl.plantHavePot = havePot;
        pl.x = gezi1.geziX;
        pl.y = gezi1.geziY;
        // SetLayerRecursively is an instance method, so it is called on the target cell; each
        // descendant sprite drops 30 in order.
        foreach (Transform child in newPlant.transform)
        {
            gezi1.SetLayerRecursively(child);
        }
        // ID 114 calls moonLevelUp on live plants in the surrounding 3x3 area; ID 149 below uses a
        // y distance of at most 0, so only the left and right neighbours in the same row. Plants
        // on the same cell are excluded in both cases.
        if (pl.ID == 114)
        {
            Instantiate(pl.vanishEffect, pl.transform.position, Quaternion.identity);
            foreach (Planting L in Planting.FindAllLivePlants().Where(p => Mathf.Abs(p.x - pl.x) <= 1 && Mathf.Abs(p.y - pl.y) <= 1 && !(p.x == pl.x && p.y == pl.y)).ToArray())
            {
                L.moonLevelUp();
            }
        }
        if (pl.ID == 149)
        {
            Instantiate(pl.vanishEffect, pl.transform.position, Quaternion.identity);
            foreach (Planting L in Planting.FindAllLivePlants().Where(p => Mathf.Abs(p.x - pl.x) <= 1 && Mathf.Abs(p.y - pl.y) <= 0 && !(p.x == pl.x && p.y == pl.y)).ToArray())
            {
                L.moonLevelUp();
            }
        }

        setAm(newPlant, pl);
        //设置植物渲染顺序
        SetPlantOrder(newPlant, pl, gezi1.geziX, gezi1.geziY);
        return newPlant;
    }

    //渲染顺序
    static void SetHuapenOrder(PlantMaterial pm, int geziX)
    {
        // Works out to -geziX, e.g. a pot at x 4 gets -4, which is below any plant order in rows 0
        // and up.
        pm.SetSortingOrder((200 - geziX - 200));

    }
    static void SetNormalOrder(PlantMaterial pm, int geziX, int geziY)
    {
        // Order is geziY*200 - geziX + 8. Example (3,2): 400 - 3 + 8 = 405, with a shell's spr1 at
        // 406 and a flier at 407, so higher rows draw on top and, within a row, cells to the left
        // draw over those to the right.
        pm.SetSortingOrder(geziY * 100 * 2 - geziX + 8);
    }
    static void SetNanguaOrder(Planting pm, int geziX, int geziY)
    {
        pm.spr1.sortingOrder = geziY * 100 * 2 - geziX + 9;
    }
    static void SetFlyOrder(PlantMaterial pm, int geziX, int geziY)
    {
        pm.SetSortingOrder(geziY * 100 * 2 - geziX + 10);
    }


    /// <summary>
    /// The category priority matches GetPlantInfo: flier, then pot, then shell, then normal. A
    /// shell sets only spr1.
    /// </summary>
    public static void SetPlantOrder(GameObject plant, Planting pl, int geziX, int geziY)
    {
        if (pl.isFly)
        {
            SetFlyOrder(plant.GetComponent<PlantMaterial>(), geziX, geziY);
            return;
        }
        if (pl.huapenState != 0)
        {
            SetHuapenOrder(plant.GetComponent<PlantMaterial>(), geziX);
            return;
        }
        if (pl.nanguake)
        {
            SetNanguaOrder(pl, geziX, geziY);
            return;
        }
        SetNormalOrder(plant.GetComponent<PlantMaterial>(), geziX, geziY);
    }

    public static void setAm(GameObject gm3, Planting pl)
    {
        // Skipped entirely in one scene chosen by name. Otherwise each plant's animators start at
        // a random speed between 0.95 and 1.06, with the clip chosen by ID lists or animId.
        if (SceneManager.GetActiveScene().name == "僵尸图鉴")
        {
            return;
        }
        float animRandom = UnityEngine.Random.Range(0.95f, 1.06f);
        if (pl.ID == 40)
        {
            Animator animator = gm3.GetComponent<Animator>();
            animator.Play("daiji");
            animator.speed = animRandom;
        }
        if (pl.ID == 0 || pl.ID == 1 || pl.ID == 6 || pl.ID == 7 || pl.ID == 19 || pl.ID == 26 ||
            pl.ID == 27 || pl.ID == 28 || pl.ID == 37 || pl.ID == 38 || pl.ID == 42 || pl.ID == 43 ||
            pl.ID == 44 || pl.ID == 73 || pl.ID == 74 || pl.ID == 75 || pl.ID == 76 || pl.ID == 79 ||
            pl.ID == 90 || pl.ID == 94 || pl.ID == 113 || pl.ID == 117 || pl.ID == 118 || pl.ID == 119 ||
            pl.ID == 120 || pl.animId == 2)
        {
            Animator animator = gm3.GetComponent<Animator>();
            animator.Play("gen");
            // The head Animator is optional here: the null check lets plants without one still get
            // the root animation.
            Animator animator2 = gm3.transform.Find("tou").GetChild(0).GetComponent<Animator>();
            if (animator2 != null)
            {
                animator2.Play("daiji");
                animator2.speed = animRandom;
            }
            animator.speed = animRandom;
        }
        if (pl.ID == 39)
        {
            Animator animator = gm3.GetComponent<Animator>();
            animator.Play("gen");
            Animator animator2 = gm3.transform.Find("tou").GetComponent<Animator>();
            animator2.Play("anim_explode");
            animator.speed = animRandom;
            // The head explosion clip of ID 39 runs at a fixed 0.25 speed.
            animator2.speed = 0.25f;
        }
        if (pl.ID == 2 || pl.ID == 5 || pl.ID == 12 || pl.ID == 30 || pl.ID == 103 || pl.ID == 124)
        {
            Animator animator = gm3.transform.Find("body").GetComponent<Animator>();
            animator.Play("daiji");
            animator.speed = animRandom;
        }
        if (pl.ID == 66 || pl.ID == 68 || pl.ID == 69)
        {
            Animator animator = gm3.transform.Find("body").GetComponent<Animator>();
            animator.Play("anim_head1", 0, 0f);
            animator.Play("anim_head_idle1", 1, 0f);
            animator.Play("anim_head_idle2", 2, 0f);
            animator.Play("anim_head_idle3", 3, 0f);
            animator.speed = animRandom;
        }
        if (pl.ID == 3 || pl.ID == 8 || pl.ID == 9 || pl.ID == 11 || pl.ID == 13 || pl.ID == 14
        || pl.ID == 15 || pl.ID == 16 || pl.ID == 17 || pl.ID == 18 || pl.ID == 20 || pl.ID == 21
        || pl.ID == 22 || pl.ID == 24 || pl.ID == 25 || pl.ID == 29 || pl.ID == 31 || pl.ID == 32
        || pl.ID == 33 || pl.ID == 34 || pl.ID == 35 || pl.ID == 36 || pl.ID == 41 || pl.ID == 45
        || pl.ID == 46 || pl.ID == 48 || pl.ID == 49 || pl.ID == 50 || pl.ID == 51 || pl.ID == 52
        || pl.ID == 53 || pl.ID == 54 || pl.ID == 55 || pl.ID == 56 || pl.ID == 57 || pl.ID == 58
        || pl.ID == 60 || pl.ID == 61 || pl.ID == 62 || pl.ID == 64 || pl.ID == 65 || pl.ID == 67
        || pl.ID == 70 || pl.ID == 72 || pl.ID == 77 || pl.ID == 80 || pl.ID == 81 || pl.ID == 82
        || pl.ID == 83 || pl.ID == 84 || pl.ID == 85 || pl.ID == 86 || pl.ID == 87 || pl.ID == 88
        || pl.ID == 89 || pl.ID == 91 || pl.ID == 92 || pl.ID == 93 || pl.ID == 95 || pl.ID == 96
        || pl.ID == 97 || pl.ID == 98 || pl.ID == 99 || pl.ID == 101 || pl.ID == 102 || pl.ID == 104
        || pl.ID == 105 || pl.ID == 106 || pl.ID == 108 || pl.ID == 109 || pl.ID == 110 || pl.ID == 111
        || pl.ID == 112 || pl.ID == 114 || pl.ID == 115 || pl.ID == 116 || pl.ID == 121
        || pl.ID == 122 || pl.ID == 123 || pl.animId == 1)
        {
            Animator animator = gm3.transform.Find("body").GetComponent<Animator>();
            animator.Play("anim_idle");
            animator.speed = animRandom;
            // These overrides fix the speed at 2.5 for ID 36 and 1 for ID 51, replacing the random
            // value.
            if (pl.ID == 36)
            {
                animator.speed = 2.5f;
            }
            if (pl.ID == 51)
            {
                animator.speed = 1f;
            }
        }
        if (pl.ID == 10 || pl.ID == 23 || pl.ID == 59 || pl.ID == 63 || pl.ID == 71 || pl.ID == 100
         || pl.ID == 141)
        {
            Animator animator = gm3.transform.Find("body").GetComponent<Animator>();
            animator.Play("anim_explode");
            animator.speed = animRandom;
            // IDs 63 and 71 run at 2.1 and play their sound unconditionally. The others skip the
            // sound when lihePlant is set and get a 100-second DOTween scale shake (strength 0.08,
            // vibrato 5, randomness 90, fade out).
            if (pl.ID == 63 || pl.ID == 71)
            {
                animator.speed = 2.1f;
                gm3.GetComponent<AudioSource>().Play();
            }
            else
            {
                if (!gm3.GetComponent<Planting>().lihePlant)
                {
                    gm3.GetComponent<AudioSource>().Play();
                }
                gm3.transform.DOShakeScale(100, 0.08f, 5, 90, true, ShakeRandomnessMode.Full);
            }
        }
        if (pl.ID == 4 || pl.ID == 107)
        {
            Animator animator = gm3.GetComponent<Animator>();
            animator.Play("gen");
            animator.speed = animRandom;
        }
        if (pl.ID == 139)
        {
            // StartPlayback with a negative speed makes anim_chew run backwards at the random
            // rate.
            Animator animator = pl.thisAm;
            animator.Play("anim_chew");
            animator.StartPlayback();
            animator.speed = -animRandom;
        }

    }

    /// <summary>
    /// While a shovel or glove is held, flashes each plant that passes the shovel's removal filter,
    /// and repeats this every frame the mouse stays over the cell. With the glove on level 29,
    /// finding ID 69 stops the flashing for the remaining plants.
    /// </summary>
    void OnMouseOver()
    {
        if (ShovelBank.chanziNaqi == false && ShovelBank.shoutaoNaqi == false)
        {
            return;
        }
        if (ShovelBank.chanziNaqi && First.guanqiaxuhao == 29)
        {
            return;
        }
        GameObject[] plants = GetGeziPlant(geziX, geziY);
        foreach (var plant in plants)
        {
            if (plant != null)
            {
                Planting plant1 = plant.GetComponent<Planting>();
                if (plant1.ID != 64 && !plant1.potHavePlant && (plant1.havePumTime <= 0 || plant1.isFly) && (!GetPlantInfo(plants).Item5 || plant1.isFly))
                {
                    if (ShovelBank.shoutaoNaqi && First.guanqiaxuhao == 29 && plant1.ID == 69)
                    {
                        return;
                    }
                    plant.GetComponent<PlantMaterial>().StartFlash2();
                }
            }

        }
    }
    /// <summary>
    /// Destroys any descendant named Circle that has a SpriteRenderer and recurses through the
    /// hierarchy.
    /// </summary>
    void SetAlphaRecursively(Transform child, float alpha)
    {
        if (child.GetComponent<SpriteRenderer>() != null && child.name == "Circle")
        {
            Destroy(child.gameObject);
        }
        if (child.childCount > 0)
        {
            foreach (Transform grandchild in child)
            {
                SetAlphaRecursively(grandchild, 0.5f);
            }
        }
    }
    void SetLayerRecursively(Transform child)
    {
        SpriteRenderer spriteRenderer = child.GetComponent<SpriteRenderer>();
        if (spriteRenderer != null)
        {
            // The shift adds up per call, so each pass lowers a renderer's order by another 30.
            spriteRenderer.sortingOrder += -30;
        }
        if (child.childCount > 0)
        {
            foreach (Transform grandchild in child)
            {
                SetLayerRecursively(grandchild);
            }
        }
    }
    void OnMouseExit()
    {
        // Removes every preview on the board, not only this cell's.
        GameObject[] PlatingCards = GameObject.FindGameObjectsWithTag("PlatingCard");
        foreach (GameObject PlatingCard in PlatingCards)
        {
            Destroy(PlatingCard);
        }
    }
    void Start()
    {
        // isPlanting is static, so each cell's Start clears any held-card state left over when the
        // scene loads.
        CardClick.isPlanting = false;
        GameObject Cam = GameObject.Find("Main Camera");
        main = Cam.GetComponent<First>();
    }

    void Update()
    {
        // Outside gameState 2 both flags keep their last value.
        if (First.gameState != 2)
        {
            return;
        }
        GameObject[] plants = GetGeziPlant(geziX, geziY);
        thisHavePlant = plants.Any(g => g != null);
        thisHaveMubei = false;
        mubei[] mubeis = GetGeziMubei();
        foreach (mubei mubei in mubeis)
        {
            if (mubei.x == geziX && mubei.y == geziY)
            {
                thisHaveMubei = true;
                break;
            }
        }


    }
}
