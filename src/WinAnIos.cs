/*
 * On the Windows standalone player only, shows win1 to win4 and hides a1 to a3 at start; on any
 * other platform these objects keep their scene state.
 */
using UnityEngine;

public class WinAnIos : MonoBehaviour
{
    public GameObject win1;
    public GameObject win2;
    public GameObject win3;
    public GameObject win4;
    public GameObject test;
    public GameObject a1;
    public GameObject a2;
    public GameObject a3;
    void Start()
    {
        if (Application.platform == RuntimePlatform.WindowsPlayer)
        {
            win1.SetActive(true);
            win2.SetActive(true);
            win3.SetActive(true);
            win4.SetActive(true);
            a1.SetActive(false);
            a2.SetActive(false); 
            a3.SetActive(false);
        }
    }
}
