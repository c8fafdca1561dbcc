/*
 * Each frame checks every object tagged "Zombie"; once one is left of x = -6.8 and not marked
 * falseDie, it shows g0, hides g1 and g2, sets First.gameState to 1 and freezes time.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class shibai : MonoBehaviour
{
    public GameObject g0;
    public GameObject g1;
    public GameObject g2;
    IEnumerator Pause()
    {
        // The wait uses scaled time, so the freeze lands about 0.02 s after the loss is detected.
        yield return new WaitForSeconds(0.02f);
        Time.timeScale = 0f;
    }



    private void Update()
    {
        GameObject[] zoms = GameObject.FindGameObjectsWithTag("Zombie");
        for (int a =0;a<zoms.Length;a++) {
            Zombie b = zoms[a].GetComponent<Zombie>();
            if (zoms[a].transform.position.x < -6.8f&&!b.falseDie)
            {
                g0.SetActive(true);
                g1.SetActive(false);
                g2.SetActive(false);
                First.gameState = 1;
                StartCoroutine(Pause());
            }
        }
    }
}
