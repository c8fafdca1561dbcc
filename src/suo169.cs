/*
 * Sets the main camera's orthographic size, and in "Zhucaidan" the position of this object, from
 * the pingban flag in save.json and the active scene's name. Start applies the setup once; Update,
 * only in "Zhucaidan", re-reads the save every frame and reapplies it, so a flag change there
 * takes effect at once.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.IO;

public class suo169 : MonoBehaviour
{
    GameStart.GameData data2;

    private void Start()
    {
        string json = System.IO.File.ReadAllText(Path.Combine(Application.persistentDataPath, "save.json"));
        data2 = JsonUtility.FromJson<GameStart.GameData>(json);
        if (data2.pingban)
        {
            // With pingban set, the "Xuanguan" scene keeps its camera untouched; other scenes get
            // 5, or 6.8 for the four listed scenes and "Zhucaidan".
            if (SceneManager.GetActiveScene().name != "Xuanguan")
            {
                Camera.main.orthographicSize = 5;
                if (SceneManager.GetActiveScene().name == "SampleScene" || SceneManager.GetActiveScene().name == "植物图鉴" || SceneManager.GetActiveScene().name == "僵尸图鉴" || SceneManager.GetActiveScene().name == "shangdian")
                {
                    Camera.main.orthographicSize = 6.8f;
                }
                if (SceneManager.GetActiveScene().name == "Zhucaidan")
                {
                    Camera.main.orthographicSize = 6.8f;
                    transform.position = new Vector3(0, 2.04f, -10);
                }
            }
        }
        else if (data2.pingban == false)
        {
            Camera.main.orthographicSize = 5;
            if (SceneManager.GetActiveScene().name == "Zhucaidan")
            {
                Camera.main.orthographicSize = 5.4f;
                transform.position = new Vector3(0, 0, -10);
            }
        }
    }
    private void Update()
    {
        if (SceneManager.GetActiveScene().name == "Zhucaidan")
        {
            string json = System.IO.File.ReadAllText(Path.Combine(Application.persistentDataPath, "save.json"));
            data2 = JsonUtility.FromJson<GameStart.GameData>(json);
            if (data2.pingban == true)
            {
                Camera.main.orthographicSize = 6.8f;
                // This y of 1.4 replaces the 2.04 set in Start on the first frame in "Zhucaidan".
                transform.position = new Vector3(0, 1.4f, -10);
                return;
            }
            if (data2.pingban == false)
            {
                Camera.main.orthographicSize = 5.4f;
                transform.position = new Vector3(0, 0, -10);
                return;
            }

        }
    }
}
