/*
 * A clickable random box that, unless it is marked as real, drops from above to a random spot,
 * swaps sprites on hover, and on click rolls one random effect near itself and then destroys
 * itself. Start finds the First component on "Main Camera" and the "CanvasCard" object, picks a
 * fall speed and target, and stacks boxes through the shared CardClick.linShiTC counter. Update
 * steps the fall, removes the box once main.isWin is set, plays "anim_idle" after 16 seconds and
 * destroys the box at 20. OnMouseDown picks one of two effect tables: 4 in 13 rolls use a 15-way
 * table with vanish1, and the rest use an 8-way table with vanish2.
 */
using System;
using UnityEngine;
using UnityEngine.Rendering;
using Random = UnityEngine.Random;

public class SuijiLihe : MonoBehaviour
{
    /// <summary>
    /// When true, Start keeps the scale and position set in the scene and Update never moves the
    /// box; when false it is enlarged to 1.5 and dropped from 11 units above a random target.
    /// </summary>
    public bool like;//是否是真正的
    public GameObject sun;
    public GameObject sun2;
    /// <summary>
    /// Bullet prefabs for the rings in cases 2 and 5 of the 8-way table, one random entry per
    /// bullet; this must not be empty, or indexing with Random.Range(0, 0) throws.
    /// </summary>
    public GameObject[] zidans;
    /// <summary>
    /// Fixed bullet prefabs used by the rings of the 15-way table.
    /// </summary>
    public GameObject zidan1;
    public GameObject zidan2;
    public GameObject zidan3;
    /// <summary>
    /// Zombie prefabs for cases 4 (zombie1), 5 and 14 (zombie2) and 6 (zombie3) of the 15-way
    /// table; each needs a Zombie component.
    /// </summary>
    public GameObject zombie1;
    public GameObject zombie2;
    public GameObject zombie3;
    /// <summary>
    /// Replaced in Start by the First on "Main Camera"; it supplies isWin and the per-row
    /// lineZombieCount.
    /// </summary>
    public First main;
    /// <summary>
    /// Effect spawned at spawnPos: vanish1 for the 15-way table, vanish2 for the 8-way table.
    /// </summary>
    public GameObject vanish1;
    public GameObject vanish2;
    /// <summary>
    /// Replaced in Start by "CanvasCard"; its guanqiaStart.cards array supplies the card prefabs.
    /// </summary>
    public GameObject kacao;
    /// <summary>
    /// sp1 is the normal sprite and sp2 the hover sprite.
    /// </summary>
    public Sprite sp1;
    public Sprite sp2;
    /// <summary>
    /// Distance moved per fall step, rolled in Start between 0.009 and 0.06.
    /// </summary>
    public float linshiSpeed;
    /// <summary>
    /// linShiX and linShiY are the fall target; liveTime is the time since the last fall step.
    /// </summary>
    private float linShiX,linShiY,liveTime;
    /// <summary>
    /// Total seconds alive; it drives the 16-second animation and the 20-second removal.
    /// </summary>
    public float   trueLiveTime;
    /// <summary>
    /// Set once "anim_idle" has started, so Play is not called again on every later frame.
    /// </summary>
    private bool _linshiBool;

    /// <summary>
    /// Hover swaps to sp2 and exit restores sp1; Unity raises these mouse events only when the
    /// object has a collider.
    /// </summary>
    private void OnMouseEnter()
    {
        GetComponent<SpriteRenderer>().sprite = sp2;
    }

    private void OnMouseExit()
    {
        GetComponent<SpriteRenderer>().sprite = sp1;
    }

