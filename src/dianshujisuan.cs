/*
 * Every frame, sums the six shared difficulty levels from gaonananniu.gaonan into allNumber and
 * shows that total in a text label.
 */
using TMPro;
using UnityEngine;

public class dianshujisuan : MonoBehaviour
{
    public TMP_Text text;
    void Update()
    {
        gaonananniu.gaonan.allNumber = gaonananniu.gaonan.sunNumber + gaonananniu.gaonan.plantLiveNumber + gaonananniu.gaonan.cardListNumber + gaonananniu.gaonan.sunStartNumber + gaonananniu.gaonan.DONTLY + gaonananniu.gaonan.ZombieSpeed;
        text.text = gaonananniu.gaonan.allNumber.ToString();
    }
}
