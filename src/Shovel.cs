/*
 * Moves a tool sprite each frame. While the ShovelBank static flag for its id is set, it follows
 * the mouse and draws on top; otherwise it snaps back to a fixed slot, shifted when First.pingban
 * is set, with its own scale and original sorting order. Id 0 reads chanziNaqi and id 1 reads
 * shoutaoNaqi; ShovelBank sets and clears those flags.
 */
using UnityEngine;

public class Shovel : MonoBehaviour
{
    [SerializeField] SpriteRenderer sr;
    public int id;//0铲子 1手套

    [SerializeField] int orOrder;

    private void Start(){
        // Saves the sorting order from the Inspector so it can be restored each frame the tool is
        // not held.
        orOrder=sr.sortingOrder;
    }

    private void Update(){
        if(id==0){
            if(ShovelBank.chanziNaqi){
            Vector3 a = Input.mousePosition;
            Vector3 b = Camera.main.ScreenToWorldPoint(a);
            // Zeroes z to keep the sprite on the 2D plane; the offsets below put it just up and
            // right of the cursor.
            b.z = 0;
            b.x+=0.35f;
            b.y+=0.3f;
            gameObject.transform.position=b;
            sr.sortingOrder=3000;
            }
            else{
                gameObject.transform.position=new Vector3(6.66f,4.045f,0);
                if(First.pingban){
                    gameObject.transform.position=new Vector3(7.03f,4.59f,0);
                }
                gameObject.transform.localScale=new Vector3(1f,1f,1f);
                sr.sortingOrder=orOrder;
            }
        }
        if(id==1){
            if(ShovelBank.shoutaoNaqi){
            Vector3 a = Input.mousePosition;
            Vector3 b = Camera.main.ScreenToWorldPoint(a);
            b.z = 0;
            b.x+=0.35f;
            b.y+=0.3f;
            gameObject.transform.position=b;
            sr.sortingOrder=3000;
            return;
            }
            else{
                gameObject.transform.position=new Vector3(8.18f,4.045f,0);
                if(First.pingban){
                    gameObject.transform.position=new Vector3(8.45f,4.59f,0);
                }
                // The glove's resting scale differs from the shovel's 1, so each branch resets its
                // own scale.
                gameObject.transform.localScale=new Vector3(1.5893f,1.5893f,1.5893f);
                sr.sortingOrder=orOrder;
            }
        }
    }

}
