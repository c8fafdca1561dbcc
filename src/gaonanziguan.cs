/*
 * Each frame, hides its own GameObject once First.guanqiaxuhao equals 300, 200 or 201.
 */
using UnityEngine;

public class gaonanziguan : MonoBehaviour
{
    void Update()
    {
        if (gameObject.activeSelf) {
            if (First.guanqiaxuhao == 300 || First.guanqiaxuhao == 200 || First.guanqiaxuhao == 201) {
                gameObject.SetActive(false);
            }
        }
    }
}
