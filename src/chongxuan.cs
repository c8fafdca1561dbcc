/*
 * On click, re-selects the saved cards. For each of the ten slots of First.yeCards, it calls
 * shangkacao on every Card-tagged object in cardState 0 whose plantId matches that slot.
 */
using UnityEngine;

public class chongxuan : MonoBehaviour
{

    void OnMouseDown(){
        GameObject[] yipingzhiguo = GameObject.FindGameObjectsWithTag("Card");
        for(int i=0;i<10;i++){
            // Slots holding 56 are skipped only when guanqiaxuhao is 500 or more.
            if(First.guanqiaxuhao<500||First.yeCards[i]!=56){
                for(int j=0;j<yipingzhiguo.Length;j++){
                    Cardproperties cardProp = yipingzhiguo[j].GetComponent<Cardproperties>();
                    CardClick cardBt = yipingzhiguo[j].GetComponent<CardClick>();
                    if (cardBt.cardState == 0&& cardProp.plantId == First.yeCards[i]) cardBt.shangkacao();
                }
            }
        }
    }
    void Update()
    {
        // Once deactivated, this object's Update no longer runs, so nothing here turns it back on.
        if(First.nowGezi > 0||First.guanqiaxuhao==300||First.guanqiaxuhao==524){gameObject.SetActive(false);}
        if(First.yeCards == null || First.yeCards[0] == -1||First.guanqiaxuhao == 34||First.guanqiaxuhao==39||First.teshuState!=0){gameObject.SetActive(false);}
        
    }
}
