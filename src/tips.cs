/*
 * Shows a random entry of texts at start and swaps to another random one every 10 seconds; the
 * same entry may repeat.
 */
using TMPro;
using UnityEngine;

public class tips : MonoBehaviour
{
    public float liveTime;
    public TMP_Text text;
    public string[] texts;

    private void Start()
    {
        text.text = texts[Random.Range(0, texts.Length)];
    }

    private void Update()
    {
        liveTime += Time.deltaTime;
        if (liveTime > 10)
        {
            liveTime = 0;
            text.text = texts[Random.Range(0, texts.Length)];
        }
    }
}
