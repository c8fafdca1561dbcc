/*
 * Shows the saved difficulty as text at start, if a text is assigned. While the active scene is
 * Xuanguan, it re-reads the save file every frame to pick one of three sprites.
 */
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using static GameStart;

public class nanduxianshi1 : MonoBehaviour
{
    public TMP_Text text;
    public SpriteRenderer spriteRenderer;
    public Sprite sprite1;
    public Sprite sprite2;
    public Sprite sprite3;
    void Start()
    {
        string path2 = System.IO.Path.Combine(Application.persistentDataPath, "save.json");
        string json2 = System.IO.File.ReadAllText(path2);
        GameStart.GameData data2 = JsonUtility.FromJson<GameStart.GameData>(json2);
        if (text != null)
        {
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
    void Update()
    {
        // Re-reading each frame lets a difficulty written to the save elsewhere appear on the next
        // frame; an unknown value keeps the current sprite.
        if (SceneManager.GetActiveScene().name == "Xuanguan")
        {
            string path2 = System.IO.Path.Combine(Application.persistentDataPath, "save.json");
            string json2 = System.IO.File.ReadAllText(path2);
            GameStart.GameData data2 = JsonUtility.FromJson<GameStart.GameData>(json2);
            if (data2.Difficulty == 0)
            {
                spriteRenderer.sprite = sprite1;
            }
            if (data2.Difficulty == 1)
            {
                spriteRenderer.sprite = sprite2;
            }
            if (data2.Difficulty == 2)
            {
                spriteRenderer.sprite = sprite3;
            }
        }
    }
    }
