/*
 * Reads the saved game JSON from the persistent data folder at start and shows its wujinceng2Last
 * value in the text field.
 */
using TMPro;
using UnityEngine;
using System.IO;
using UnityEngine.SceneManagement;

public class huoqutongguanceng : MonoBehaviour
{
    public TMP_Text text;
    void Start()
    {
        string path = Path.Combine(Application.persistentDataPath, "save.json");
        string json = File.ReadAllText(path);
        GameStart.GameData data = JsonUtility.FromJson<GameStart.GameData>(json);
        text.text = data.wujinceng2Last.ToString();
    }
}
