/*
 * Each frame, when wellen equals the Main Camera's First.wellen, slides this object once to local
 * Y 0.071 over one second.
 */
using UnityEngine;
using DG.Tweening;

public class jindutiao : MonoBehaviour
{
    public int wellen;
    public bool isSheng;
	// Update is called once per frame
	void Update()
    {


        First first= GameObject.Find("Main Camera").GetComponent<First>();

        if (wellen== first.wellen && isSheng==false)
        {
            // Set first so later frames skip this branch and the tween never restarts.
            isSheng = true;
            transform.DOLocalMoveY(0.071f,1);
        }
    }
}
