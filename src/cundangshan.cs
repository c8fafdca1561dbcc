/*
 * A clear-save button that needs ten clicks. Each click lowers down; at zero it deletes save.json,
 * save.json.md5 and wujin.json from persistentDataPath and quits the application.
 */
using UnityEngine;
using TMPro;
using System.IO;

public class cundangshan : MonoBehaviour
{
    public TMP_Text text;
    public float time;
    public int down = 10;
    void OnMouseDown(){
        down--;
        if(down==0){
            string path = Path.Combine(Application.persistentDataPath, "save.json");
            string hashFile = Path.Combine(Application.persistentDataPath, "save.json.md5");
            string wj = Path.Combine(Application.persistentDataPath, "wujin.json");
            if (File.Exists(path)) {File.Delete(path);}
            if(File.Exists(hashFile)){File.Delete(hashFile);}
            if(File.Exists(wj)){File.Delete(wj);}
            Application.Quit();
        }
    }
    void Update()
    {
        text.text = "再点击"+down.ToString()+"次清空存档\n并退出游戏！！！！";
        // After the first click, one click is given back every 10 s until down returns to 10; from
        // 7, that takes about 30 s if no further clicks are made.
        if(down==10){return;}
        time+=Time.deltaTime;
        if(time>=10){
            time=0;
            down++;
        }
    }
}
