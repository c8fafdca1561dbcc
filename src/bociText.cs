/*
 * Shows the current wave fs.wellen over the length of First.zombieChuguai, rebuilt every frame.
 */
using UnityEngine;
using TMPro;

public class bociText : MonoBehaviour
{
    public First fs;
    public TMP_Text text;    
    void Update()
    {
        text.text = fs.wellen+"/"+First.zombieChuguai.Length.ToString();
    }
}