    private void OnMouseDown()
    {
        // Every reward starts half a unit right of and 0.6 below the box centre; some cases shift
        // it from there.
        Vector3 spawnPos=new Vector3(transform.position.x+0.5f,transform.position.y-0.6f,transform.position.z);
        // The int overload excludes the maximum, so the roll is 0–12; values 0–3 send 4 of 13
        // clicks (about 31%) to this table.
        if (Random.Range(0, 13) <= 3)
        {
            Instantiate(vanish1, spawnPos, Quaternion.identity);
            // Rolls 0–14, so each case has a 1-in-15 chance here, or 4/195 per click overall.
            switch (Random.Range(0,15))
            {
                // Three sun2 at x+0.5, x+2 and x−1.5; case 9 is identical, so this outcome has 2
                // chances in 15.
                case 0:
                    Instantiate(sun2,spawnPos,Quaternion.identity);
                    spawnPos=new Vector3(transform.position.x+2f,transform.position.y-0.6f,transform.position.z);
                    Instantiate(sun2,spawnPos,Quaternion.identity);
                    spawnPos=new Vector3(transform.position.x-1.5f,transform.position.y-0.6f,transform.position.z);
                    Instantiate(sun2,spawnPos,Quaternion.identity);
                    break;
                case 1:
                    Instantiate(sun2,spawnPos,Quaternion.identity);
                    break;
                case 2:
                    // Bullet i sits at angle i·2π/10 on a circle of radius 0.7 around (x+0.05,
                    // y−0.22); for example, i=0 lands at centre+(0.7, 0) and i=5 at centre−(0.7,
                    // 0). The other rings follow this pattern with their own count, prefab and
                    // speed.
                    for (int i = 0; i < 10; i++)
                    {
                        float angle = i * (Mathf.PI * 2) / 10;
                        Vector3 pos = new Vector3(transform.position.x + 0.05f + Mathf.Cos(angle) * 0.7f, transform.position.y - 0.22f + Mathf.Sin(angle) * 0.7f, 0); 
                        GameObject zb = ObjectPool.Instantiate(zidan1);
                        zb.transform.position = pos;
                        var zdScript=zb.GetComponent<zidan>();
                        // Every ring bullet in this table gets yundongState 4 and speed 4.5; the
                        // 8-way table uses speed 7.
                        zdScript.yundongState = 4;
                        zdScript.speed = 4.5f;
                        // direction points from the bullet to the centre, so passing its negative
                        // as the up vector turns the bullet's local up outward; the bullet at
                        // centre+(0.7, 0) gets up = +x.
                        Vector3 direction = (new Vector3(transform.position.x + 0.05f, transform.position.y - 0.22f, 0) - zb.transform.position).normalized;
                        zb.transform.rotation = Quaternion.LookRotation(Vector3.forward, -direction);
                    }
                    break;
                case 3:
                    for (int i = 0; i < 10; i++)
                    {
                        float angle = i * (Mathf.PI * 2) / 10;
                        Vector3 pos = new Vector3(transform.position.x + 0.05f + Mathf.Cos(angle) * 0.7f, transform.position.y - 0.22f + Mathf.Sin(angle) * 0.7f, 0); 
                        GameObject zb = ObjectPool.Instantiate(zidan2);
                        zb.transform.position = pos;
                        var zdScript=zb.GetComponent<zidan>();
                        zdScript.yundongState = 4;
                        zdScript.speed = 4.5f;
                        Vector3 direction = (new Vector3(transform.position.x + 0.05f, transform.position.y - 0.22f, 0) - zb.transform.position).normalized;
                        zb.transform.rotation = Quaternion.LookRotation(Vector3.forward, -direction);
                    }
                    break;
                case 4:
                    // Three zombie1, each placed in its own random row; rows may repeat.
                    for (int i = 0; i < 3; i++)
                    {
                        var a1 = Instantiate(zombie1, new Vector3(), Quaternion.identity);
                        var b = a1.GetComponent<Zombie>();
                        var linShiHang = First.GetRandomRow();
                        b.SetLine(linShiHang);
                        // Row r gets base (2r+1)·100 plus that row's current lineZombieCount; for
                        // example, row 2 with 3 zombies gives 503. Rows sit 200 apart, so higher
                        // row numbers draw in front.
                        b.SetSortingOrder((2 * linShiHang + 1) * 100 + main.lineZombieCount[linShiHang]);
                        // Row y values are 0→2.22, 1→0.5, 2→−1.4, 3→−2.9 and 4→−4.7; any other row
                        // keeps 1.92.
                        var tempYP = 1.92f;
                        switch (linShiHang)
                        {
                            case 0:
                                tempYP = 2.22f;
                                break;
                            case 1:
                                tempYP = 0.5f;
                                break;
                            case 2:
                                tempYP = -1.4f;
                                break;
                            case 3:
                                tempYP = -2.9f;
                                break;
                            case 4:
                                tempYP = -4.7f;
                                break;
                        }

                        // A zombie whose Id is 16 is placed 0.266 below its row line.
                        if (b.Id == 16)
                        {
                            tempYP -= 0.266f;
                        }

                        // Spawned off to the right, with x rolled between 9.8 and 11.
                        a1.transform.position = new Vector3(Random.Range(9.8f, 11f), tempYP, 0);
                    }
                    break;
                case 5:
                    // A single zombie2; the loop below runs only once.
                    var zb2 = Instantiate(zombie2, new Vector3(), Quaternion.identity);
                    var c=zb2.GetComponent<Zombie>();
                    var linShiHang2 = First.GetRandomRow();
                    for (int i = 0; i < 1; i++)
                    {
                        c.SetLine(linShiHang2);
                        c.SetSortingOrder((2 * linShiHang2 + 1) * 100 + main.lineZombieCount[linShiHang2]);
                        var tempYP = 1.92f;
                        switch (linShiHang2)
                        {
                            case 0:
                                tempYP = 2.22f;
                                break;
                            case 1:
                                tempYP = 0.5f;
                                break;
                            case 2:
                                tempYP = -1.4f;
                                break;
                            case 3:
                                tempYP = -2.9f;
                                break;
                            case 4:
                                tempYP = -4.7f;
                                break;
                        }

                        if (c.Id == 16)
                        {
                            tempYP -= 0.266f;
                        }

                         zb2.transform.position = new Vector3(Random.Range(9.8f, 11f), tempYP, 0);
                    }

                    break;
                case 6:
                    // Four zombie3, each placed in its own random row.
                    for (int i = 0; i < 4; i++)
                    {
                        var a1 = Instantiate(zombie3, new Vector3(), Quaternion.identity);
                        var b = a1.GetComponent<Zombie>();
                        var linShiHang = First.GetRandomRow();
                        b.SetLine(linShiHang);
                        b.SetSortingOrder((2 * linShiHang + 1) * 100 + main.lineZombieCount[linShiHang]);
                        var tempYP = 1.92f;
                        switch (linShiHang)
                        {
                            case 0:
                                tempYP = 2.22f;
                                break;
                            case 1:
                                tempYP = 0.5f;
                                break;
                            case 2:
                                tempYP = -1.4f;
                                break;
                            case 3:
                                tempYP = -2.9f;
                                break;
                            case 4:
                                tempYP = -4.7f;
                                break;
                        }

                        if (b.Id == 16)
                        {
                            tempYP -= 0.266f;
                        }

                        a1.transform.position = new Vector3(Random.Range(9.8f, 11f), tempYP, 0);
                    }

                    break;
                case 7:
                    // A ring of 20 zidan1 bullets, 18° apart.
                    for (int i = 0; i < 20; i++)
                    {
                        float angle = i * (Mathf.PI * 2) / 20;
                        Vector3 pos = new Vector3(transform.position.x + 0.05f + Mathf.Cos(angle) * 0.7f, transform.position.y - 0.22f + Mathf.Sin(angle) * 0.7f, 0); 
                        GameObject zb = ObjectPool.Instantiate(zidan1);
                        zb.transform.position = pos;
                        var zdScript=zb.GetComponent<zidan>();
                        zdScript.yundongState = 4;
                        zdScript.speed = 4.5f;
                        Vector3 direction = (new Vector3(transform.position.x + 0.05f, transform.position.y - 0.22f, 0) - zb.transform.position).normalized;
                        zb.transform.rotation = Quaternion.LookRotation(Vector3.forward, -direction);
                    }
                    break;
                case 8:
                    // A ring of 8 zidan2 bullets, 45° apart.
                    for (int i = 0; i < 8; i++)
                    {
                        float angle = i * (Mathf.PI * 2) / 8;
                        Vector3 pos = new Vector3(transform.position.x + 0.05f + Mathf.Cos(angle) * 0.7f, transform.position.y - 0.22f + Mathf.Sin(angle) * 0.7f, 0); 
                        GameObject zb = ObjectPool.Instantiate(zidan2);
                        zb.transform.position = pos;
                        var zdScript=zb.GetComponent<zidan>();
                        zdScript.yundongState = 4;
                        zdScript.speed = 4.5f;
                        Vector3 direction = (new Vector3(transform.position.x + 0.05f, transform.position.y - 0.22f, 0) - zb.transform.position).normalized;
                        zb.transform.rotation = Quaternion.LookRotation(Vector3.forward, -direction);
                    }
                    break;
                case 9:
                    Instantiate(sun2,spawnPos,Quaternion.identity);
                    spawnPos=new Vector3(transform.position.x+2f,transform.position.y-0.6f,transform.position.z);
                    Instantiate(sun2,spawnPos,Quaternion.identity);
                    spawnPos=new Vector3(transform.position.x-1.5f,transform.position.y-0.6f,transform.position.z);
                    Instantiate(sun2,spawnPos,Quaternion.identity);
                    break;
                case 10:
                    // Adds 7.9 to WudiTime on every object tagged "Zombie" that exists at this
                    // moment, so repeated hits stack; each of those objects needs a Zombie
                    // component.
                    GameObject[] gameObjects = GameObject.FindGameObjectsWithTag("Zombie");
                    foreach (var zombie in gameObjects)
                    {
                        zombie.GetComponent<Zombie>().WudiTime += 7.9f;
                    }
                    break;
                case 11:
                    // A ring of 10 zidan3 bullets, 36° apart.
                    for (int i = 0; i < 10; i++)
                    {
                        float angle = i * (Mathf.PI * 2) / 10;
                        Vector3 pos = new Vector3(transform.position.x + 0.05f + Mathf.Cos(angle) * 0.7f, transform.position.y - 0.22f + Mathf.Sin(angle) * 0.7f, 0); 
                        GameObject zb = ObjectPool.Instantiate(zidan3);
                        zb.transform.position = pos;
                        var zdScript=zb.GetComponent<zidan>();
                        zdScript.yundongState = 4;
                        zdScript.speed = 4.5f;
                        Vector3 direction = (new Vector3(transform.position.x + 0.05f, transform.position.y - 0.22f, 0) - zb.transform.position).normalized;
                        zb.transform.rotation = Quaternion.LookRotation(Vector3.forward, -direction);
                    }
                    break;
                case 12:
                    // The angle step divides by 10 while the loop runs 30 times, so i and i+10
                    // share an angle; the 30 zidan3 bullets sit three to a spot on 10 positions.
                    for (int i = 0; i < 30; i++)
                    {
                        float angle = i * (Mathf.PI * 2) / 10;
                        Vector3 pos = new Vector3(transform.position.x + 0.05f + Mathf.Cos(angle) * 0.7f, transform.position.y - 0.22f + Mathf.Sin(angle) * 0.7f, 0); 
                        GameObject zb = ObjectPool.Instantiate(zidan3);
                        zb.transform.position = pos;
                        var zdScript=zb.GetComponent<zidan>();
                        zdScript.yundongState = 4;
                        zdScript.speed = 4.5f;
                        Vector3 direction = (new Vector3(transform.position.x + 0.05f, transform.position.y - 0.22f, 0) - zb.transform.position).normalized;
                        zb.transform.rotation = Quaternion.LookRotation(Vector3.forward, -direction);
                    }
                    break;
                case 13:
                    // Here 40 zidan1 bullets at a step of 2π/10 sit four to a spot on 10
                    // positions.
                    for (int i = 0; i < 40; i++)
                    {
                        float angle = i * (Mathf.PI * 2) / 10;
                        Vector3 pos = new Vector3(transform.position.x + 0.05f + Mathf.Cos(angle) * 0.7f, transform.position.y - 0.22f + Mathf.Sin(angle) * 0.7f, 0); 
                        GameObject zb = ObjectPool.Instantiate(zidan1);
                        zb.transform.position = pos;
                        var zdScript=zb.GetComponent<zidan>();
                        zdScript.yundongState = 4;
                        zdScript.speed = 4.5f;
                        Vector3 direction = (new Vector3(transform.position.x + 0.05f, transform.position.y - 0.22f, 0) - zb.transform.position).normalized;
                        zb.transform.rotation = Quaternion.LookRotation(Vector3.forward, -direction);
                    }
                    break;
                case 14:
                    // Two zombie2, each placed in its own random row.
                    for (int i = 0; i < 2; i++)
                    {
                        var a1 = Instantiate(zombie2, new Vector3(), Quaternion.identity);
                        var b = a1.GetComponent<Zombie>();
                        var linShiHang = First.GetRandomRow();
                        b.SetLine(linShiHang);
                        b.SetSortingOrder((2 * linShiHang + 1) * 100 + main.lineZombieCount[linShiHang]);
                        var tempYP = 1.92f;
                        switch (linShiHang)
                        {
                            case 0:
                                tempYP = 2.22f;
                                break;
                            case 1:
                                tempYP = 0.5f;
                                break;
                            case 2:
                                tempYP = -1.4f;
                                break;
                            case 3:
                                tempYP = -2.9f;
                                break;
                            case 4:
                                tempYP = -4.7f;
                                break;
                        }

                        if (b.Id == 16)
                        {
                            tempYP -= 0.266f;
                        }

                        a1.transform.position = new Vector3(Random.Range(9.8f, 11f), tempYP, 0);
                    }
                    break;
            }
        }
        else
        {
            // The other 9 in 13 clicks land here, with each of the 8 cases at 1 in 8.
            Instantiate(vanish2, spawnPos, Quaternion.identity);
            switch (Random.Range(0,8))
            {
                case 0:
                    // One random card prefab from guanqiaStart.cards on the CanvasCard object,
                    // spawned at spawnPos.
                    var cards=kacao.GetComponent<guanqiaStart>().cards;
                    var ran=Random.Range(0, cards.Length);
                    // Index 141 is replaced by 25, so when the array is longer than 141 that card
                    // never comes from here and card 25 is twice as likely.
                    if (ran == 141)
                    {
                        ran = 25;
                    }
                    var newCard=Instantiate(cards[ran], spawnPos, Quaternion.identity).GetComponent<CardClick>();
                    // Every card spawned by this table gets these same three settings, in case 6
                    // as well.
                    newCard.isLinshi = true;
                    newCard.cardState = 1;
                    newCard.linshiID = 1;
                    break;
                case 1:
                    // Two sun at x+0.5 and x+2.
                    Instantiate(sun,spawnPos,Quaternion.identity);
                    spawnPos=new Vector3(transform.position.x+2f,transform.position.y-0.6f,transform.position.z);
                    Instantiate(sun,spawnPos,Quaternion.identity);
                    break;
                case 2:
                    // A ring of 30 bullets, 12° apart, each a random zidans prefab moving at speed
                    // 7.
                    for (int i = 0; i < 30; i++)
                    {
                        float angle = i * (Mathf.PI * 2) / 30;
                        Vector3 pos = new Vector3(transform.position.x + 0.05f + Mathf.Cos(angle) * 0.7f, transform.position.y - 0.22f + Mathf.Sin(angle) * 0.7f, 0); 
                        GameObject zb = ObjectPool.Instantiate(zidans[Random.Range(0,zidans.Length)]);
                        zb.transform.position = pos;
                        var zdScript=zb.GetComponent<zidan>();
                        zdScript.yundongState = 4;
                        zdScript.speed = 7f;
                        Vector3 direction = (new Vector3(transform.position.x + 0.05f, transform.position.y - 0.22f, 0) - zb.transform.position).normalized;
                        zb.transform.rotation = Quaternion.LookRotation(Vector3.forward, -direction);
                    }
                    break;
                case 3:
                    // Adds 9 to wudiTime on every object tagged "LivePlant" that exists now; each
                    // needs a Planting component.
                    var liveP=GameObject.FindGameObjectsWithTag("LivePlant");
                    foreach (var plant in  liveP)
                    {
                        plant.GetComponent<Planting>().wudiTime += 9f;
                    }
                    break;
                case 4:
                    // Cases 4 and 7 each give one sun, so a single sun comes up 2 times in 8.
                    Instantiate(sun,spawnPos,Quaternion.identity);
                    break;
                case 5:
                    for (int i = 0; i < 20; i++)
                    {
                        float angle = i * (Mathf.PI * 2) / 20;
                        Vector3 pos = new Vector3(transform.position.x + 0.05f + Mathf.Cos(angle) * 0.7f, transform.position.y - 0.22f + Mathf.Sin(angle) * 0.7f, 0); 
                        GameObject zb = ObjectPool.Instantiate(zidans[Random.Range(0,zidans.Length)]);
                        zb.transform.position = pos;
                        var zdScript=zb.GetComponent<zidan>();
                        zdScript.yundongState = 4;
                        zdScript.speed = 7f;
                        Vector3 direction = (new Vector3(transform.position.x + 0.05f, transform.position.y - 0.22f, 0) - zb.transform.position).normalized;
                        zb.transform.rotation = Quaternion.LookRotation(Vector3.forward, -direction);
                    }
                    break;
                case 6:
                    // Two cards, each rolled on its own with the same swap of 141 for 25; the
                    // second sits 1.2 left of the first, and both may be the same card.
                    var cards2=kacao.GetComponent<guanqiaStart>().cards;
                    var ran2=Random.Range(0, cards2.Length);
                    if (ran2 == 141)
                    {
                        ran2 = 25;
                    }
                    var newCard2=Instantiate(cards2[ran2], spawnPos, Quaternion.identity).GetComponent<CardClick>();
                    newCard2.isLinshi = true;
                    newCard2.cardState = 1;
                    newCard2.linshiID = 1;
                    spawnPos.x = spawnPos.x - 1.2f;
                    ran2=Random.Range(0, cards2.Length);
                    if (ran2 == 141)
                    {
                        ran2 = 25;
                    }
                    var newCard3=Instantiate(cards2[ran2], spawnPos, Quaternion.identity).GetComponent<CardClick>();
                    newCard3.isLinshi = true;
                    newCard3.cardState = 1;
                    newCard3.linshiID = 1;
                    break;
                case 7:
                    Instantiate(sun,spawnPos,Quaternion.identity);
                    break;
            }
        }
        // The box is removed after any outcome, so each box yields exactly one effect.
        Destroy(gameObject);
    }
    private void Start()
    {
        // Both objects are looked up by name on every Start and replace any values set in the
        // Inspector; GameObject.Find returns null when the name is absent, so GetComponent would
        // then throw.
        main=GameObject.Find("Main Camera").GetComponent<First>();
        kacao = GameObject.Find("CanvasCard");
        linshiSpeed = Random.Range(0.009f, 0.06f);
        if (!like)
        {
            // Boxes that are not real are drawn at 1.5 times their size.
            gameObject.transform.localScale = new Vector3(1.5f, 1.5f, 1);
        }
        // The target falls within x −4.1 to 8.2 and y −4.3 to 2.22; it is rolled even for real
        // boxes but only used when like is false.
        linShiX=Random.Range(-4.1f,8.2f);
        linShiY=Random.Range(-4.3f,2.22f);
        if (!like)
        {
            // Starts 11 units above the target so that Update can drop it in.
            gameObject.transform.position = new Vector3(linShiX, linShiY + 11, 0);
        }
        // The static counter is shared by all boxes and grows with each one, so every new box gets
        // sorting order 9000 plus the count and draws above the earlier boxes.
        CardClick.linShiTC++;
        gameObject.AddComponent<SortingGroup>().sortingOrder = 9000+CardClick.linShiTC;
    }

    private void Update()
    {
        // liveTime is reset only when a fall step happens; trueLiveTime is never reset.
        liveTime+=Time.deltaTime;
        trueLiveTime+=Time.deltaTime;
        // A step needs at least 0.01 s since the last step and is not scaled by frame time, so at
        // 60 fps the box moves one step per frame; at 0.03 per step the 11 units take about 367
        // frames, roughly 6.1 s. The box can stop up to one step below its target.
        if (transform.position.y >= linShiY&&liveTime>0.01f&&!like)
        {
            liveTime = 0;
            transform.position = new Vector3(transform.position.x, transform.position.y - linshiSpeed, transform.position.z);
        }

        // Once main.isWin is set, every box removes itself.
        if (main.isWin)
        {
            Destroy(gameObject);
        }

        // "anim_idle" starts once, when the box passes 16 seconds.
        if (trueLiveTime > 16&&!_linshiBool)
        {
            _linshiBool = true;
            gameObject.GetComponent<Animator>().Play("anim_idle");
        }
        // The box lasts 20 seconds of trueLiveTime; that field is public, so a preset value
        // shortens the lifetime.
        if (trueLiveTime > 20f)
        {
            Destroy(gameObject);
        }
    }
}
