/*
 * Plays _au while any Zombie with Id 18 or 19 has zhuangtai other than 1, and stops it once none
 * remain. findXiaochou holds the last state so Play and Stop fire only on a change.
 */
using UnityEngine;

public class xiaochou : MonoBehaviour
{
    public AudioSource _au;
    private bool findXiaochou;
    private void Update()
    {
        bool hasXiaochou=false;
GameObject[] zombieObjs = GameObject.FindGameObjectsWithTag("Zombie");
        foreach (GameObject zombieObj in zombieObjs)
        {
            Zombie zombie=zombieObj.GetComponent<Zombie>();
            if(zombie.Id==18||zombie.Id==19)
            {
                if(zombie.zhuangtai!=1)
                {
                    hasXiaochou=true;
                }
            }
        }
        if (hasXiaochou && !findXiaochou)
        {
            findXiaochou=true;
            _au.Play();
        }
        else if (!hasXiaochou && findXiaochou)
        {
            findXiaochou=false;
            _au.Stop();
        }
    }
}
