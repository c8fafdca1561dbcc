/*
 * Runs a damageable grid object with HP. TakeDamage lowers hp and, for id 2, counts hits and
 * spawns gm1 for each one. Update works only while the object is tagged Zombie and the game state
 * is 2. There it lets id 1 damage nearby plants on a timer and removes the object once hp reaches
 * zero. An id 2 object first plays StartTao, which releases one gm2 per counted hit, and every
 * removal also drops it from First's mubeilist.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class mubei : MonoBehaviour
{
    public int hp;
    public int maxhp;
    public int x;
    public int y;
    public int id;//1 开枪 2 自爆
    public PlantMaterial ff;
    First main;
    public GameObject gm1;
    public GameObject gm2;
    public GameObject gm3;
    public ParticleSystem vanishEffect1;
    public ParticleSystem vanishEffect2;
    public void TakeDamage(int damage,bool light = true)
    {
        if (light)
        {
            ff.StartFlash();
        }
        hp -= damage;//打击
        if (id == 2)
        {
            number += 1;
            Instantiate(gm1, gameObject.transform.position, Quaternion.identity);
        }
    }
    public int number;
    void Start()
    {
        GameObject gmmain = GameObject.Find("Main Camera");
        main = gmmain.GetComponent<First>();
        // A higher y gives a higher sorting order and a higher x a slightly lower one: y 2, x 3
        // gives 405.
        ff.SetSortingOrder((y * 100) * 2 - x + 8);
    }
    public float liveTime;
    public float shootTime;
    void Update()
    {
        if (!CompareTag("Zombie"))
        {
            return;
        }
        if (First.gameState != 2)
        {
            return;
        }
        liveTime += Time.deltaTime;
        if (id == 1 && liveTime >= shootTime)//id 1射击
        {
            liveTime = 0;
            GameObject[] planting = GameObject.FindGameObjectsWithTag("LivePlant");
            for (int i = 0; i < planting.Length; i++)
            {
                Planting p = planting[i].GetComponent<Planting>();
                // Covers the 3 by 3 cells around this object's cell; plants with isFire set are
                // skipped.
                if(Mathf.Abs(p.x - x) <= 1 && Mathf.Abs(p.y - y) <= 1 && !p.isFire)
                {
                    // Plant ID 138 has its wudiTime raised to at least 2.3 and loses no HP here,
                    // though it still gets the effect when unshielded.
                    if (p.ID == 138)
                    {
                        if (p.wudiTime <= 2.3f)
                        {
                            p.wudiTime = 2.3f;
                        }
                    }
                    if (p.havePumTime <= 0 && !p.potHavePlant)
                    {
                        if (p.ID != 138)
                        {
                            p.HP -= 30;
                        }
                        Instantiate(vanishEffect2, planting[i].transform.position, Quaternion.identity);
                    }
                }
            }
        }
        if (hp <= 0)
        {
            if (id == 2)
            {
                // Retagging stops Update at the Zombie tag check, so StartTao starts only once.
                gameObject.tag = "Finish";
                StartCoroutine(StartTao());
                return;
            }
            number = 0;
            main.mubeilist.Remove(this);
            Destroy(gameObject);
        }
    }
    IEnumerator StartTao()
    {
        // With number 4 this spawns four gm2 and then two gm3, 0.05 s apart, and waits 0.1 s:
        // about 0.4 s before the object is destroyed.
        for (int i = 0; i < number; i++)
        {
            Vector3 pos = gameObject.transform.position;
            Instantiate(gm2, pos, Quaternion.identity);
            yield return new WaitForSeconds(0.05f);
        }
        for(int i = 0; i < 2; i++)
        {
            Vector3 pos = gameObject.transform.position;
            Instantiate(gm3, pos, Quaternion.identity);
            yield return new WaitForSeconds(0.05f);
        }
        yield return new WaitForSeconds(0.1f);
        main.mubeilist.Remove(this);
        Destroy(gameObject);
    }
}
