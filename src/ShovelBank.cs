/*
 * Click targets for the two tools. Clicking toggles a shared static held flag for this object's id
 * (0 or 1) and plays the AudioSource; a right click drops a held tool. Shovel reads these flags to
 * move the sprites. Clicks are ignored unless First.gameState is 2, no card is being planted, and
 * the level index is not 4 or 9. On Windows only, hovering shows the text object.
 */
using UnityEngine;

public class ShovelBank : MonoBehaviour
{
    public GameObject text;

    /// <summary>
    /// Static, so every instance and Shovel see the same value.
    /// </summary>
    public static bool chanziNaqi;

    public static bool shoutaoNaqi;

    public int id;

    private void OnMouseEnter(){
        RuntimePlatform platform = Application.platform;
        if(platform==RuntimePlatform.WindowsPlayer||platform==RuntimePlatform.WindowsEditor){
            text.SetActive(true);
        }
    }

    private void OnMouseExit(){
        RuntimePlatform platform = Application.platform;
        if(platform==RuntimePlatform.WindowsPlayer||platform==RuntimePlatform.WindowsEditor){
            text.SetActive(false);
        }
    }

    private void OnMouseDown(){
        if(First.gameState!=2){
            return;
        }
        if(CardClick.isPlanting){
            return;
        }
        if(First.guanqiaxuhao==4||First.guanqiaxuhao==9){
            return;
        }
        if(id==0){
            // Only one tool can be held at a time, so a held glove blocks taking the shovel.
            if(shoutaoNaqi){
                return;
            }
            if(chanziNaqi){
                chanziNaqi=false;
                GetComponent<AudioSource>().Play();
                return;
            }
            chanziNaqi=true;
            GetComponent<AudioSource>().Play();
            return;
        }
        if(id==1){
            if(chanziNaqi||First.shoutaoNaqi){
                return;
            }
            if(shoutaoNaqi){
                shoutaoNaqi=false;
                GetComponent<AudioSource>().Play();
                return;
            }
            shoutaoNaqi=true;
            GetComponent<AudioSource>().Play();
        }
        
    }

    /// <summary>
    /// Both instances reset both flags at scene start, so a held state from a previous scene does
    /// not carry over.
    /// </summary>
    void Start() {
        chanziNaqi=false;
        shoutaoNaqi=false;
    }

    /// <summary>
    /// Each instance clears only its own id's flag, so a right click drops whichever tool is held.
    /// </summary>
    void Update() {
        if(id==0){
            if(chanziNaqi && Input.GetMouseButtonDown(1)){
                chanziNaqi=false;
                GetComponent<AudioSource>().Play();
            }
        }
        if(id==1){
            if(shoutaoNaqi && Input.GetMouseButtonDown(1)){
                shoutaoNaqi=false;
                GetComponent<AudioSource>().Play();
            }
        }
    }
}
