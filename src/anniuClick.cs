/*
 * Drives a clickable sprite button whose whole behavior is chosen by the integer anniuId, using
 * Unity's mouse callbacks on the object's collider. OnMouseDown shows a pressed sprite layout, and
 * OnMouseUp restores the released layout for the id groups it handles before running that id's
 * action. Actions share static state on First (gameState, speed and level fields, flags) and on
 * Time.timeScale. Settings are changed by reading save.json into GameStart.GameData, changing one
 * field, writing it back and then calling GameStart.xieHash. Pausing is split between a gameState
 * change and a delayed Pause coroutine, and the id-0 button also pauses and resumes from the
 * keyboard in Update.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections;
using PrimeTween;
using TMPro;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using DG.Tweening;


public class anniuClick : MonoBehaviour
{
    /// <summary>
    /// Menu object that id 21 shows or hides and id 22 hides.
    /// </summary>
    public GameObject caidan;
    /// <summary>
    /// Selects this instance's behavior; every callback branches on it, and an id matched by no
    /// branch only gets the hover colors.
    /// </summary>
    public int anniuId;

    /// <summary>
    /// Presses still needed for id 200; Start sets it to 10 and each press above 1 counts it down.
    /// </summary>
    public int anxiacishu;

    /// <summary>
    /// Frame pieces whose sprites swap between pressed (sp1–sp3) and released (sp4–sp6); the id
    /// groups use three, four or six of them, and each one used must be assigned.
    /// </summary>
    public GameObject anYj1;
    public GameObject anYj2;
    public GameObject anYj3;
    public GameObject anYj4;
    public GameObject anYj5;
    public GameObject anYj6;
    
    /// <summary>
    /// For ids 1 and 200, sp1 and sp2 go on this object's own renderer instead, as its pressed and
    /// released images.
    /// </summary>
    public Sprite sp1;
    public Sprite sp2;
    public Sprite sp3;
    public bool zanting;
    public Sprite sp4;
    public Sprite sp5;
    public Sprite sp6;

    /// <summary>
    /// Main label: tinted on hover, and rewritten with on/off or speed text by the toggle ids.
    /// </summary>
    public TMP_Text text;

    /// <summary>
    /// Speed label, set back to its default text whenever a click pauses or resumes the game.
    /// </summary>
    public TMP_Text text2;

    /// <summary>
    /// Shows how many presses id 200 still needs.
    /// </summary>
    public TMP_Text text3;

    /// <summary>
    /// Pause menu: shown when gameState goes from 2 to 1 and hidden on resume.
    /// </summary>
    public GameObject caidanc;

    /// <summary>
    /// Ids 21, 99 and 999 play the attached AudioSource on hover, so those objects need one; every
    /// id tints text light green.
    /// </summary>
    void OnMouseEnter()
    {
        if (anniuId == 21|| anniuId == 99|| anniuId == 999)
        {
            GetComponent<AudioSource>().Play();
        }
         text.color = new Color(0.8405228F, 1F, 0.8333333F, 1F);
         if (anniuId == 0 || anniuId == 1 || anniuId == 2 || anniuId == 3 || anniuId == 4 || anniuId == 5 || anniuId == 6 || anniuId == 7 || anniuId == 8 || anniuId == 200)
         {
            text.color = new Color(0.8405228F, 1F, 0.8333333F, 1F);
         }
    }

    /// <summary>
    /// Ids 11, 12 and 13 each restore their own resting color (green, blue, red) and return early;
    /// all other ids fall back to green.
    /// </summary>
    void OnMouseExit()
    {
        if (anniuId == 11)
        {
            text.color = new Color(0.0442F, 1F, 0F, 1F);
            return;
        }
        if (anniuId == 12)
        {
            text.color = new Color(0F, 0.8285F, 1F, 1F);
            return;
        }
        if (anniuId == 13)
        {
            text.color = new Color(1F, 0F, 0.1F, 1F);
            return;
        }
        
        
        
         text.color = new Color(0.0442F, 1F, 0F, 1F);
         if (anniuId == 0 || anniuId == 1 || anniuId == 2 || anniuId == 3 || anniuId == 4 || anniuId == 5 || anniuId == 6 || anniuId == 7 || anniuId == 8 || anniuId == 200)
         {
            text.color = new Color(0.0442F, 1F, 0F, 1F);
         }
    }

    /// <summary>
    /// Unity calls this on every frame while the button is held after pressing on this collider, so
    /// its effects accumulate per frame, not once per drag.
    /// </summary>
    void OnMouseDrag()
    {
        if (anniuId == 5)
        {
            // Id 5 cuts each Card-tagged object's nowcoolDown by 0.3 per frame; a value of 0.2
            // becomes -0.1 and then stays there, because only positive values are reduced.
            GameObject[] cards = GameObject.FindGameObjectsWithTag("Card");
            foreach (GameObject card in cards)
            {
            Cardproperties c = card.GetComponent<Cardproperties>();
                if (c.nowcoolDown > 0)
                {
                  c.nowcoolDown -= 0.3F;
                }          
            }
        }
        if (anniuId == 6)
        {
            // Id 6 loads the prefab from Resources and spawns one instance at the button's
            // position on each drag frame.
            GameObject sun = Resources.Load<GameObject>("植物预设体/阳光");
            Vector3 worldPosition = gameObject.transform.position;
            Instantiate(sun, worldPosition, Quaternion.identity);
        }

       


    }

    /// <summary>
    /// Shows the pressed look; the layout depends on how many frame pieces the id group uses, and
    /// ids 1 and 200 swap their own sprite instead.
    /// </summary>
    void OnMouseDown()
    {
        if (anniuId == 11 || anniuId == 12 || anniuId == 13)
        {
            anYj1.GetComponent<SpriteRenderer>().sprite = sp1;
            anYj2.GetComponent<SpriteRenderer>().sprite = sp2;
            anYj3.GetComponent<SpriteRenderer>().sprite = sp3;

        }
        // Six-piece buttons: the first piece gets sp1, the four middle pieces sp2 and the last
        // sp3.
        if (anniuId == 2 || anniuId == 3 || anniuId == 23 || anniuId == 24 ||anniuId == 25 || anniuId == 26 || anniuId == 27 || anniuId == 28)
        {
            anYj1.GetComponent<SpriteRenderer>().sprite = sp1;
            anYj2.GetComponent<SpriteRenderer>().sprite = sp2;
            anYj3.GetComponent<SpriteRenderer>().sprite = sp2;
            anYj4.GetComponent<SpriteRenderer>().sprite = sp2;
            anYj5.GetComponent<SpriteRenderer>().sprite = sp2;
            anYj6.GetComponent<SpriteRenderer>().sprite = sp3;
        }

        if (anniuId == 0 || anniuId == 4 || anniuId == 5 || anniuId == 6 || anniuId == 7 || anniuId == 8 || anniuId == 31 || anniuId == 17)
        {
            anYj1.GetComponent<SpriteRenderer>().sprite = sp1;
            anYj2.GetComponent<SpriteRenderer>().sprite = sp2;
            anYj3.GetComponent<SpriteRenderer>().sprite = sp2;
            anYj4.GetComponent<SpriteRenderer>().sprite = sp3;

        }

        if (anniuId == 1 || anniuId == 200)
        {
            GetComponent<SpriteRenderer>().sprite = sp1;
        }

        
    }



    
    /// <summary>
    /// Runs each id's action on release; many branches return early, so the order of the id checks
    /// decides which later blocks can still run.
    /// </summary>
    void OnMouseUp()
    {
        // Id 18 clears First.jianbukecui and hides itself; id 3's restart can set the flag again.
        if (anniuId == 18)
        {
            First.jianbukecui = false;
            gameObject.SetActive(false);
            return;
        }
        // LoadScene does not end this method, but 99 matches no later branch.
        if (anniuId == 99)
        {
            SceneManager.LoadScene("Xuanguan 2");
        }

        if (anniuId == 999)
        {
            Application.Quit();
        }

        if (anniuId == 21)
        {
            // The return keeps the next check from seeing the menu just hidden and opening it
            // again.
            if (caidan.activeSelf == true)
            {
                caidan.SetActive(false);
                return;
            }
            if (caidan.activeSelf == false)
            {
                caidan.SetActive(true);
                
            }
        }

        if (anniuId == 22)
        {
            caidan.SetActive(false);
        }

        // Ids 11, 12 and 13 store Difficulty 1, 0 and 2 respectively, then restart the current
        // scene.
        if (anniuId == 11 || anniuId == 12 || anniuId == 13)
        {
            string filePath = Path.Combine(Application.persistentDataPath, "save.json");
            // File.ReadAllText throws if save.json is missing, so each branch in this class that
            // edits the save relies on the file already existing.
            string json = File.ReadAllText(filePath);
            GameStart.GameData data = JsonUtility.FromJson<GameStart.GameData>(json);

            if (anniuId == 11)
            {
                data.Difficulty = 1;
            }

            if (anniuId == 12)
            {
                data.Difficulty = 0;
            }

            if (anniuId == 13)
            {
                data.Difficulty = 2;
            }

           
            json = JsonUtility.ToJson(data);
            File.WriteAllText(filePath, json);
            // GameStart.xieHash is called after each write of save.json in this class.
            GameStart.xieHash();



             // Time.timeScale is global and is not reset by loading a scene, so it is set back to
             // 1 in case the game was paused at 0 or sped up; the static gameState and nowGezi
             // also keep their values across the reload and are cleared first.
             Time.timeScale = 1;
             First.gameState = 0;
              First.nowGezi = 0;
              SceneManager.LoadScene(SceneManager.GetActiveScene().name);
        }

        // Six-piece buttons restore sp4, then sp5 on the four middle pieces and sp6 on the last,
        // before running their action.
        if (anniuId == 2 || anniuId == 3 || anniuId == 23 || anniuId == 24 || anniuId == 25 || anniuId == 26 || anniuId == 27 || anniuId == 28)
        {
             anYj1.GetComponent<SpriteRenderer>().sprite = sp4;
             anYj2.GetComponent<SpriteRenderer>().sprite = sp5;
             anYj3.GetComponent<SpriteRenderer>().sprite = sp5;
             anYj4.GetComponent<SpriteRenderer>().sprite = sp5;
             anYj5.GetComponent<SpriteRenderer>().sprite = sp5;
             anYj6.GetComponent<SpriteRenderer>().sprite = sp6;

            if(anniuId == 25)
            {
                string filePath = Path.Combine(Application.persistentDataPath, "save.json");

                string json = File.ReadAllText(filePath);
                GameStart.GameData data = JsonUtility.FromJson<GameStart.GameData>(json);

            


                // The return after each write makes this a toggle: without it the next check would
                // see the new value and flip it straight back.
                if (data.pingban == true)
                {
                    data.pingban = false;
                    json = JsonUtility.ToJson(data);
                    File.WriteAllText(filePath, json);
                    GameStart.xieHash();
                    return;
                }

                if (data.pingban == false)
                {
                    data.pingban = true;
                    json = JsonUtility.ToJson(data);
                    File.WriteAllText(filePath, json);
                    GameStart.xieHash();
                    return;
                }
            }

              if(anniuId == 26)
           {
            string filePath = Path.Combine(Application.persistentDataPath, "save.json");

            string json = File.ReadAllText(filePath);
            GameStart.GameData data = JsonUtility.FromJson<GameStart.GameData>(json);

           


                // The label is updated to match the new value, in the same form Start shows on
                // load.
                if (data.kcZheDang == true)
                {
                    data.kcZheDang = false;
                    text.text = "卡槽不遮挡：关";
                    json = JsonUtility.ToJson(data);
                    File.WriteAllText(filePath, json);
                    GameStart.xieHash();
                    return;
                }

                if (data.kcZheDang == false)
                {
                    data.kcZheDang = true;
                    text.text = "卡槽不遮挡：开";
                    json = JsonUtility.ToJson(data);
                    File.WriteAllText(filePath, json);
                    GameStart.xieHash();
                    return;
                }
            }

            

            if(anniuId == 27)
            {
               string filePath = Path.Combine(Application.persistentDataPath, "save.json");

            string json = File.ReadAllText(filePath);
            GameStart.GameData data = JsonUtility.FromJson<GameStart.GameData>(json);

            


                if (data.hpShow == true)
                {
                    data.hpShow = false;
                   text.text = "血量显示：关";
                    json = JsonUtility.ToJson(data);
                    File.WriteAllText(filePath, json);
                    GameStart.xieHash();
                    return;
                }

                if (data.hpShow == false)
                {
                    data.hpShow = true;
                   text.text = "血量显示：开";
                    json = JsonUtility.ToJson(data);
                    File.WriteAllText(filePath, json);
                    GameStart.xieHash();
                    return;
                }
            }

            if(anniuId == 28)
            {
                string filePath = Path.Combine(Application.persistentDataPath, "save.json");

            string json = File.ReadAllText(filePath);
            GameStart.GameData data = JsonUtility.FromJson<GameStart.GameData>(json);

           


                // The label reads opposite to treeVanishOff: true shows the off text, as it does
                // in Start.
                if (data.treeVanishOff == true)
                {
                    data.treeVanishOff = false;
                     text.text = "不安之树特效：开";
                    json = JsonUtility.ToJson(data);
                    File.WriteAllText(filePath, json);
                    GameStart.xieHash();
                    return;
                }

                if (data.treeVanishOff == false)
                {
                    data.treeVanishOff = true;
                    text.text = "不安之树特效：关";
                    json = JsonUtility.ToJson(data);
                    File.WriteAllText(filePath, json);
                    GameStart.xieHash();
                    return;
                }
            }

            if(anniuId == 23)
            {
                string filePath = Path.Combine(Application.persistentDataPath, "save.json");

            string json = File.ReadAllText(filePath);
            GameStart.GameData data = JsonUtility.FromJson<GameStart.GameData>(json);

            



                // Switches fullscreen and applies it at once with the saved heng × shu size.
                if (data.quanping == false)
                {
                    data.quanping = true;
                    Screen.SetResolution(data.heng, data.shu, true); // 全屏模式
                    json = JsonUtility.ToJson(data);
                    File.WriteAllText(filePath, json);
                    GameStart.xieHash();
                    return;
                }

                if (data.quanping == true)
                {
                    data.quanping = false;
                    Screen.SetResolution(data.heng, data.shu, false);
                    json = JsonUtility.ToJson(data);
                    File.WriteAllText(filePath, json);
                    GameStart.xieHash();
                    return;
                }
            }

            if(anniuId == 24)
            {
                string filePath = Path.Combine(Application.persistentDataPath, "save.json");

            string json = File.ReadAllText(filePath);
            GameStart.GameData data = JsonUtility.FromJson<GameStart.GameData>(json);

           

                

                // Cycles 1280×720 to 1920×1080 to 2560×1440 and back, keyed on heng alone; the
                // returns keep one press to one step, since 1280 would otherwise also match the
                // 1920 check and land on 2560. A width matching none of the three leaves both the
                // screen and the file unchanged.
                if (data.heng == 1280)
                {
                    data.heng = 1920;
                    data.shu = 1080;
                    Screen.SetResolution(data.heng, data.shu, data.quanping);
                    json = JsonUtility.ToJson(data);
                    File.WriteAllText(filePath, json);
                    GameStart.xieHash();
                    return;
                }

                if (data.heng == 1920)
                {
                    data.heng = 2560;
                    data.shu = 1440;
                    Screen.SetResolution(data.heng, data.shu, data.quanping);
                    json = JsonUtility.ToJson(data);
                    File.WriteAllText(filePath, json);
                    GameStart.xieHash();
                    return;
                }

                if (data.heng == 2560)
                {
                    data.heng = 1280;
                    data.shu = 720;
                    Screen.SetResolution(data.heng, data.shu, data.quanping);
                    json = JsonUtility.ToJson(data);
                    File.WriteAllText(filePath, json);
                    GameStart.xieHash();
                    return;
                }
            }
            

            // Copies First.yemian to FirstXuanguan.yemian before leaving the scene.
            if (anniuId == 2)
            {
                Time.timeScale = 1;
                FirstXuanguan.yemian = First.yemian;
                SceneManager.LoadScene("Xuanguan");
                
            }

            if (anniuId == 3)
            {
                

             Time.timeScale = 1;


              First.gameState = 0;
              First.nowGezi = 0;

              // For guanqiaxuhao 34, 524 or 39, the restart sets First.jianbukecui again before
              // reloading.
              if(First.guanqiaxuhao == 34 || First.guanqiaxuhao == 524 || First.guanqiaxuhao == 39)
              {
                First.jianbukecui = true;
              }



              SceneManager.LoadScene(SceneManager.GetActiveScene().name);
            }

        }

        // Id 1 resumes the game: gameState 2, normal speed and the pause menu hidden.
        if (anniuId == 1)
        {
          
            GetComponent<SpriteRenderer>().sprite = sp2;

            First.gameState = 2;
            Time.timeScale = 1;
            text2.text = "点击加速";

            caidanc.SetActive(false);
        }

        // Id 200 acts only on the tenth press: presses one to nine take anxiacishu from 10 down to
        // 1 and update text3, and the tenth press, with anxiacishu at 1, runs the reset.
        if(anniuId == 200)
        {
            if(anxiacishu > 1)
            {
                GetComponent<SpriteRenderer>().sprite = sp2;
                anxiacishu -= 1;

                text3.text = "点击" + anxiacishu + "次";
            }
            else
            {
                // For guanqiaxuhao 700, wujinceng2 is zeroed in save.json; 200 and 201 instead
                // delete wujin.json or wujin2.json, and log a warning when the file is absent.
                if(First.guanqiaxuhao == 700)
                {
                    string filePath = Path.Combine(Application.persistentDataPath, "save.json");

                    string json = File.ReadAllText(filePath);
                    GameStart.GameData data = JsonUtility.FromJson<GameStart.GameData>(json);

                    data.wujinceng2 = 0;

                    json = JsonUtility.ToJson(data);
                    File.WriteAllText(filePath, json);
                    GameStart.xieHash();
                }
                //删除存档
                if(First.guanqiaxuhao == 200)
                {
                    string filePath = Path.Combine(Application.persistentDataPath, "wujin.json");
                    
                    // 检查文件是否存在
                    if (File.Exists(filePath))
                    {
                        // 删除文件
                        File.Delete(filePath);
                        Debug.Log($"文件已删除：{filePath}");
                    }
                    else
                    {
                        Debug.LogWarning($"文件不存在，无需删除：{filePath}");
                    }

                }

                if(First.guanqiaxuhao == 201)
                {
                    string filePath = Path.Combine(Application.persistentDataPath, "wujin2.json");
                    
                    // 检查文件是否存在
                    if (File.Exists(filePath))
                    {
                        // 删除文件
                        File.Delete(filePath);
                        Debug.Log($"文件已删除：{filePath}");
                    }
                    else
                    {
                        Debug.LogWarning($"文件不存在，无需删除：{filePath}");
                    }

                }
                
                
                // Normal speed is restored before leaving, because timeScale is kept across scene
                // loads.
                Time.timeScale = 1;

                //跳转
                SceneManager.LoadScene("Zhucaidan");
            }
        }

        // Four-piece buttons restore sp4, then sp5 on the two middle pieces and sp6 on the last.
        if (anniuId == 0 || anniuId == 4 || anniuId == 5 || anniuId == 6 || anniuId == 7 || anniuId == 8 || anniuId == 31 || anniuId == 17)
        {
            anYj1.GetComponent<SpriteRenderer>().sprite = sp4;
            anYj2.GetComponent<SpriteRenderer>().sprite = sp5;
            anYj3.GetComponent<SpriteRenderer>().sprite = sp5;
            anYj4.GetComponent<SpriteRenderer>().sprite = sp6;

            // LoadScene does not end this method; id 17 still goes on to the pause toggle below.
            if (anniuId == 17)
            {
            Time.timeScale = 1;
            SceneManager.LoadScene("Xuanguan");
            }

            if (anniuId == 31)  //切换难度
            {
                string filePath = Path.Combine(Application.persistentDataPath, "save.json");

            string json = File.ReadAllText(filePath);
            GameStart.GameData data = JsonUtility.FromJson<GameStart.GameData>(json);
        

         
          
           
            // Difficulty cycles 0 to 2 to 1 and back to 0; the returns stop one press from
            // advancing twice. A value outside 0–2 writes nothing and falls through to the pause
            // toggle below.
            if (data.Difficulty == 0)
           {
              data.Difficulty = 2;
            json = JsonUtility.ToJson(data);
               File.WriteAllText(filePath, json);
                 GameStart.xieHash();
               return;
           }
           if (data.Difficulty == 2)
           {
              data.Difficulty = 1;
            json = JsonUtility.ToJson(data);
               File.WriteAllText(filePath, json);
                 GameStart.xieHash();
               return;
           }
           if (data.Difficulty == 1)
           {
             data.Difficulty = 0;
            json = JsonUtility.ToJson(data);
               File.WriteAllText(filePath, json);
                 GameStart.xieHash();
               return;
           }
            }   

            if (anniuId == 7)  //必杀
            {
                // With no object tagged Zombie the button does nothing.
                GameObject obj = GameObject.FindGameObjectWithTag("Zombie");
                if (obj == null) return;
                // Only the single Zombie-tagged object that is found gets hit: three TakeDamage
                // calls of 9000 each, then ZombieHp is forced to 0.
                obj.GetComponent<Zombie>().TakeDamage(9000, 1, true);
                obj.GetComponent<Zombie>().TakeDamage(9000, 1, true);
                obj.GetComponent<Zombie>().TakeDamage(9000, 1, true);

                obj.GetComponent<Zombie>().ZombieHp = 0;

                return;
            }

            // Ids 5 and 6 act while dragging, so on release they only restore sprites; id 7 has
            // already returned above.
            if(anniuId == 5 ||anniuId == 6 || anniuId == 7)  //卡牌cd //放置阳光
            {
                return;
            }
            
            if (anniuId == 8)  //冻结
            {
                // Id 8 flips First.zuobi and shows the new state on its label.
                if(First.zuobi == true)
                {
                                    First.zuobi = false;
                text.text = "Debug ： 关";
                }
                else if(First.zuobi == false)
                {
                   text.text = "Debug ： 开"; 
                    First.zuobi = true;
                }

                return;
                
            }

            // Id 4 plays its sound, then steps speed: 1 becomes 2 with jiasubeishu 2, while 2 and
            // 3 both go back to 1. Exact float comparisons hold because this class only ever
            // assigns the literals 0, 1 and 2 to timeScale; at 0 (paused) no case matches and the
            // press falls through to the pause toggle below.
            if (anniuId == 4)
            {
              GetComponent<AudioSource>().Play();

                if(Time.timeScale == 1)
                {
                    First.jiasubeishu = 2F;
                  text.text = "当前速度2X";
                  Time.timeScale = 2;
                  return;
                } 
                else if(Time.timeScale == 2)
                {
                  First.jiasubeishu = 3F;
                  text.text = "点击加速";//3随便填的一个数字，（if的用法）
                  Time.timeScale = 1;
                  return;
                }
                else if(Time.timeScale == 3) 
                {
                  First.jiasubeishu = 1F;
                  text.text = "点击加速";
                  Time.timeScale = 1;
                  return;

                }
            }

            // Reached by id 0, and by 17, 31 or 4 when their own cases did not return. In state 2
            // it pauses: the menu shows, gameState becomes 1 and Pause freezes time shortly after.
            // In state 1 it resumes at normal speed.
            if (First.gameState == 2)  //停止游戏
            {
             GetComponent<AudioSource>().Play();
            
            caidanc.SetActive(true);
            
                 First.gameState = 1;

               text2.text = "点击加速";
               
               StartCoroutine(Pause());
            } 
            else if (First.gameState == 1)  //开始游戏
            {
           First.gameState = 2;
               
               Time.timeScale = 1;
               text2.text = "点击加速";
               
               caidanc.SetActive(false);
            }
               
            
        }

        

        
    }



/// <summary>
/// Waits 0.07 s of scaled time, then freezes time only if the game is still paused, so resuming
/// inside that window cancels the freeze.
/// </summary>
private IEnumerator Pause()  //延迟0.07秒时间停止
{
    yield return new WaitForSeconds(0.07f);
    if (First.gameState == 1)
    {
       
         Time.timeScale = 0;
    }
    
}

    // Start is called before the first frame update
    void Start()
    {
        // Id 200 relabels itself for guanqiaxuhao 700 and arms its ten-press countdown.
        if(anniuId == 200)//无尽
        {
            if(First.guanqiaxuhao == 700)
            {
                text.text = "层数重置按钮";
            }


            anxiacishu = 10;
            // Id 200 stays active only for guanqiaxuhao 200, 201 or 700, the values its release
            // action handles.
            if(First.guanqiaxuhao !=200 && First.guanqiaxuhao != 201 && First.guanqiaxuhao != 700)
            {
              gameObject.SetActive(false);   
            }
        }   

       

        // Ids 26 to 28 read save.json at start so their labels match the stored flags before any
        // press.
        if(anniuId == 26)
        {
            string filePath = Path.Combine(Application.persistentDataPath, "save.json");
            string json = File.ReadAllText(filePath);
            GameStart.GameData data = JsonUtility.FromJson<GameStart.GameData>(json);

             if (data.kcZheDang == true)
                {
                    text.text = "卡槽不遮挡：开";
                }

                if (data.kcZheDang == false)
                {
                    text.text = "卡槽不遮挡：关";
                }
        }

        if(anniuId == 27)
        {
            string filePath = Path.Combine(Application.persistentDataPath, "save.json");
            string json = File.ReadAllText(filePath);
            GameStart.GameData data = JsonUtility.FromJson<GameStart.GameData>(json);

             if (data.hpShow == true)
                {
                   text.text = "血量显示：开";
                }

                if (data.hpShow == false)
                {
                   text.text = "血量显示：关";
                }
        }


        if(anniuId == 28)
        {
            string filePath = Path.Combine(Application.persistentDataPath, "save.json");
            string json = File.ReadAllText(filePath);
            GameStart.GameData data = JsonUtility.FromJson<GameStart.GameData>(json);

             if (data.treeVanishOff == false)
                {
                    text.text = "不安之树特效：开";
                }

                if (data.treeVanishOff == true)
                {
                    text.text = "不安之树特效：关";
                }
        }

        // Each instance resets First.jiasubeishu to 1 when it starts, whatever its id.
        First.jiasubeishu = 1F;

    }

    // Update is called once per frame
    void Update()
    {
        // Id 0 also handles Escape or Space with the same pause and resume toggle as a click,
        // though pausing from the keyboard leaves text2 unchanged.
        if(anniuId == 0)
        {
            if(Input.GetKeyDown(KeyCode.Escape)||Input.GetKeyDown(KeyCode.Space)) 
            {

                if (First.gameState == 2)  //停止游戏
            {
             GetComponent<AudioSource>().Play();
            
            caidanc.SetActive(true);
            
                 First.gameState = 1;

               StartCoroutine(Pause());
            } 
            else if (First.gameState == 1)  //开始游戏
            {
           First.gameState = 2;
               
               Time.timeScale = 1;
               text2.text = "点击加速";
               
               caidanc.SetActive(false);
            }
                
            
        }


        }

        
    }
}
