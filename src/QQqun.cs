using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using UnityEngine.Video;
using System.IO;

public class QQqun : MonoBehaviour
{
    GameStart.GameData data;
    // Start is called before the first frame update
    void Start()
    {
        // ReadAllText throws if save.json is missing, and Update will then fail on a null data.
        string filePath = Path.Combine(Application.persistentDataPath, "save.json");
        string json = File.ReadAllText(filePath);
        data = JsonUtility.FromJson<GameStart.GameData>(json);
    }

    // Update is called once per frame
    void Update()
    {
        // The object hides itself once and stays off until adventure progress Maoxian reaches 20.
        if (data.Maoxian < 20)
        {
            this.gameObject.SetActive(false);
        }
    }
}
