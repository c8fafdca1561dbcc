/*
 * Makes a sprite act as a menu button: hovering swaps its sprite to jinle and plays its
 * AudioSource, leaving restores meijin, and clicking loads a scene chosen by ID. While the caidan
 * object is set and active, hover and click do nothing, though leaving still restores the sprite.
 * Several IDs also set static fields on First or FirstXuanguan before loading, so the next scene
 * can read them.
 */
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class kaishimaoxian : MonoBehaviour
{
    /// <summary>
    /// ID picks the click action: 50 does nothing, 2 and 10 to 18 have fixed scenes, and any other
    /// value is stored in FirstXuanguan.yemian before Xuanguan is loaded.
    /// </summary>
    public int ID;
    public Sprite meijin;
    public Sprite jinle;
    public GameObject caidan;

    private void OnMouseEnter()
    {
        if(caidan!=null)
        {
            if (caidan.activeSelf)
            {
                return;
            }
        }
        GetComponent<AudioSource>().Play();
        GetComponent<SpriteRenderer>().sprite = jinle;

    }

    private void OnMouseExit()
    {
        GetComponent<SpriteRenderer>().sprite = meijin;
       
    }

    private void OnMouseDown()
    {
        if (caidan != null)
        {
            if (caidan.activeSelf)
            {
                return;
            }
        }
        if (ID==50)
        {
            return;
        }
        if(ID==10)
        {
            SceneManager.LoadScene("Zhucaidan");
            return;
        }
        if (ID ==11)
        {
            SceneManager.LoadScene("Xuanguan 1");
            return;
        }
        if (ID == 12)
        {
            // When First.fanhuishangdian is true, ID 12 opens shangdian instead of Xuanguan.
            if (First.fanhuishangdian)
            {
                SceneManager.LoadScene("shangdian");
                return;
            }
            SceneManager.LoadScene("Xuanguan");
            return;
        }
        if (ID==13)
        {
            SceneManager.LoadScene("Xuanguan");
            return;
        }
        if (ID==14)
        {
            First.gameState = 0;
            First.canGun = true;
            SceneManager.LoadScene("图鉴界面");
            return;
        }
        if (ID==15)
        {
            First.jianbukecui = false;
            SceneManager.LoadScene("植物图鉴");
            return;
        }
        if (ID==16)
        {
            First.jianbukecui = false;
            SceneManager.LoadScene("僵尸图鉴");
            return;
        }
        if (ID==17)
        {
            FirstXuanguan.yemian = ID;
            FirstXuanguan.yemian = 10;
            SceneManager.LoadScene("Xuanguan");
            return;
        }
        if (ID==18)
        {
            FirstXuanguan.yemian = 12;
            SceneManager.LoadScene("Xuanguan");
            return;
        }
        if (ID == 2)
        {
            FirstXuanguan.yemian = 2;
            SceneManager.LoadScene("gaonan");
            return;
        }
     
        // For example, ID 5 passes every check above, so yemian becomes 5 and Xuanguan opens.
        FirstXuanguan.yemian = ID;
        SceneManager.LoadScene("Xuanguan");
    }
}
