/*
 * Shows the saved resolution as width*height, followed by windowed or fullscreen. It re-reads and
 * parses save.json from disk every frame, so changes saved elsewhere show up at once.
 */
using UnityEngine;
using TMPro;
using System.IO;
using static GameStart;

public class fenbianlv : MonoBehaviour
{
    public TMP_Text text;
    void Update()
    {
        string savePath = Path.Combine(Application.persistentDataPath, "save.json");
        // 读取现有存档数据
        string jsonData = File.ReadAllText(savePath);
        GameData data1 = JsonUtility.FromJson<GameData>(jsonData);
        if(data1.quanping==false){text.text = data1.heng.ToString()+"*"+data1.shu.ToString()+"，窗口";}
        if(data1.quanping==true){text.text = data1.heng.ToString()+"*"+data1.shu.ToString()+"，全屏";}
    }
}
