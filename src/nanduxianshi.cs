/*
 * Shows the saved difficulty as text once at start; values other than 0, 1 and 2 leave the text
 * unchanged.
 */
using TMPro;
using UnityEngine;

public class nanduxianshi : MonoBehaviour
{
    public TMP_Text text;
    void Start()
    {
        string path2 = System.IO.Path.Combine(Application.persistentDataPath, "save.json");
        string json2 = System.IO.File.ReadAllText(path2);
        GameStart.GameData data2 = JsonUtility.FromJson<GameStart.GameData>(json2);
        if (data2.Difficulty == 0)
        {
            text.text = "正常";
        }
        if (data2.Difficulty == 1)
        {
            text.text = "简单";
        }
        if (data2.Difficulty == 2)
        {
            text.text = "困难";
        }
    }
}
