/*
 * Flies a pickup in a straight line from its spawn point to targetPosition over a fixed time, then
 * plays the "Sun" animation, grants its reward once and destroys itself after 1.205 s. An id of 0
 * adds sunNumber to the First component on "Main Camera"; an id of 1 adds coins to the saved data
 * in save.json.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using DG.Tweening;

public class Sun : MonoBehaviour
{
    GameObject kami;
    First main;
    public int id;
    public int sunNumber;
    public Vector3 targetPosition = new Vector3(-4.92f, 4.17f, 0); // 目标点
    private Vector3 startPosition;
    void Start()
    {
        if (id == 1 && First.pingban)
        {
            targetPosition = new Vector3(-3.774f, -4.89f, 0);
        }
        startTime = Time.time;
        startPosition = transform.position;

        // 计算总路线的长度（直线距离）
        journeyLength = Vector3.Distance(startPosition, targetPosition);
        kami = GameObject.Find("Main Camera");
        main = kami.GetComponent<First>();
    }
    float startTime;
    float journeyLength;
    void Update()
    {
        float distCovered = (Time.time - startTime); // 当前已经花费的时间
        // Travel time comes from the last matching rule: 0.38888833 s by default, 2 s when
        // sunNumber is below 1, 0.5 s whenever id is 1. For id 1, after 0.25 s fractionOfJourney
        // is 0.5, the midpoint.
        float fractionOfJourney = distCovered / 0.38888833f; // 根据总时间和已花费时间计算比例
        float s = 1f;
        if (sunNumber < 1)
        {
            fractionOfJourney = distCovered / 2f; // 根据总时间和已花费时间计算比例
        }

        if (id == 1)
        {
            fractionOfJourney = distCovered / 0.5f; // 根据总时间和已花费时间计算比例
        }
        if (fractionOfJourney < s)
        {
            // 使用Lerp在两个点之间插值
            transform.position = Vector3.Lerp(startPosition, targetPosition, fractionOfJourney);
        }
        else
        {
            transform.position = targetPosition;
            // Disabling the component stops Update, so the reward runs once; the Wait coroutine
            // still runs, as disabling a MonoBehaviour does not stop its coroutines.
            this.enabled = false;
            gameObject.GetComponent<Animator>().Play("Sun");
            StartCoroutine(Wait());
            if (id == 0)
            {
                main.Sun += sunNumber;
            }
            if (id == 1)
            {
                string savePath = Path.Combine(Application.persistentDataPath, "save.json");
                string json = File.ReadAllText(savePath);
                GameStart.GameData data = JsonUtility.FromJson<GameStart.GameData>(json);
                // The coin gain adds First.huobitouzi on top of sunNumber.
                int pro = data.coin + sunNumber + First.huobitouzi;
                data.coin = pro;
                main.CoinText.text = pro.ToString();
                string newJson = JsonUtility.ToJson(data);
                File.WriteAllText(savePath, newJson);
                GameStart.xieHash();
            }
        }
    }
    IEnumerator Wait()
    {
        yield return new WaitForSeconds(1.205f);
        Destroy(gameObject);
    }
}
