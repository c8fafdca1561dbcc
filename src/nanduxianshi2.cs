/*
 * Re-reads the save file every frame and shows in the text whether pingban is on or off.
 */
using TMPro;
using UnityEngine;

public class nanduxianshi2 : MonoBehaviour
{
    public TMP_Text text;
    void Update()
    {
        string path2 = System.IO.Path.Combine(Application.persistentDataPath, "save.json");
        string json2 = System.IO.File.ReadAllText(path2);
        GameStart.GameData data2 = JsonUtility.FromJson<GameStart.GameData>(json2);
        if (data2.pingban == false)
        {
            text.text = "关闭";
        }
        if (data2.pingban == true)
        {
            text.text = "开启";
        }
    }
}
