/*
 * Reads save.json once at start. When its kcZheDang flag is on and gameState is 2, the sorting
 * group is raised to order 9000 while the mouse ray hits this object's own collider, and dropped
 * to 0 otherwise or while a card is being planted. When isWin is false, ziwuti is shown during
 * planting with linshiC set, and clicking the object cancels planting.
 */
using UnityEngine;
using UnityEngine.Rendering;
using System.Collections;
using System.IO;
using static GameStart;
[RequireComponent(typeof(SortingGroup), typeof(Collider))]
public class ConditionalSortingGroup : MonoBehaviour
{
    private SortingGroup sortingGroup;
    private Collider objectCollider;
    private Camera mainCamera;
    private GameData data2;
    public GameObject ziwuti;
    public bool isWin;
    /// <summary>
    /// As a coroutine, the removal of the first PlatingCard- and Plating-tagged objects and the
    /// reset of the planting flag happen 0.04 s after the click instead of in the same frame.
    /// </summary>
    IEnumerator quxiao(){
        yield return new WaitForSeconds(0.04f);
        Destroy(GameObject.FindWithTag("PlatingCard"));
        Destroy(GameObject.FindWithTag("Plating"));
        CardClick.isPlanting = false; // 终止种植
    }
    void OnMouseDown(){
        if(isWin==false && CardClick.isPlanting && CardClick.linshiC){
            StartCoroutine(quxiao());
        }
    }
    void Start()
    {
        // isWin here only means running as a Windows player or in the Windows editor; it turns off
        // the ziwuti toggling and the click cancel.
        if(Application.platform == RuntimePlatform.WindowsPlayer||Application.platform == RuntimePlatform.WindowsEditor)
        {
            isWin = true;
        }
        string savePath = Path.Combine(Application.persistentDataPath, "save.json");
        // save.json must already exist, since File.ReadAllText throws when the file is missing.
        string jsonData = File.ReadAllText(savePath);
        data2 = JsonUtility.FromJson<GameData>(jsonData);
        sortingGroup = GetComponent<SortingGroup>();
        objectCollider = GetComponent<Collider>();
        mainCamera = Camera.main;
        
        UpdateSortingGroupState();
    }
    /// <summary>
    /// Compared with First.gameState each frame, so UpdateSortingGroupState reruns only when the
    /// state changes.
    /// </summary>
    int lastGameState = -1;
    void Update()
    {
        if(isWin == false){
            if(CardClick.isPlanting && CardClick.linshiC == true){ziwuti.SetActive(true);}
            else{ziwuti.SetActive(false);}
        }
        // With kcZheDang off, the sorting group keeps whatever Start gave it.
        if(data2.kcZheDang == false){return;}
        if(First.gameState != lastGameState)
        {
            UpdateSortingGroupState();
            lastGameState = First.gameState;
        }
        if(sortingGroup.enabled)
        {
            HandleMouseInteraction();
        }
    }
    void UpdateSortingGroupState()
    {
        sortingGroup.enabled = (First.gameState == 2);
        
        if(!sortingGroup.enabled) {
            sortingGroup.sortingOrder = 9000;
        }
    }
    void HandleMouseInteraction()
    {
        // Check if mouse is over this object
        if(IsMouseOverCollider())
        {
            sortingGroup.sortingOrder = 9000;
        }

        // Runs after the hover check, so planting wins: hovering while planting still ends the
        // frame at order 0.
        if(!IsMouseOverCollider() || CardClick.isPlanting)
        {
            sortingGroup.sortingOrder = 0;
        }
    }
    bool IsMouseOverCollider()
    {
        RaycastHit hit;
        Ray ray = mainCamera.ScreenPointToRay(Input.mousePosition);
        if (Physics.Raycast(ray, out hit))
        {
            // Only the nearest hit counts, so any collider in front of this one blocks the hover.
            return hit.collider == objectCollider;
        }
        return false;
    }
}
