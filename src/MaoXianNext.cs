/*
 * Clicking swaps which of the two objects, a or b, is active.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MaoXianNext : MonoBehaviour
{
    public GameObject a;
    public GameObject b;
    private void OnMouseDown()
    {
        if (!a.activeSelf)
        {
            a.SetActive(true);
            b.SetActive(false);
            // Returning here keeps the next check from seeing a active and undoing the swap.
            return;
        }
        if (a.activeSelf)
        {
            a.SetActive(false);
            b.SetActive(true);
            return;
        }
    }
}
