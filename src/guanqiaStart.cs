/*
 * Builds the card layouts for three scenes by instantiating prefabs from cards and parenting each
 * one to a slot object whose name is its index number. In SampleScene it reads save.json from
 * persistentDataPath and places the cards listed in scores, with fixed lists used for levels 102
 * and 700. In the two almanac scenes it lays out the prefabs in order. daoxu reverses the order of
 * the current Card-tagged objects and re-slots them, skipping cards in state 1 and then giving
 * those the slot of a state-5 card with the same plantId.
 */
using System;
using System.IO;
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using static GameStart;

public class guanqiaStart : MonoBehaviour
{
    public GameObject[] cards;
    GameObject copyCard;


    /// <summary>
    /// Sort key for GetNowCards: the card's current slot index xuankage.
    /// </summary>
    int GetParentNumber(GameObject obj) {
        CardClick a = obj.GetComponent<CardClick>();
        return a.xuankage;
    }

    GameObject[] GetNowCards() {
        // 获取当前所有带有 Card 标签的物体
        GameObject[] tempcards = GameObject.FindGameObjectsWithTag("Card");

        // 按父级的数字大小排序
        Array.Sort(tempcards, (a, b) => {
            int aN = GetParentNumber(a);
            int bN = GetParentNumber(b);
            return aN.CompareTo(bN);
        });
        return tempcards;
    }

    /// <summary>
    /// GetNowCards is called twice so cards2 is a separate array; reading from it in reverse never
    /// overwrites an element still to be read. Cards in slots 0,1,2 come back ordered 2,1,0.
    /// </summary>
    GameObject[] fanzhuan() {
        GameObject[] cards1 =GetNowCards();
        GameObject[] cards2 =GetNowCards();
        for (int i = 0; i < cards1.Length; i++) {
               cards1[i] = cards2[(cards2.Length -1) - i]; // 自动降序赋值
            }
        return cards1;
    }

    void paixu(GameObject[] cardsa) {
        // skipped counts the state-1 cards seen so far, so later cards close the gap: with states
        // [0,1,0] the third card gets slot 1, not 2.
        int skipped=0;
        for (int i = 0; i < cardsa.Length; i++) {
            int slot= i-skipped;
            GameObject card = cardsa[i];
            CardClick cardclick = card.GetComponent<CardClick>();
            // State-1 cards are given an index here but are not moved; the second loop may
            // overwrite that index.
            cardclick.xuankage=slot;
            if(cardclick.cardState==1){
                skipped++;
                continue;
            }
            GameObject fu= GameObject.Find(slot.ToString());
            card.transform.SetParent(fu.transform,true);
            card.transform.localPosition=Vector3.zero;
            card.transform.localScale=new Vector3(1.029246f,0.7490278f,0.0084004728f);
        }
        // Second pass: each state-1 card takes the xuankage of a state-5 card with the same
        // plantId. If several match, the last one in the array wins.
        for (int i = 0; i < cardsa.Length; i++) {
            GameObject card = cardsa[i];
            CardClick cardclick = card.GetComponent<CardClick>();
            Cardproperties cp = card.GetComponent<Cardproperties>();
            if( cardclick.cardState==1){
                for (int j = 0; j < cardsa.Length; j++) {
                    GameObject card2 = cardsa[j];
                    CardClick cardclick2 = card2.GetComponent<CardClick>();
                    Cardproperties cp2 = card2.GetComponent<Cardproperties>();
                    if( cardclick2.cardState==5&&cp.plantId==cp2.plantId){
                        cardclick.xuankage=cardclick2.xuankage;
                    }
                }
            }
        }
    }

    public void daoxu() {
        paixu(fanzhuan());
    }
    void Start() {
        if(SceneManager.GetActiveScene().name=="SampleScene"){
            string path = Path.Combine(Application.persistentDataPath, "save.json"); // 路径与保存时一致

           // 检查文件是否存在
            if (File.Exists(path))
            {
                // 读取 JSON 字符串
                string json = File.ReadAllText(path);

                // 反序列化为对象
                GameData loadedData = JsonUtility.FromJson<GameData>(json);
                int i =0;
                
                // Levels 102 and 700 replace the saved list with fixed ones. Level 700 uses
                // scores2 unless it is empty.
                if(First.guanqiaxuhao==102){
                    int[] t2 ={0,1,5,26,38,7,27,9,23,35,2,30,34,20,33,28,8,22,4,37,41,36,6};
                    loadedData.scores =t2;
                }
                if(First.guanqiaxuhao==700){
                    loadedData.scores =loadedData.scores2;
                    if(loadedData.scores2.Length==0){
                        int[] t3 ={0,1,5,41,20,33};
                        loadedData.scores =t3;
                    }
                    
                }
                // Each value t indexes the cards prefab array, and card number i goes to the
                // object named i; a missing slot or an out-of-range t throws.
                foreach(int t in  loadedData.scores){
                    GameObject fu= GameObject.Find(i.ToString());

                    copyCard= Instantiate(cards[t],transform.position,transform.rotation);
                    copyCard.transform.SetParent(fu.transform,true);
                    // The zero-duration tween snaps the card to the slot's origin.
                    copyCard.transform.DOLocalMove(Vector3.zero,0f).SetEase(Ease.OutQuad).OnComplete(()=>transform.DOKill());
                    copyCard.transform.localScale=new Vector3(1.029246f,0.7490278f,0.0084004728f);
                    i++;

                }
            }
            else
            {
                Debug.Log("存档文件不存在！");
            }
        }
        if(SceneManager.GetActiveScene().name=="植物图鉴"){
            for (int i =0; i < cards.Length; i++){
                int wz = i;
                // Prefabs 25 and 47 are not shown. Each later index shifts down one slot per
                // skipped entry to keep the slots contiguous: i=26 goes to slot 25, and i=48 goes
                // to slot 46.
                if(i==25){
                    continue;
                }
                if(i==47){
                    continue;
                }
                if(i>25){
                    wz--;
                }
                if(i>47){
                    wz--;
                }
                GameObject fu= GameObject.Find(wz.ToString());

                copyCard= Instantiate(cards[i],transform.position,transform.rotation);
                copyCard.transform.SetParent(fu.transform,true);
                copyCard.transform.localPosition=Vector3.zero;
                copyCard.transform.localScale=new Vector3(1.029246f,0.7490278f,0.0084004728f);
            }
        }
        if(SceneManager.GetActiveScene().name=="僵尸图鉴"){
            // Every prefab is placed, with slot number equal to its index.
            for (int i =0; i < cards.Length; i++){
                int wz = i;
                GameObject fu= GameObject.Find(wz.ToString());

                copyCard= Instantiate(cards[i],transform.position,transform.rotation);
                copyCard.transform.SetParent(fu.transform,true);
                copyCard.transform.DOLocalMove(Vector3.zero,0f).SetEase(Ease.OutQuad).OnComplete(()=>transform.DOKill());
                copyCard.transform.localScale=new Vector3(1.029246f,0.7490278f,0.0084004728f);
            }
        }
    }
}
