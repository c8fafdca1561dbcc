/*
 * Turns a click on a level button into a prepared level, then loads SampleScene. OnMouseDown
 * resets a set of static flags on First. It then runs the one block whose value matches
 * guanqiaxuhao, which writes First.BG, the chuguaiZombies and zombieChuguai arrays and any extra
 * flags. Most layouts are literal arrays. The endless entries instead read wujin.json, wujin2.json
 * or save.json, and either copy saved arrays or roll a random layout whose zombieChuguai values
 * grow with the saved depth. Start uses save.json to hide levels beyond the saved progress and to
 * write the button label, and the mouse enter and exit handlers tween the scale around a fixed
 * base.
 */
using System.IO;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Unity calls the OnMouse handlers below only when the object has a Collider. The choice made on
/// click leaves this object through First's static fields.
/// </summary>
public class guanqiaClick : MonoBehaviour
{
    public int guanqialeixing;
    /// <summary>
    /// Selects the layout in OnMouseDown and the lock check and label in Start. The ranges used are
    /// 0-49 for main levels, 100-105 for challenges, and 200, 201 and 300 as single entries.
    /// 500-599 are checked against MaoxianIFA and 600-699 against MaoxianSnow. 49, 529 and 700 are
    /// random endless entries and 5000 is the custom layout.
    /// </summary>
    public int guanqiaxuhao;
    /// <summary>
    /// Multiplier applied to originalScale while the pointer is over the button. With the fixed
    /// base of 159.5376 the hover target is about 185.06 on every axis.
    /// </summary>
    public float hoverScale = 1.16f;
    /// <summary>
    /// Length in seconds of both the grow and the shrink tween.
    /// </summary>
    public float duration = 0.3f;
    /// <summary>
    /// Easing shared by both tweens. OutBack overshoots the target slightly before it settles.
    /// </summary>
    public Ease easeType = Ease.OutBack;
    
    /// <summary>
    /// Base for both tweens. Start assigns a fixed value rather than reading the transform, so the
    /// object's editor scale is not what the exit tween returns to.
    /// </summary>
    private Vector3 originalScale;

    /// <summary>
    /// Writes one layout into First. BG is stored directly, and each array is copied into a newly
    /// allocated array of the same length, so First shares no storage with the caller's array,
    /// including arrays taken from a JSON file. A null array throws on its Length after BG has
    /// already been written.
    /// </summary>
    void guanqiaSet(int[] chuGuai, int[] chuShu, int BG)
    {
        First.BG = BG;
        First.chuguaiZombies = new int[chuGuai.Length];
        System.Array.Copy(chuGuai, First.chuguaiZombies, chuGuai.Length);
        First.zombieChuguai = new int[chuShu.Length];
        System.Array.Copy(chuShu, First.zombieChuguai, chuShu.Length);
    }
    /// <summary>
    /// Unity calls this when the button's collider is clicked. Each value of guanqiaxuhao appears
    /// in one condition only, so at most one block below runs. A value with no block leaves BG and
    /// both arrays as an earlier click left them, and the scene is still loaded.
    /// </summary>
    void OnMouseDown()
    {
        // Per-click defaults; each block overrides only the fields its level needs. mofaState is
        // not reset here and is set only by the blocks for 20-23, 25-29, 520-523 and 525-528.
        First.gameState = 0;
        First.nowGezi = 0;
        First.guanqiaxuhao = guanqiaxuhao;
        First.teshuState = 0;
        First.jianbukecui = false;
        First.ifa = false;
        First.suijimubei = false;
        // Copied across unchanged for every level, before any block runs.
        First.yemian = FirstXuanguan.yemian;
        // Endless entry backed by wujin.json. Depth 0 gets a fixed starting layout, a positive
        // depth reuses the arrays saved in the file, and BG is 0 in both cases.
        if (guanqiaxuhao == 200)
        {
            // File.ReadAllText throws if wujin.json is absent. That ends the handler before
            // LoadScene, after the per-click resets above have already been applied.
            GameStart.WujinData wujinData = JsonUtility.FromJson<GameStart.WujinData>(File.ReadAllText(Path.Combine(Application.persistentDataPath, "wujin.json")));
            if (wujinData.wujincengshu == 0)
            {
                int[] source = { 0, 1, 2 };
                int[] source2 = { 1, 1, 1, 2, 3, 4, 4, 8, 8, 12, 14, 14, 14, 16, 18, 18, 20, 20, 24, 28 };
                guanqiaSet(source, source2, 0);
            }
            // A negative wujincengshu matches neither branch and leaves BG and the arrays from
            // before.
            if (wujinData.wujincengshu > 0)
            {
                // guanqiaSet copies these saved arrays, so First does not keep a reference to
                // wujinData's arrays.
                int[] source = wujinData.chuGuai;
                int[] source2 = wujinData.chuShu;
                guanqiaSet(source, source2, 0);
            }
        }
        // Same flow as 200, but it reads wujin2.json and passes BG 2 in both branches.
        if (guanqiaxuhao == 201)
        {
            GameStart.WujinData wujinData = JsonUtility.FromJson<GameStart.WujinData>(File.ReadAllText(Path.Combine(Application.persistentDataPath, "wujin2.json")));
            if (wujinData.wujincengshu == 0)
            {
                int[] source = { 0, 1, 2 };
                int[] source2 = { 1, 1, 1, 2, 3, 4, 4, 8, 8, 12, 14, 14, 14, 16, 18, 18, 20, 20, 24, 28 };
                guanqiaSet(source, source2, 2);
            }
            if (wujinData.wujincengshu > 0)
            {
                int[] source = wujinData.chuGuai;
                int[] source2 = wujinData.chuShu;
                guanqiaSet(source, source2, 2);
            }
        }
        if (guanqiaxuhao == 300)
        {
            // The ten entries include repeats of 25 and 12. They are copied as written, and
            // zombieChuguai gets 27 steps.
            int[] source = { 16, 18, 19, 25, 8,10,12,5,25,12 };
            int[] source2 = { 1, 3, 6, 6, 9, 12, 12, 24, 24, 36, 36, 48, 60, 72, 90, 90, 105, 120, 150,150,150, 150, 180, 240, 300,300,300 };
            guanqiaSet(source, source2, 0);

        }
        // Level 0 and 500 share this block, and the > 499 tests inside tell them apart. For 500,
        // ifa becomes true and the second guanqiaSet replaces zombieChuguai with a list of smaller
        // values, while chuguaiZombies and BG 0 stay.
        if (guanqiaxuhao == 0 || guanqiaxuhao == 500)
        {
            if (guanqiaxuhao > 499)
            {
                First.ifa = true;
            }
            // new int[1] is {0}: a single chuguaiZombies entry of 0.
            int[] source = new int[1];
            int[] source2 = { 1, 1, 1, 2, 3, 4, 4, 8, 8, 12 };
            guanqiaSet(source, source2, 0);
            // The second call must follow the first, because it overwrites zombieChuguai. It
            // rewrites BG with the same 0.
            if (guanqiaxuhao > 499)
            {
                int[] source3 = { 1, 1, 1, 1, 1, 1, 2, 2, 4, 4 };
                guanqiaSet(source, source3, 0);
            }
        }
        // Writes First directly instead of calling guanqiaSet, with the same effect, and also
        // turns on jianbukecui. Its zombieChuguai steps run from 10 to 200.
        if (guanqiaxuhao == 39)
        {
            First.BG = 4;
            First.jianbukecui = true;
            int[] source = { 16, 8, 10, 12, 18, 19, 24, 25 };
            First.chuguaiZombies = new int[source.Length];
            System.Array.Copy(source, First.chuguaiZombies, source.Length);
            int[] source2 = { 10,10,10,10,20,20,20,20,20,20,30,30,30,30,30,50,50,50,80,200 };
            First.zombieChuguai = new int[source2.Length];
            System.Array.Copy(source2, First.zombieChuguai, source2.Length);
        }
        // Levels 40 to 44 pass BG 6 and levels 45 to 48 pass BG 7. Each sends literal arrays to
        // guanqiaSet and changes no other flag.
        if (guanqiaxuhao == 40)
        {
            int[] source = { 0,30, 1,2, 11, 21,3 };
            int[] source2 = { 1, 1, 1, 2, 4, 7,10,12,16,16,20,20,24,24,24,30,30,30,30,40 };
            guanqiaSet(source, source2, 6);
        }
        if (guanqiaxuhao == 41)
        {
            // Level 41 uses only two chuguaiZombies entries with the same 20-step list as level
            // 40.
            int[] source = { 0,31 };
            int[] source2 = { 1, 1, 1, 2, 4, 7, 10, 12, 16, 16, 20, 20, 24, 24, 24, 30, 30, 30, 30, 40 };
            guanqiaSet(source, source2, 6);
        }
        if (guanqiaxuhao == 42)
        {
            int[] source = { 0,31,30,5,4,16,15 };
            int[] source2 = { 1, 1, 2, 3,3,4,5,7,9,10,12,12,12,14,18,20,25,25,30,35,40,50,60,60,70 };
            guanqiaSet(source, source2, 6);
        }
        if (guanqiaxuhao == 43)
        {
            int[] source = { 0,12,16,17,8,10 };
            int[] source2 = { 1, 1, 2,3,5,7,8,10,12,14,14,18,20,23,25,25,30,30,40,50,60,60,60,70,70 };
            guanqiaSet(source, source2, 6);
        }
        if (guanqiaxuhao == 44)
        {
            int[] source = { 0, 16, 21, 30, 31, 19, 8, 12 };
            int[] source2 = { 1, 1, 2, 3, 5, 7, 7, 9, 10, 12, 14, 16, 20, 20, 23,26,30,30,30,35,40,45,45,45,50,60,70,80,80,90 };
            guanqiaSet(source, source2, 6);
        }
        if (guanqiaxuhao == 45)
        {
            int[] source = { 0, 30, 1, 2, 11, 21, 3,10,19,23,20 };
            int[] source2 = { 1, 1, 1, 2, 4, 7, 10, 12, 16, 16, 20, 20, 24, 24, 24, 30, 30, 30, 30, 40};
            guanqiaSet(source, source2, 7);
        }
        if (guanqiaxuhao == 46)
        {
            int[] source = { 0,33,10,8,24,5 };
            int[] source2 = { 1,1,2,3,5,7,8,10,12,14,14,18,20,23,25,25,30,30,40,50,60,60,60,70,70,70,80,80,80,80,100,100,100,120,120};
            guanqiaSet(source, source2, 7);
        }
        if (guanqiaxuhao == 47)
        {
            int[] source = { 32,20,25,14,15,16,5,19 };
            int[] source2 = { 1,1,2,3,5,7,8,10,12,14,14,18,20,23,25,25,30,30,40,50,60,60,60,70,70,70,80,80,80,80,100,100,100,120,120};
            guanqiaSet(source, source2, 7);
        }
        if (guanqiaxuhao == 48)
        {
            int[] source = { 16,32,33,25,24,21,20,12,14,5,8 };
            // Level 48 has the longest list among 40-48: 50 zombieChuguai entries, from 1 up to
            // 150.
            int[] source2 = { 1,1,1,2,3,3,5,5,8,10,12,12,14,14,16,16,22,22,26,26,26,30,30,30,30,35,35,35,35,45,45,60,60,60,70,70,70,70,70,70,80,80,90,90,100,100,120,120,120,150 };
            guanqiaSet(source, source2, 7);
        }
        // Every block from 600 to 613 passes BG 5 to guanqiaSet. Only 604 sets an extra flag.
        if (guanqiaxuhao == 600)
        {
            int[] source = { 0,1,2 };
            int[] source2 = { 1, 1, 1, 2, 4, 7, 10, 12, 16, 16, 20, 20, 24, 24, 24, 30, 30, 30, 30, 40 };
            guanqiaSet(source, source2, 5);
        }
        if (guanqiaxuhao == 601)
        {
            int[] source = { 0,3,4,7 };
            int[] source2 = { 1, 1, 1, 2, 4, 7, 10, 12, 16, 16, 20, 20, 24, 24, 24, 30, 30, 30, 30, 40 };
            guanqiaSet(source, source2, 5);
        }
        if (guanqiaxuhao == 602)
        {
            First.BG = 5;
            int[] source = { 0, 9, 3,18,16 };
            int[] source2 = { 1, 1, 1, 2, 4, 7, 10, 12, 18, 18, 26, 26,34,34,34,38,38,40, 50,50 };
            guanqiaSet(source, source2, 5);
        }
        if (guanqiaxuhao == 603)
        {
            int[] source = { 0, 5, 7, 8,10, 15, 17, 21,23 };
            int[] source2 = { 1, 1, 1, 2, 4, 7, 10, 12, 16, 20, 24,24,30,30,30, 40, 40, 50,50,80 };
            guanqiaSet(source, source2, 5);
        }
        if (guanqiaxuhao == 604)
        {
            // teshuState 11 is also used by challenge 105. Both use the single chuguaiZombies
            // entry 26 with a 50-entry list of small steps.
            First.teshuState = 11;
            int[] source = {26 };
            int[] source2 = { 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1,1,1,2, 2, 2, 2, 2,2, 2, 2,3, 3, 3, 3, 3,3,3,3,3,4,4,4,4,4,7,7,7,7,9,9,9,9,13,13, 13,13,13,16,20};
            guanqiaSet(source, source2, 5);
        }
        if (guanqiaxuhao == 605)
        {
            int[] source = { 0,28,11,7,5,9 };
            int[] source2 = { 1, 1, 1, 2, 4, 7, 10, 12, 16, 20, 24, 24, 30, 30, 30, 40, 40, 50, 50, 80 };
            guanqiaSet(source, source2, 5);
        }
        if (guanqiaxuhao == 606)
        {
            int[] source = { 0,5,8,10,20,29 };
            int[] source2 = { 1, 1, 1, 2, 4, 7, 10, 12, 16, 20, 24, 24, 30, 30, 30, 40, 40, 50, 50, 80 };
            guanqiaSet(source, source2, 5);
        }
        if (guanqiaxuhao == 607)
        {
            int[] source = { 16,27,19,6,10,13 };
            int[] source2 = { 1, 1, 1, 2, 4, 7, 10, 12, 16, 20, 24, 24, 30, 30, 30, 40, 40, 50, 50, 80 };
            guanqiaSet(source, source2, 5);
        }
        if (guanqiaxuhao == 608)
        {
            int[] source = { 0,28,24,20,18,8 };
            // From 608 on, the zombieChuguai lists have 30 entries and are not sorted; here 48 is
            // followed by 40. The values are copied in the order written.
            int[] source2 = { 1,1,1,4,8,8,12,14,16,16,16,16,20,20,30,30,42,42,48,48,40, 40,50,30,60,60,90,120,120,150};
            guanqiaSet(source, source2, 5);
        }
        if (guanqiaxuhao == 609)
        {
            int[] source = { 0,21,25,20,29,15,5 };
            int[] source2 = { 2,2,2,6,8,8,12,14,16,16,16,16,20,20,30, 50, 72,72,98,98,90,90,90,100,130,150,150,150,120,150 };
            guanqiaSet(source, source2, 5);
        }
        if (guanqiaxuhao == 610)
        {
            // 27 and 19 appear more than once in this chuguaiZombies list, and the repeats are
            // copied as written.
            int[] source = { 16,27,17,19,27,27,12,19,8,13 };
            int[] source2 = { 2,2,2,6,8,8,12,14,16,16,16,16,20, 20,30, 50,72,72,98,98,90,90,90,100,130,150,150,150,120,150 };
            guanqiaSet(source, source2, 5);
        }
        if (guanqiaxuhao == 611)
        {
            int[] source = { 0,28,29,12,13,24,8,20,22,8 };
            int[] source2 = { 2,2,6,6,8,8,12,14,16,16,20, 20,30,30, 30, 60, 72,72,98,98,90,90,90,100,130,150,150,150,120,150};
            guanqiaSet(source, source2, 5);
        }
        if (guanqiaxuhao == 612)
        {
            int[] source = { 16,8,28,12,12,27,27,28,8,21 };
            int[] source2 = { 2,2,6,6,8,8,12,14,16,16,20,20,30, 30, 30, 60, 72,72,98,98, 90,90,90,100,130,150,150,150,120,150 };
            guanqiaSet(source, source2, 5);
        }
        if (guanqiaxuhao == 613)
        {
            int[] source = { 27,28,29,21,25,22,8,12,14,26 };
            int[] source2 = { 4,4,9,9,15,15,15, 20, 30,30,30,40,50, 50,60, 90,92,92,98,98, 130,130,130,230,190,190,190,190,210,230 };
            guanqiaSet(source, source2, 5);
        }

        // Levels 1 to 9 pair with 501 to 509. The plain index sets BG 0 and the base lists. For
        // the 5xx index the > 499 tests set ifa and then replace zombieChuguai with a second list,
        // so the order of writes decides which list remains.
        if (guanqiaxuhao == 1 || guanqiaxuhao == 501)
        {
            if (guanqiaxuhao > 499)
            {
                First.ifa = true;
            }
            First.BG = 0;
            int[] source = { 0, 1 };
            First.chuguaiZombies = new int[source.Length];
            System.Array.Copy(source, First.chuguaiZombies, source.Length);
            int[] source2 = { 1, 1, 1, 2, 3, 4, 6, 8, 12, 12 };
            First.zombieChuguai = new int[source2.Length];
            System.Array.Copy(source2, First.zombieChuguai, source2.Length);
            // Runs after the base list has been written, so for 501 the six-entry-of-ones list is
            // what First keeps.
            if (guanqiaxuhao > 499)
            {
                int[] source3 = { 1, 1, 1, 1, 1, 1, 2, 2, 4, 6 };
                First.zombieChuguai = new int[source3.Length];
                System.Array.Copy(source3, First.zombieChuguai, source3.Length);
            }
        }
        if (guanqiaxuhao == 2 || guanqiaxuhao == 502)
        {
            if (guanqiaxuhao > 499)
            {
                First.ifa = true;
            }
            First.BG = 0;
            int[] source = { 0, 1, 3 };
            First.chuguaiZombies = new int[source.Length];
            System.Array.Copy(source, First.chuguaiZombies, source.Length);
            int[] source2 = { 1, 1, 1, 2, 3, 4, 4, 6, 8, 12 };
            First.zombieChuguai = new int[source2.Length];
            System.Array.Copy(source2, First.zombieChuguai, source2.Length);
            if (guanqiaxuhao > 499)
            {
                int[] source3 = { 1, 1, 1, 1, 1, 1, 2, 2, 4, 8 };
                First.zombieChuguai = new int[source3.Length];
                System.Array.Copy(source3, First.zombieChuguai, source3.Length);
            }
        }
        if (guanqiaxuhao == 3 || guanqiaxuhao == 503)
        {
            if (guanqiaxuhao > 499)
            {
                First.ifa = true;
            }
            First.BG = 0;
            int[] source = { 0, 1, 4 };
            First.chuguaiZombies = new int[source.Length];
            System.Array.Copy(source, First.chuguaiZombies, source.Length);
            int[] source2 = { 1, 1, 1, 2, 3, 4, 6, 8, 12, 12 };
            First.zombieChuguai = new int[source2.Length];
            System.Array.Copy(source2, First.zombieChuguai, source2.Length);
            if (guanqiaxuhao > 499)
            {
                int[] source3 = { 1, 1, 1, 1, 1, 1, 2, 2, 4, 8 };
                First.zombieChuguai = new int[source3.Length];
                System.Array.Copy(source3, First.zombieChuguai, source3.Length);
            }
        }
        if (guanqiaxuhao == 4 || guanqiaxuhao == 504)
        {
            if (guanqiaxuhao > 499)
            {
                First.ifa = true;
            }
            // Set for both 4 and 504. Challenge 104 uses the same teshuState 3 and the same
            // 30-entry zombieChuguai list as level 4.
            First.teshuState = 3;
            First.BG = 0;
            int[] source = { 0, 1, 2, 3, 4 };
            First.chuguaiZombies = new int[source.Length];
            System.Array.Copy(source, First.chuguaiZombies, source.Length);
            // For 504, chuguaiZombies is replaced with six entries instead of five, before
            // zombieChuguai is written.
            if (guanqiaxuhao > 499)
            {
                int[] source4 = { 16, 3, 5, 17, 9, 10 };
                First.chuguaiZombies = new int[source4.Length];
                System.Array.Copy(source4, First.chuguaiZombies, source4.Length);
            }
            int[] source2 = { 10, 10, 10, 30, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 20, 20, 20, 20, 20, 20, 20, 20, 30, 30, 30, 30, 30, 40, 40, 50 };
            First.zombieChuguai = new int[source2.Length];
            System.Array.Copy(source2, First.zombieChuguai, source2.Length);
            // 504's list differs from 4's in its fourth entry, 20 instead of 30, and in a few
            // later steps. It ends at 50 as well.
            if (guanqiaxuhao > 499)
            {
                int[] source3 = { 10, 10, 10, 20, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 20, 20, 20, 20, 20, 20, 20, 20, 20, 20, 30, 30, 30, 30, 30, 50 };
                First.zombieChuguai = new int[source3.Length];
                System.Array.Copy(source3, First.zombieChuguai, source3.Length);
            }
        }
        if (guanqiaxuhao == 5 || guanqiaxuhao == 505)
        {
            if (guanqiaxuhao > 499)
            {
                First.ifa = true;
            }
            First.BG = 0;
            int[] source = { 0, 2 };
            First.chuguaiZombies = new int[source.Length];
            System.Array.Copy(source, First.chuguaiZombies, source.Length);
            int[] source2 = { 1, 1, 1, 4, 4, 4, 6, 8, 12, 14 };
            First.zombieChuguai = new int[source2.Length];
            System.Array.Copy(source2, First.zombieChuguai, source2.Length);
            if (guanqiaxuhao > 499)
            {
                int[] source3 = { 1, 1, 1, 1, 1, 2, 2, 4, 8, 8 };
                First.zombieChuguai = new int[source3.Length];
                System.Array.Copy(source3, First.zombieChuguai, source3.Length);
            }
        }
        if (guanqiaxuhao == 6 || guanqiaxuhao == 506)
        {
            if (guanqiaxuhao > 499)
            {
                First.ifa = true;
            }
            First.BG = 0;
            int[] source = { 0, 1, 2, 6 };
            First.chuguaiZombies = new int[source.Length];
            System.Array.Copy(source, First.chuguaiZombies, source.Length);
            int[] source2 = { 1, 1, 1, 2, 3, 4, 6, 8, 12, 12, 12, 12, 12, 16, 16, 16, 18, 18, 18, 26 };
            First.zombieChuguai = new int[source2.Length];
            System.Array.Copy(source2, First.zombieChuguai, source2.Length);
            if (guanqiaxuhao > 499)
            {
                int[] source3 = { 1, 1, 1, 1, 1, 2, 2, 4, 4, 4, 8, 8, 10, 10, 8, 10, 10, 12, 16, 20 };
                First.zombieChuguai = new int[source3.Length];
                System.Array.Copy(source3, First.zombieChuguai, source3.Length);
            }
        }
        if (guanqiaxuhao == 7 || guanqiaxuhao == 507)
        {
            if (guanqiaxuhao > 499)
            {
                First.ifa = true;
            }
            First.BG = 0;
            int[] source = { 0, 1, 2, 5 };
            First.chuguaiZombies = new int[source.Length];
            System.Array.Copy(source, First.chuguaiZombies, source.Length);
            int[] source2 = { 1, 1, 1, 2, 3, 4, 6, 8, 12, 12, 12, 12, 12, 16, 16, 16, 18, 18, 18, 26 };
            First.zombieChuguai = new int[source2.Length];
            System.Array.Copy(source2, First.zombieChuguai, source2.Length);
            if (guanqiaxuhao > 499)
            {
                int[] source3 = { 1, 1, 1, 1, 1, 2, 2, 4, 4, 4, 8, 8, 10, 10, 8, 10, 10, 12, 16, 20 };
                First.zombieChuguai = new int[source3.Length];
                System.Array.Copy(source3, First.zombieChuguai, source3.Length);
            }
        }
        if (guanqiaxuhao == 8 || guanqiaxuhao == 508)
        {
            if (guanqiaxuhao > 499)
            {
                First.ifa = true;
            }
            First.BG = 0;
            int[] source = { 0, 2, 3, 4, 5, 6 };
            First.chuguaiZombies = new int[source.Length];
            System.Array.Copy(source, First.chuguaiZombies, source.Length);
            int[] source2 = { 1, 1, 4, 4, 6, 6, 6, 8, 12, 12, 12, 12, 12,12,12,16,18,18,18,16,16,20,20,24,36 };
            First.zombieChuguai = new int[source2.Length];
            System.Array.Copy(source2, First.zombieChuguai, source2.Length);
            if (guanqiaxuhao > 499)
            {
                int[] source3 = { 1, 1, 1, 1, 1, 2, 2, 4, 4, 4, 8, 8, 10, 10, 8, 10, 10, 12, 16, 20,24,24,24,26,30 };
                First.zombieChuguai = new int[source3.Length];
                System.Array.Copy(source3, First.zombieChuguai, source3.Length);
            }
        }
        if (guanqiaxuhao == 9 || guanqiaxuhao == 509)
        {
            if (guanqiaxuhao > 499)
            {
                First.ifa = true;
            }
            // teshuState 4 applies to both 9 and 509.
            First.teshuState = 4;
            First.BG = 0;
            int[] source = { 0, 1, 2, 3, 4, 5, 6 };
            First.chuguaiZombies = new int[source.Length];
            System.Array.Copy(source, First.chuguaiZombies, source.Length);
            // For 509, chuguaiZombies shrinks to the single entry 0, and below zombieChuguai rises
            // in tens from 10 to 50.
            if (guanqiaxuhao > 499)
            {
                int[] source3 = { 0 };
                First.chuguaiZombies = new int[source3.Length];
                System.Array.Copy(source3, First.chuguaiZombies, source3.Length);
            }
            int[] source2 = { 4, 4, 4, 8, 8, 8, 12, 12, 12, 16 };
            First.zombieChuguai = new int[source2.Length];
            System.Array.Copy(source2, First.zombieChuguai, source2.Length);
            if (guanqiaxuhao > 499)
            {
                int[] source3 = { 10, 10, 10, 20, 20, 20, 30, 30, 30, 50 };
                First.zombieChuguai = new int[source3.Length];
                System.Array.Copy(source3, First.zombieChuguai, source3.Length);
            }
        }
        // From 10 to 14 the plain and 5xx levels have separate blocks. Each pair uses BG 1 and the
        // same chuguaiZombies, and differs only in some early zombieChuguai entries. For 10 versus
        // 510, the fourth and fifth steps are 4, 4 versus 1, 2.
        if (guanqiaxuhao == 10)
        {
            First.BG = 1;
            int[] source = { 0, 7 };
            First.chuguaiZombies = new int[source.Length];
            System.Array.Copy(source, First.chuguaiZombies, source.Length);
            int[] source2 = { 1, 1, 1, 4, 4, 4, 6, 8, 12, 14 };
            First.zombieChuguai = new int[source2.Length];
            System.Array.Copy(source2, First.zombieChuguai, source2.Length);
        }
        if (guanqiaxuhao == 510)
        {
            // Inside the 510 block this test holds, so ifa is set whenever the block runs. The
            // same shape recurs in 511, 512 and 513.
            if (guanqiaxuhao > 499)
            {
                First.ifa = true;
            }
            First.BG = 1;
            int[] source = { 0, 7 };
            First.chuguaiZombies = new int[source.Length];
            System.Array.Copy(source, First.chuguaiZombies, source.Length);
            int[] source2 = { 1, 1, 1, 1, 2, 4, 6, 8, 12, 14 };
            First.zombieChuguai = new int[source2.Length];
            System.Array.Copy(source2, First.zombieChuguai, source2.Length);
        }
        if (guanqiaxuhao == 11)
        {
            First.BG = 1;
            int[] source = { 0, 1, 7, 8 };
            First.chuguaiZombies = new int[source.Length];
            System.Array.Copy(source, First.chuguaiZombies, source.Length);
            int[] source2 = { 1, 1, 1, 4, 4, 4, 6, 8, 12, 14, 16, 16, 16, 20, 24 };
            First.zombieChuguai = new int[source2.Length];
            System.Array.Copy(source2, First.zombieChuguai, source2.Length);
        }
        if (guanqiaxuhao == 511)
        {
            if (guanqiaxuhao > 499)
            {
                First.ifa = true;
            }
            First.BG = 1;
            int[] source = { 0, 1, 7, 8 };
            First.chuguaiZombies = new int[source.Length];
            System.Array.Copy(source, First.chuguaiZombies, source.Length);
            int[] source2 = { 1, 1, 1, 1, 2, 4, 6, 8, 12, 14, 16, 16, 16, 20, 24 };
            First.zombieChuguai = new int[source2.Length];
            System.Array.Copy(source2, First.zombieChuguai, source2.Length);
        }
        if (guanqiaxuhao == 12)
        {
            First.BG = 1;
            int[] source = { 0, 1, 4, 11 };
            First.chuguaiZombies = new int[source.Length];
            System.Array.Copy(source, First.chuguaiZombies, source.Length);
            int[] source2 = { 1, 1, 1, 4, 4, 4, 6, 8, 12, 14, 16, 16, 16, 20, 24 };
            First.zombieChuguai = new int[source2.Length];
            System.Array.Copy(source2, First.zombieChuguai, source2.Length);
        }
        if (guanqiaxuhao == 512)
        {
            if (guanqiaxuhao > 499)
            {
                First.ifa = true;
            }
            First.BG = 1;
            int[] source = { 0, 1, 4, 11 };
            First.chuguaiZombies = new int[source.Length];
            System.Array.Copy(source, First.chuguaiZombies, source.Length);
            int[] source2 = { 1, 1, 1, 1, 2, 4, 6, 8, 12, 14, 16, 16, 16, 20, 24 };
            First.zombieChuguai = new int[source2.Length];
            System.Array.Copy(source2, First.zombieChuguai, source2.Length);
        }
        if (guanqiaxuhao == 13)
        {
            First.BG = 1;
            int[] source = { 0, 4, 5, 7, 11, 12 };
            First.chuguaiZombies = new int[source.Length];
            System.Array.Copy(source, First.chuguaiZombies, source.Length);
            int[] source2 = { 2, 1, 4, 4, 6, 6, 6, 8, 12, 12, 12, 12, 12, 16, 16, 16, 18, 18, 18, 26 };
            First.zombieChuguai = new int[source2.Length];
            System.Array.Copy(source2, First.zombieChuguai, source2.Length);
        }
        if (guanqiaxuhao == 513)
        {
            if (guanqiaxuhao > 499)
            {
                First.ifa = true;
            }
            First.BG = 1;
            int[] source = { 0, 4, 5, 7, 11, 12 };
            First.chuguaiZombies = new int[source.Length];
            System.Array.Copy(source, First.chuguaiZombies, source.Length);
            int[] source2 = { 2, 1, 1, 1, 4, 4, 4, 6, 6, 6, 8, 8, 12, 12, 12, 16, 18, 18, 18, 26 };
            First.zombieChuguai = new int[source2.Length];
            System.Array.Copy(source2, First.zombieChuguai, source2.Length);
        }
        if (guanqiaxuhao == 14)
        {
            // teshuState 5 for level 14. Its 514 counterpart has the same arrays and BG but a
            // different teshuState.
            First.teshuState = 5;
            First.BG = 1;
            int[] source = { 0, 1, 2 };
            First.chuguaiZombies = new int[source.Length];
            System.Array.Copy(source, First.chuguaiZombies, source.Length);
            int[] source2 = { 1, 1, 1, 2, 3, 4, 6, 8, 12, 12, 12, 12, 12, 12, 16, 16, 16, 16, 24, 24 };
            First.zombieChuguai = new int[source2.Length];
            System.Array.Copy(source2, First.zombieChuguai, source2.Length);
        }
        if (guanqiaxuhao == 514)
        {
            // 514 sets teshuState 9 and leaves ifa false from the per-click reset. 519 and 524 are
            // the other 5xx entries that do the same.
            First.teshuState = 9;
            First.BG = 1;
            int[] source = { 0, 1, 2 };
            First.chuguaiZombies = new int[source.Length];
            System.Array.Copy(source, First.chuguaiZombies, source.Length);
            int[] source2 = { 1, 1, 1, 2, 3, 4, 6, 8, 12, 12, 12, 12, 12, 12, 16, 16, 16, 16, 24, 24 };
            First.zombieChuguai = new int[source2.Length];
            System.Array.Copy(source2, First.zombieChuguai, source2.Length);
        }
        if (guanqiaxuhao == 15 || guanqiaxuhao == 515)
        {
            if (guanqiaxuhao > 499)
            {
                First.ifa = true;
            }
            // For 15 to 18, BG is 2 on the plain level and is switched to 1 for the 5xx one. The
            // override has to come after this assignment.
            First.BG = 2;
            if (guanqiaxuhao > 499)
            {
                First.BG = 1;
            }
            int[] source = { 0, 1, 9 };
            First.chuguaiZombies = new int[source.Length];
            System.Array.Copy(source, First.chuguaiZombies, source.Length);
            int[] source2 = { 2, 1, 4, 4, 6, 6, 6, 8, 12, 12, 12, 12, 12, 16, 16, 16, 18, 18, 18, 26 };
            First.zombieChuguai = new int[source2.Length];
            System.Array.Copy(source2, First.zombieChuguai, source2.Length);
            if (guanqiaxuhao > 499)
            {
                int[] source3 = { 2, 1, 1, 1, 1, 4, 4, 6, 6, 6, 8, 8, 12, 16, 16, 16, 18, 18, 18, 26 };
                First.zombieChuguai = new int[source3.Length];
                System.Array.Copy(source3, First.zombieChuguai, source3.Length);
            }
        }
        if (guanqiaxuhao == 16 || guanqiaxuhao == 516)
        {
            if (guanqiaxuhao > 499)
            {
                First.ifa = true;
            }
            First.BG = 2;
            if (guanqiaxuhao > 499)
            {
                First.BG = 1;
            }
            int[] source = { 0, 1, 2, 4, 9, 10 };
            First.chuguaiZombies = new int[source.Length];
            System.Array.Copy(source, First.chuguaiZombies, source.Length);
            int[] source2 = { 2, 1, 4, 4, 6, 6, 6, 8, 12, 12, 12, 12, 12, 16, 16, 16, 18, 18, 18, 26 };
            First.zombieChuguai = new int[source2.Length];
            System.Array.Copy(source2, First.zombieChuguai, source2.Length);
            if (guanqiaxuhao > 499)
            {
                int[] source3 = { 2, 1, 1, 1, 1, 4, 4, 6, 6, 6, 8, 8, 12, 16, 16, 16, 18, 18, 18, 26 };
                First.zombieChuguai = new int[source3.Length];
                System.Array.Copy(source3, First.zombieChuguai, source3.Length);
            }
        }
        // This block has no 5xx replacement list, so 17 and 517 share one zombieChuguai list and
        // differ only in ifa and BG.
        if (guanqiaxuhao == 17 || guanqiaxuhao == 517)
        {
            if (guanqiaxuhao > 499)
            {
                First.ifa = true;
            }
            First.BG = 2;
            if (guanqiaxuhao > 499)
            {
                First.BG = 1;
            }
            int[] source = { 0, 3, 7, 18 };
            First.chuguaiZombies = new int[source.Length];
            System.Array.Copy(source, First.chuguaiZombies, source.Length);
            int[] source2 = { 1, 1, 1, 2, 3, 4, 6, 8, 12, 12, 12, 12, 12, 12, 16, 16, 16, 16, 24, 24 };
            First.zombieChuguai = new int[source2.Length];
            System.Array.Copy(source2, First.zombieChuguai, source2.Length);
        }
        if (guanqiaxuhao == 18 || guanqiaxuhao == 518)
        {
            if (guanqiaxuhao > 499)
            {
                First.ifa = true;
            }
            First.BG = 2;
            if (guanqiaxuhao > 499)
            {
                First.BG = 1;
            }
            int[] source = { 0, 3, 5, 8, 9, 10, 12 };
            First.chuguaiZombies = new int[source.Length];
            System.Array.Copy(source, First.chuguaiZombies, source.Length);
            int[] source2 = { 1, 1, 1, 2, 2, 3, 4, 6, 6, 6, 6, 8, 12, 16, 16, 16, 18, 18, 18, 26, 26, 30, 30, 34, 36 };
            First.zombieChuguai = new int[source2.Length];
            System.Array.Copy(source2, First.zombieChuguai, source2.Length);
            if (guanqiaxuhao > 499)
            {
                int[] source3 = { 2, 1, 1, 1, 1, 4, 4, 6, 6, 6, 6, 6, 6, 8, 8, 16, 16, 18, 18, 26 };
                First.zombieChuguai = new int[source3.Length];
                System.Array.Copy(source3, First.zombieChuguai, source3.Length);
            }
        }
        if (guanqiaxuhao == 19)
        {
            // Level 19 uses teshuState 6 and BG 2. Its 519 counterpart below is a separate block
            // with teshuState 10, BG 1, one more chuguaiZombies entry and no ifa.
            First.teshuState = 6;
            First.BG = 2;
            int[] source = { 0, 14, 15, 4, 10 };
            First.chuguaiZombies = new int[source.Length];
            System.Array.Copy(source, First.chuguaiZombies, source.Length);
            int[] source2 = { 1, 1, 1, 2, 3, 4, 6, 8, 12, 12, 12, 12, 12, 12, 16, 16, 16, 16, 24, 24 };
            First.zombieChuguai = new int[source2.Length];
            System.Array.Copy(source2, First.zombieChuguai, source2.Length);
        }
        if (guanqiaxuhao == 519)
        {
            First.teshuState = 10;
            First.BG = 1;
            int[] source = { 0, 14, 15, 4, 10, 8 };
            First.chuguaiZombies = new int[source.Length];
            System.Array.Copy(source, First.chuguaiZombies, source.Length);
            int[] source2 = { 1, 1, 1,2,3,4,6,6,6,8,8,12,12,12,12,12,16,16,16,24 };
            First.zombieChuguai = new int[source2.Length];
            System.Array.Copy(source2, First.zombieChuguai, source2.Length);
        }
        if (guanqiaxuhao == 20 || guanqiaxuhao == 520)
        {
            if (guanqiaxuhao > 499)
            {
                First.ifa = true;
            }
            // 20 to 23, 25 to 28 and their 5xx pairs use BG 3 and set mofaState back to 0, which
            // the per-click reset does not do.
            First.BG = 3;
            First.mofaState = 0;
            // new int[1] gives the single entry 0 for both 20 and 520.
            int[] source = new int[1];
            First.chuguaiZombies = new int[source.Length];
            System.Array.Copy(source, First.chuguaiZombies, source.Length);
            int[] source2 = { 1, 1, 1, 2, 3, 4, 6, 8, 12, 12, 12, 12, 12, 12, 16, 16, 16, 16, 24, 24 };
            First.zombieChuguai = new int[source2.Length];
            System.Array.Copy(source2, First.zombieChuguai, source2.Length);
        }
        if (guanqiaxuhao == 21 || guanqiaxuhao == 521)
        {
            if (guanqiaxuhao > 499)
            {
                First.ifa = true;
            }
            First.BG = 3;
            First.mofaState = 0;
            int[] source = { 16 };
            First.chuguaiZombies = new int[source.Length];
            System.Array.Copy(source, First.chuguaiZombies, source.Length);
            int[] source2 = { 1, 1, 1, 2, 2, 3, 4, 6, 6, 8, 12, 16, 16, 20, 20, 24, 28, 28, 32, 32 };
            First.zombieChuguai = new int[source2.Length];
            System.Array.Copy(source2, First.zombieChuguai, source2.Length);
            // For 521 to 523, the replacement is the same 20-entry list level 20 uses, so those
            // 5xx levels share 20's zombieChuguai.
            if (guanqiaxuhao > 499)
            {
                int[] source3 = { 1, 1, 1, 2, 3, 4, 6, 8, 12, 12, 12, 12, 12, 12, 16, 16, 16, 16, 24, 24 };
                First.zombieChuguai = new int[source3.Length];
                System.Array.Copy(source3, First.zombieChuguai, source3.Length);
            }
        }
        if (guanqiaxuhao == 22 || guanqiaxuhao == 522)
        {
            if (guanqiaxuhao > 499)
            {
                First.ifa = true;
            }
            First.BG = 3;
            First.mofaState = 0;
            int[] source = { 0,16,13,1 };
            First.chuguaiZombies = new int[source.Length];
            System.Array.Copy(source, First.chuguaiZombies, source.Length);
            int[] source2 = { 1, 1, 1, 2, 3, 4, 6, 8, 12, 12, 12, 16, 16, 20, 20, 24, 28, 28, 32, 32 };
            First.zombieChuguai = new int[source2.Length];
            System.Array.Copy(source2, First.zombieChuguai, source2.Length);
            if (guanqiaxuhao > 499)
            {
                int[] source3 = { 1, 1, 1, 2, 3, 4, 6, 8, 12, 12, 12, 12, 12, 12, 16, 16, 16, 16, 24, 24 };
                First.zombieChuguai = new int[source3.Length];
                System.Array.Copy(source3, First.zombieChuguai, source3.Length);
            }
        }
        if (guanqiaxuhao == 23 || guanqiaxuhao == 523)
        {
            if (guanqiaxuhao > 499)
            {
                First.ifa = true;
            }
            First.BG = 3;
            First.mofaState = 0;
            int[] source = { 0, 16, 17};
            First.chuguaiZombies = new int[source.Length];
            System.Array.Copy(source, First.chuguaiZombies, source.Length);
            int[] source2 = { 1, 1, 1, 2, 3, 4, 6, 8, 12, 12, 12, 16, 16, 20, 20, 24, 28, 28, 32, 32};
            First.zombieChuguai = new int[source2.Length];
            System.Array.Copy(source2, First.zombieChuguai, source2.Length);
            if (guanqiaxuhao > 499)
            {
                int[] source3 = { 1, 1, 1, 2, 3, 4, 6, 8, 12, 12, 12, 12, 12, 12, 16, 16, 16, 16, 24, 24 };
                First.zombieChuguai = new int[source3.Length];
                System.Array.Copy(source3, First.zombieChuguai, source3.Length);
            }
        }
        if (guanqiaxuhao == 24)
        {
            // Level 24 sets teshuState 7 and, unlike the blocks around it, leaves mofaState as it
            // was.
            First.BG = 3;
            First.teshuState = 7;
            int[] source = {16,14 };
            First.chuguaiZombies = new int[source.Length];
            System.Array.Copy(source, First.chuguaiZombies, source.Length);
            int[] source2 = { 1, 1, 1, 1,2,4,10,12,16,20 };
            First.zombieChuguai = new int[source2.Length];
            System.Array.Copy(source2, First.zombieChuguai, source2.Length);
        }
        if (guanqiaxuhao == 524)
        {
            // 524 has its own layout, unrelated to 24's block. It turns on jianbukecui, uses
            // zombieChuguai steps of 10 to 100 and leaves ifa false.
            First.BG = 3;
            First.jianbukecui = true;
            int[] source = { 0,13,5,23 };
            First.chuguaiZombies = new int[source.Length];
            System.Array.Copy(source, First.chuguaiZombies, source.Length);
            int[] source2 = { 10,10,10,10,20,20,10,20,20,20,20,20,30,30,30,40, 40,50,60,100 };
            First.zombieChuguai = new int[source2.Length];
            System.Array.Copy(source2, First.zombieChuguai, source2.Length);
        }
        if (guanqiaxuhao == 25||guanqiaxuhao == 525)
        {
            // 25/525 and 26/526 have no replacement list, so the 5xx index only adds ifa.
            if (guanqiaxuhao > 499)
            {
                First.ifa = true;
            }
            First.BG = 3;
            First.mofaState = 0;
            int[] source = { 0, 2,4,15 };
            First.chuguaiZombies = new int[source.Length];
            System.Array.Copy(source, First.chuguaiZombies, source.Length);
            int[] source2 = { 1, 1, 1, 2, 3, 4, 6, 8, 12, 12, 12, 16, 16, 20, 20, 24, 28, 28, 32, 32 };
            First.zombieChuguai = new int[source2.Length];
            System.Array.Copy(source2, First.zombieChuguai, source2.Length);
        }
        if (guanqiaxuhao == 26 || guanqiaxuhao == 526)
        {
            if (guanqiaxuhao > 499)
            {
                First.ifa = true;
            }
            First.BG = 3;
            First.mofaState = 0;
            int[] source = { 0,2,4,15,14,13,5,7 };
            First.chuguaiZombies = new int[source.Length];
            System.Array.Copy(source, First.chuguaiZombies, source.Length);
            int[] source2 = { 1, 1, 1, 2, 3, 4, 6, 8, 12, 12, 12, 16, 16, 20, 20, 24, 28, 28, 32, 32 };
            First.zombieChuguai = new int[source2.Length];
            System.Array.Copy(source2, First.zombieChuguai, source2.Length);
        }
        if (guanqiaxuhao == 27 || guanqiaxuhao == 527)
        {
            if (guanqiaxuhao > 499)
            {
                First.ifa = true;
            }
            First.BG = 3;
            First.mofaState = 0;
            int[] source = { 0,9,12,17,19 };
            First.chuguaiZombies = new int[source.Length];
            System.Array.Copy(source, First.chuguaiZombies, source.Length);
            int[] source2 = { 1, 1, 1, 2, 3, 4, 6, 8, 12, 12, 12, 16, 16, 20, 20, 24, 28, 28, 32, 32,32,32,40,40,50,50,60,60,80,80 };
            First.zombieChuguai = new int[source2.Length];
            System.Array.Copy(source2, First.zombieChuguai, source2.Length);
            // 27's list has 30 entries, and 527 replaces it with a shorter 20-entry list that ends
            // at 50.
            if (guanqiaxuhao > 499)
            {
                int[] source3 = { 1, 1, 1,2,3,4,6,8,12,12,16,16,20,20,20,20,30,30,40,50 };
                First.zombieChuguai = new int[source3.Length];
                System.Array.Copy(source3, First.zombieChuguai, source3.Length);
            }
        }
        if (guanqiaxuhao == 28 || guanqiaxuhao == 528)
        {
            if (guanqiaxuhao > 499)
            {
                First.ifa = true;
            }
            First.BG = 3;
            First.mofaState = 0;
            int[] source = { 16,8,10,12,14,17,18,19 };
            First.chuguaiZombies = new int[source.Length];
            System.Array.Copy(source, First.chuguaiZombies, source.Length);
            int[] source2 = { 2,1,1,1,2,3,3,4,4,6,6,6,6,6,8,8,12,12,12,16,16,16,16,20,20,20,20,30,30,40,40,40,40,40,40,50,50,60, 70,80};
            First.zombieChuguai = new int[source2.Length];
            System.Array.Copy(source2, First.zombieChuguai, source2.Length);
            // 28's list has 40 entries, and for 528 it is replaced by 25 entries ending at 50.
            if (guanqiaxuhao > 499)
            {
                int[] source3 = { 1, 1, 1, 2, 3, 4, 6, 8, 12, 12,16,16,16,16,20,20,20,20,20,30,30,30,40,50,50 };
                First.zombieChuguai = new int[source3.Length];
                System.Array.Copy(source3, First.zombieChuguai, source3.Length);
            }
        }
        if (guanqiaxuhao == 29)
        {
            // Level 29 sets teshuState 8 on BG 3. It uses the single entry 13 and ten
            // zombieChuguai steps from 8 to 48.
            First.BG = 3;
            First.mofaState = 0;
            First.teshuState = 8;
            int[] source = { 13 };
            First.chuguaiZombies = new int[source.Length];
            System.Array.Copy(source, First.chuguaiZombies, source.Length);
            int[] source2 = { 8,12,12,12,24,24,24,24,48,48 };
            First.zombieChuguai = new int[source2.Length];
            System.Array.Copy(source2, First.zombieChuguai, source2.Length);
        }
        if (guanqiaxuhao == 30)
        {
            // 30 to 38 use BG 4 and change no extra flag, except 34, which also turns on
            // jianbukecui.
            First.BG = 4;
            int[] source = { 0,1,2,16 };
            First.chuguaiZombies = new int[source.Length];
            System.Array.Copy(source, First.chuguaiZombies, source.Length);
            int[] source2 = { 1, 1, 1, 2, 3, 4, 6, 8, 12, 12, 12, 12, 12, 12, 16, 16, 16, 16, 24, 24 };
            First.zombieChuguai = new int[source2.Length];
            System.Array.Copy(source2, First.zombieChuguai, source2.Length);
        }
        if (guanqiaxuhao == 31)
        {
            First.BG = 4;
            int[] source = { 0, 3,7,20 };
            First.chuguaiZombies = new int[source.Length];
            System.Array.Copy(source, First.chuguaiZombies, source.Length);
            int[] source2 = { 2, 1, 1, 2, 2, 3, 6, 8, 8, 12, 12, 16, 16, 20, 20, 24, 28, 28, 32, 32 };
            First.zombieChuguai = new int[source2.Length];
            System.Array.Copy(source2, First.zombieChuguai, source2.Length);
        }
        if (guanqiaxuhao == 32)
        {
            First.BG = 4;
            int[] source = {0,4,8,11,18,20,22 };
            First.chuguaiZombies = new int[source.Length];
            System.Array.Copy(source, First.chuguaiZombies, source.Length);
            int[] source2 = { 1, 1, 2, 3,3,4,6,8,12,12,12,16,16,20,20,24,28,28,32,32, 32,32,48,48,60 };
            First.zombieChuguai = new int[source2.Length];
            System.Array.Copy(source2, First.zombieChuguai, source2.Length);
        }
        if (guanqiaxuhao == 33)
        {
            First.BG = 4;
            int[] source = { 0,19,12,17,20,21 };
            First.chuguaiZombies = new int[source.Length];
            System.Array.Copy(source, First.chuguaiZombies, source.Length);
            int[] source2 = { 1,1,1,2,3,4,6,6,6,8,8,16,16,10,10,14,18,18,22,22,22,32,30,30,40,40,50,50,80,80 };
            First.zombieChuguai = new int[source2.Length];
            System.Array.Copy(source2, First.zombieChuguai, source2.Length);
        }
        if (guanqiaxuhao == 34)
        {
            First.BG = 4;
            First.jianbukecui = true;
            // 21 is listed three times here, and the array is copied as written, repeats included.
            int[] source = { 16, 8, 10, 12, 18, 19,21,21,21 };
            First.chuguaiZombies = new int[source.Length];
            System.Array.Copy(source, First.chuguaiZombies, source.Length);
            int[] source2 = { 10, 10, 10, 10, 20, 20, 20, 20, 20, 20, 30, 30, 30, 30, 30, 50, 50, 50, 80, 200 };
            First.zombieChuguai = new int[source2.Length];
            System.Array.Copy(source2, First.zombieChuguai, source2.Length);
        }
        if (guanqiaxuhao == 35)
        {
            First.BG = 4;
            int[] source = { 0,2,4,23,20 };
            First.chuguaiZombies = new int[source.Length];
            System.Array.Copy(source, First.chuguaiZombies, source.Length);
            int[] source2 = { 1, 1, 1, 2, 2, 3, 4, 6, 6, 8, 12, 12, 12, 16, 16, 20, 24, 24,32,32, 32,32,48,48,80 };
            First.zombieChuguai = new int[source2.Length];
            System.Array.Copy(source2, First.zombieChuguai, source2.Length);
        }
        if (guanqiaxuhao == 36)
        {
            First.BG = 4;
            int[] source = { 0,3,8,24,20,21 };
            First.chuguaiZombies = new int[source.Length];
            System.Array.Copy(source, First.chuguaiZombies, source.Length);
            int[] source2 = { 1, 1, 1, 2, 2, 3, 4, 6, 6, 8, 12, 12, 12, 16, 16, 20, 24, 24, 32, 32, 32, 32, 48, 48, 80 };
            First.zombieChuguai = new int[source2.Length];
            System.Array.Copy(source2, First.zombieChuguai, source2.Length);
        }
        if (guanqiaxuhao == 37)
        {
            First.BG = 4;
            int[] source = { 16,5,18,19,25,22,20  };
            First.chuguaiZombies = new int[source.Length];
            System.Array.Copy(source, First.chuguaiZombies, source.Length);
            int[] source2 = { 1, 1, 1, 2, 2, 3, 4, 6, 6, 8, 12, 12, 12, 16, 16, 20, 24, 24, 32, 32, 32, 32, 48, 48, 80 };
            First.zombieChuguai = new int[source2.Length];
            System.Array.Copy(source2, First.zombieChuguai, source2.Length);
        }
        if (guanqiaxuhao == 38)
        {
            First.BG = 4;
            int[] source = { 16, 10, 18, 12, 19, 24, 25,20,21 };
            First.chuguaiZombies = new int[source.Length];
            System.Array.Copy(source, First.chuguaiZombies, source.Length);
            int[] source2 = { 1, 1, 1, 1, 2, 2, 3, 4,4, 6,5, 8, 8,9, 12,12,12,14,16,16,16,20,20,20,20,20,30,30,30,30,40,40,50,50,50,50,60,70,70,100 };
            First.zombieChuguai = new int[source2.Length];
            System.Array.Copy(source2, First.zombieChuguai, source2.Length);
        }
        if (guanqiaxuhao == 700)
        {
            // Endless mode driven by save.json's wujinceng2. Depths 0 to 20 each have a fixed
            // layout passed to guanqiaSet, and deeper levels get a random one. suijimubei is set
            // before the read, so a missing file still leaves it true.
            First.suijimubei = true;
            GameStart.GameData mem = JsonUtility.FromJson<GameStart.GameData>(File.ReadAllText(Path.Combine(Application.persistentDataPath, "save.json")));
            // The fixed tables use BG 0 for depths 0-4, BG 1 for 5-7, BG 2 for 8-9, BG 3 for 10-14
            // and BG 4 for 15-20. A negative depth matches no branch and leaves the earlier
            // arrays.
            if (mem.wujinceng2 == 0) {
                int[] source = { 0 };
                int[] source2 = { 1, 1, 1, 2, 3, 4, 4, 8, 8, 12 };
                guanqiaSet(source, source2, 0); 
            }
            if (mem.wujinceng2 == 1)
            {

                int[] source = { 0, 1, 3 };
                int[] source2 = { 1, 1, 1, 2, 3, 4, 4, 6, 8, 12 };
                guanqiaSet(source, source2, 0);
            }
            if (mem.wujinceng2 == 2)
            {

                int[] source = { 0, 1, 2, 3,4 };
                int[] source2 = { 1, 1, 1, 2, 3, 4, 6, 8, 12, 12, 12, 12, 12, 16, 16, 16, 18, 18, 18, 26 };
                guanqiaSet(source, source2, 0);
            }
            if (mem.wujinceng2 == 3)
            {

                int[] source = { 0,2,3,4,5,6 };
                int[] source2 = { 1, 1, 1, 2, 3, 4, 6, 8, 12, 12, 12, 12, 12, 16, 16, 16, 18, 18, 18, 26 };
                guanqiaSet(source, source2, 0);
            }
            if (mem.wujinceng2 == 4)
            {

                int[] source = { 0,1,2,5 };
                int[] source2 = { 1, 1, 2, 2, 4, 4, 6, 8, 12, 12, 12, 12, 12, 16, 16, 16, 18, 20, 20, 26 };
                guanqiaSet(source, source2, 0);
            }
            if (mem.wujinceng2 == 5)
            {

                int[] source = { 0,7 };
                int[] source2 = { 1,1,1,1,2,4,6,8,12,14 };
                guanqiaSet(source, source2, 1);
            }
            if (mem.wujinceng2 == 6)
            {

                int[] source = { 0,1,7,8 };
                int[] source2 = { 1,1,1,4,4,4,6,8,12,14,16,16,16,20,24 };
                guanqiaSet(source, source2, 1);
            }
            if (mem.wujinceng2 == 7)
            {

                int[] source = { 0,4,5,7,11,12 };
                int[] source2 = { 1,1,4,4,6,6,6,8,12,12,12,12,12,16,16,16,18,18,18,26 };
                guanqiaSet(source, source2, 1);
            }
            if (mem.wujinceng2 == 8)
            {

                int[] source = { 0, 1, 2, 4, 9, 10 };
                int[] source2 = { 1, 1, 4, 4, 6, 6, 6, 8, 12, 12, 12, 12, 12, 16, 16, 16, 18, 18, 18, 26 };
                guanqiaSet(source, source2, 2);
            }
            if (mem.wujinceng2 == 9)
            {

                int[] source = { 0,3,5,8,9,10,12 };
                int[] source2 = { 1,1,4,4,6,6,6,8,12,12,12,12,12,16,16,16,18,18,18,26,26,30,30,34,36 };
                guanqiaSet(source, source2, 2);
            }
            if (mem.wujinceng2 == 10)
            {

                int[] source = { 16,0 };
                int[] source2 = { 1,1,1,2,2,3,6,8,12,12,12,16,16,20,20,24,28,28,32,32 };
                guanqiaSet(source, source2, 3);
            }
            if (mem.wujinceng2 == 11)
            {

                int[] source = { 0,16,13,1 };
                int[] source2 = { 1,1,1,2,3,4,6,8,12,12,12,16,16,20,20,24,28,28,32,32 };
                guanqiaSet(source, source2, 3);
            }
            if (mem.wujinceng2 == 12)
            {

                int[] source = { 0,16,17 };
                int[] source2 = { 1,1,1,2,3,4,6,8,12,12,12,16,16,20,20,24,28,28,32,32 };
                guanqiaSet(source, source2, 3);
            }
            if (mem.wujinceng2 == 13)
            {

                int[] source = { 0,2,4,15,14,13,5,7 };
                int[] source2 = { 1,1,1,2,3,4,6,8,12,12,12,16,16,20,20,24,28,28,32,32 };
                guanqiaSet(source, source2, 3);
            }
            if (mem.wujinceng2 == 14)
            {

                int[] source = { 16,8,10,12,14,17,18,19 };
                int[] source2 = { 1,1,1,1,2,3,3,4,4,6,6,6,6,6,8,8,12,12,12,16,16,16,16,20,20,20,20,30,30,30,30,30,40,40,40,40,40,50,60,70 };
                guanqiaSet(source, source2, 3);
            }
            if (mem.wujinceng2 == 15)
            {

                int[] source = { 0,4,8,11,18,20,22 };
                int[] source2 = { 2,1,1,2,2,3,6,8,8,12,12,16,16,20,20,24,28,28,32,32 };
                guanqiaSet(source, source2, 4);
            }
            if (mem.wujinceng2 == 16)
            {

                int[] source = { 0,19,12,17,20,21 };
                int[] source2 = { 1,1,1,2,3,4,6,6,6,8,8,16,16,10,10,14,18,18,22,22,22,32,30,30,40,40,50,50,80,80 };
                guanqiaSet(source, source2, 4);
            }
            if (mem.wujinceng2 == 17)
            {

                int[] source = { 0,2,4,23,20 };
                int[] source2 = { 1,1,1,2,2,3,4,6,6,8,12,12,12,16,16,20,24,24,32,32, 32,32,48,48,80 };
                guanqiaSet(source, source2, 4);
            }
            if (mem.wujinceng2 == 18)
            {

                int[] source = { 0,3,8,24,20,21 };
                int[] source2 = { 1,1,1,2,2,3,4,6,6,8,12,12,12,16,16,20,24,24,32,32, 32,32,48,48,80 };
                guanqiaSet(source, source2, 4);
            }
            if (mem.wujinceng2 == 19)
            {

                int[] source = { 16,5,18,19,25,22,20 };
                int[] source2 = { 1,1,1,2,2,3,4,6,6,8,12,12,12,16,16,20,24,24,32,32,32,32,48,48,80 };
                guanqiaSet(source, source2, 4);
            }
            if (mem.wujinceng2 == 20)
            {

                int[] source = { 16,10,18,12,19,24,25,20,21 };
                int[] source2 = { 1, 1, 1, 1, 2, 2, 3, 6, 6, 8,8,8, 12, 16, 16,12,24, 24, 32, 32, 32, 32, 48, 48, 60 };
                guanqiaSet(source, source2, 4);
            }
            // Past depth 20 the layout is rolled again on every click. The roll covers BG, up to
            // six chuguaiZombies slots, and a zombieChuguai list shifted upward by depth.
            if (mem.wujinceng2 > 20) {
                // The int overload of Random.Range excludes its upper bound, so the roll is 0 to
                // 6. Rolls of 5 and 6 are moved up to 6 and 7, so BG 5 is never picked; a roll of
                // 5 gives BG 6.
                First.BG = UnityEngine.Random.Range(0, 7);
                if (First.BG >= 5) { First.BG++; }
                // Slot 0 stays 0, and any slot the tiers below do not fill also stays 0. The array
                // therefore has seven entries at every depth, possibly with 0 repeated.
                int[] chugu = { 0, 0, 0, 0, 0, 0, 0 };
                // Depths 21 to 25 fill three slots from 0 to 17.
                if (mem.wujinceng2 <= 25)
                {
                    chugu[1] = UnityEngine.Random.Range(0, 18);
                    chugu[2] = UnityEngine.Random.Range(0, 18);
                    chugu[3] = UnityEngine.Random.Range(0, 18);
                }
                // Depths 26 to 35 fill five slots from 0 to 26.
                if (mem.wujinceng2 <= 35 && mem.wujinceng2 > 25) {
                    chugu[1] = UnityEngine.Random.Range(0, 27);
                    chugu[2] = UnityEngine.Random.Range(0, 27);
                    chugu[3] = UnityEngine.Random.Range(0, 27);
                    chugu[4] = UnityEngine.Random.Range(0, 27);
                    chugu[5] = UnityEngine.Random.Range(0, 27);
                }
                // Above 35, six slots are drawn from 0 to 26, so only slot 0 is fixed.
                if (mem.wujinceng2 > 35)
                {
                    chugu[1] = UnityEngine.Random.Range(0, 27);
                    chugu[2] = UnityEngine.Random.Range(0, 27);
                    chugu[3] = UnityEngine.Random.Range(0, 27);
                    chugu[4] = UnityEngine.Random.Range(0, 27);
                    chugu[5] = UnityEngine.Random.Range(0, 27);
                    chugu[6] = UnityEngine.Random.Range(0, 27);

                }
                // With BG 4, rolled values 14 and 15 are replaced by 16 and 23 before copying. The
                // two tests run in sequence, and 16 does not match the second, so a 14 ends as 16.
                if (First.BG == 4)
                {
                    for (int i = 0; i < chugu.Length; i++)
                    {
                        if (chugu[i] == 14)
                        {
                            chugu[i] = 16;
                        }
                        if (chugu[i] == 15)
                        {
                            chugu[i] = 23;
                        }
                    }
                }
                if (mem.wujinceng2 == 0) { chugu[0] = 0; chugu[1] = 0; chugu[2] = 0; chugu[3] = 0; chugu[4] = 1; chugu[5] = 1; chugu[6] = 1; First.BG = 0; }
                if (mem.wujinceng2 == 1) { chugu[0] = 0; chugu[1] = 0; chugu[2] = 1; chugu[3] = 1; chugu[4] = 2; chugu[5] = 2; chugu[6] = 2; First.BG = 0; }
                First.chuguaiZombies = new int[chugu.Length];
                System.Array.Copy(chugu, First.chuguaiZombies, chugu.Length);
                // Base zombieChuguai steps, 20 entries from 1 to 48. Depths 21 to 24 keep them
                // unchanged.
                int[] chugs = { 1,1,1, 2,3, 3, 4, 4, 6, 8, 8, 8, 12, 12, 12, 16, 18, 20, 24, 48 };
                // Depths 25 to 33 add 1 + (depth - 4) / 3 with integer division to every entry. At
                // depth 25 that is 1 + 21/3 = 8, so the first entry 1 becomes 9 and the last 48
                // becomes 56. At depth 33 the increment is 10.
                if (mem.wujinceng2 >= 25 && mem.wujinceng2 <= 33)
                {
                    for (int i = 0; i < chugs.Length; i++)
                    {
                        chugs[i] = chugs[i] + 1 + (mem.wujinceng2 - 4) / 3;
                    }
                }
                // Above 33, each entry rises by depth - 17. At depth 34 that adds 17, so 1 becomes
                // 18 and 48 becomes 65.
                if (mem.wujinceng2 > 33)
                {
                    for (int i = 0; i < chugs.Length; i++)
                    {
                        chugs[i] = chugs[i] + mem.wujinceng2 - 17;
                    }
                }
                First.zombieChuguai = new int[chugs.Length];
                System.Array.Copy(chugs, First.zombieChuguai, chugs.Length);

            }

        }

        // Endless mode keyed on save.json's wujinceng, random at every depth. It uses the same BG
        // roll, slot tiers, BG 4 swap and base list as 700's deep branch, with lower thresholds.
        // Depths 0 and 1 are then forced to fixed layouts.
        if (guanqiaxuhao == 49) {
            First.suijimubei = true;
            GameStart.GameData mem = JsonUtility.FromJson<GameStart.GameData>(File.ReadAllText(Path.Combine(Application.persistentDataPath, "save.json")));
            First.BG = UnityEngine.Random.Range(0, 7);
            if (First.BG >= 5) { First.BG++; }
                int[] chugu = { 0, 0, 0, 0, 0, 0, 0 };
            // Up to depth 5, including 0, 1 and any negative value, three slots come from 0 to 17.
            // Depths 6 to 15 fill five slots from 0 to 26, and above 15 six slots are filled.
            if (mem.wujinceng <= 5)
            {
                chugu[1] = UnityEngine.Random.Range(0, 18);
                chugu[2] = UnityEngine.Random.Range(0, 18);
                chugu[3] = UnityEngine.Random.Range(0, 18);
            }
            if (mem.wujinceng <= 15 && mem.wujinceng > 5)
            {
                chugu[1] = UnityEngine.Random.Range(0, 27);
                chugu[2] = UnityEngine.Random.Range(0, 27);
                chugu[3] = UnityEngine.Random.Range(0, 27);
                chugu[4] = UnityEngine.Random.Range(0, 27);
                chugu[5] = UnityEngine.Random.Range(0, 27);
            }
            if (mem.wujinceng > 15)
            {
                chugu[1] = UnityEngine.Random.Range(0, 27);
                chugu[2] = UnityEngine.Random.Range(0, 27);
                chugu[3] = UnityEngine.Random.Range(0, 27);
                chugu[4] = UnityEngine.Random.Range(0, 27);
                chugu[5] = UnityEngine.Random.Range(0, 27);
                chugu[6] = UnityEngine.Random.Range(0, 27);

            }
            if (First.BG == 4)
            {
                for (int i = 0; i < chugu.Length; i++)
                {
                    if (chugu[i] == 14)
                    {
                        chugu[i] = 16;
                    }
                    if (chugu[i] == 15)
                    {
                        chugu[i] = 23;
                    }
                }
            }
            //初始无尽保证第一关不出奇怪东西
            if (mem.wujinceng == 0) { chugu[0] = 0; chugu[1] = 0; chugu[2] = 0; chugu[3] = 0; chugu[4] = 1; chugu[5] = 1; chugu[6] = 1; First.BG = 0; }
            // Depth 1 gets the fixed entries {0,0,1,1,2,2,2} and BG 0; depth 0 just above gets
            // {0,0,0,0,1,1,1} the same way. Both are set after the random roll and the BG 4 swap,
            // so they replace both results.
            if (mem.wujinceng == 1) { chugu[0] = 0; chugu[1] = 0; chugu[2] = 1; chugu[3] = 1; chugu[4] = 2; chugu[5] = 2; chugu[6] = 2; First.BG = 0; }

            First.chuguaiZombies = new int[chugu.Length];
            System.Array.Copy(chugu, First.chuguaiZombies, chugu.Length);
            // Same base list as 700, but the increments below start at depth 5 instead of 25.
            int[] chugs = {1,1,1, 2,3, 3, 4, 4, 6, 8, 8, 8, 12, 12, 12, 16, 18, 20, 24, 48 };
            // Depths 5 to 18 add 1 + (depth - 4) / 3. At depth 10 that is 1 + 6/3 = 3, so 1
            // becomes 4 and 48 becomes 51; depth 18 adds 5. Depths below 5 keep the base list.
            if (mem.wujinceng >= 5 && mem.wujinceng <= 18)
            {
                for (int i = 0; i < chugs.Length; i++)
                {
                    chugs[i] = chugs[i] + 1 + (mem.wujinceng - 4) / 3;
                }
            }
            // Above 18, each entry rises by depth - 17. Depth 19 adds 2, and depth 20 adds 3,
            // turning 48 into 51.
            if (mem.wujinceng > 18)
            {
                for (int i = 0; i < chugs.Length; i++)
                {
                    chugs[i] = chugs[i] + mem.wujinceng - 17;
                }
            }
            First.zombieChuguai = new int[chugs.Length];
            System.Array.Copy(chugs, First.zombieChuguai, chugs.Length);
        }

        // Endless variant keyed on wujinceng3. It sets ifa and suijimubei, then follows 49's slot
        // tiers, depth 0/1 overrides and scaling with a narrower BG roll.
        if (guanqiaxuhao == 529) {
            First.ifa = true;
            First.suijimubei = true;
            GameStart.GameData mem = JsonUtility.FromJson<GameStart.GameData>(File.ReadAllText(Path.Combine(Application.persistentDataPath, "save.json")));
            // The roll is 0 to 2, and a 2 becomes 3, so BG ends as 0, 1 or 3. Since BG 4 cannot
            // occur, this block has no 14/15 swap.
            First.BG = UnityEngine.Random.Range(0, 3);

            if (First.BG == 2) { First.BG = 3; }
            
            int[] chugu = {0,0,0,0,0,0,0};
            if (mem.wujinceng3 <= 5)
            {
                chugu[1] = UnityEngine.Random.Range(0, 18);
                chugu[2] = UnityEngine.Random.Range(0, 18);
                chugu[3] = UnityEngine.Random.Range(0, 18);
            }
            if (mem.wujinceng3 <= 15 && mem.wujinceng3 > 5)
            {
                chugu[1] = UnityEngine.Random.Range(0, 27);
                chugu[2] = UnityEngine.Random.Range(0, 27);
                chugu[3] = UnityEngine.Random.Range(0, 27);
                chugu[4] = UnityEngine.Random.Range(0, 27);
                chugu[5] = UnityEngine.Random.Range(0, 27);
            }
            if (mem.wujinceng3 > 15)
            {
                chugu[1] = UnityEngine.Random.Range(0, 27);
                chugu[2] = UnityEngine.Random.Range(0, 27);
                chugu[3] = UnityEngine.Random.Range(0, 27);
                chugu[4] = UnityEngine.Random.Range(0, 27);
                chugu[5] = UnityEngine.Random.Range(0, 27);
                chugu[6] = UnityEngine.Random.Range(0, 27);

            }

            //初始无尽保证第一关不出奇怪东西
            if (mem.wujinceng3 == 0) { chugu[0] = 0; chugu[1] = 0; chugu[2] = 0; chugu[3] = 0; chugu[4] = 1; chugu[5] = 1; chugu[6] = 1; First.BG = 0; }
            // Depths 0 and 1 are overridden after the roll exactly as in 49, including BG 0.
            if (mem.wujinceng3 == 1) { chugu[0] = 0; chugu[1] = 0; chugu[2] = 1; chugu[3] = 1; chugu[4] = 2; chugu[5] = 2; chugu[6] = 2; First.BG = 0; }

            First.chuguaiZombies = new int[chugu.Length];
            System.Array.Copy(chugu, First.chuguaiZombies, chugu.Length);
            int[] chugs = { 1, 1, 1, 2, 3, 3, 4, 4, 6, 8, 8, 8, 12, 12, 12, 16, 18, 20, 24, 48 };
            // Scaling matches 49: depths 5 to 18 add 1 + (depth - 4) / 3, and above 18 each entry
            // rises by depth - 17. At depth 7 the increment is 1 + 3/3 = 2.
            if (mem.wujinceng3 >= 5 && mem.wujinceng3 <= 18)
            {
                for (int i = 0; i < chugs.Length; i++)
                {
                    chugs[i] = chugs[i] + 1 + (mem.wujinceng3 - 4) / 3;
                }
            }
            if (mem.wujinceng3 > 18)
            {
                for (int i = 0; i < chugs.Length; i++)
                {
                    chugs[i] = chugs[i] + mem.wujinceng3 - 17;
                }
            }
            First.zombieChuguai = new int[chugs.Length];
            System.Array.Copy(chugs, First.zombieChuguai, chugs.Length);
        }

        // Custom layout. Both arrays are copied from save.json's CustomZombieList and
        // CustomSpawnNumber at whatever length they were saved, and BG is fixed at 0. An empty
        // saved array gives an empty First array.
        if (guanqiaxuhao == 5000) {
            GameStart.GameData mem = JsonUtility.FromJson<GameStart.GameData>(File.ReadAllText(Path.Combine(Application.persistentDataPath, "save.json")));
            First.BG = 0;

            int[] source = mem.CustomZombieList;
            First.chuguaiZombies = new int[source.Length];
            System.Array.Copy(source, First.chuguaiZombies, source.Length);

            int[] source2 = mem.CustomSpawnNumber;
            First.zombieChuguai = new int[source2.Length];
            System.Array.Copy(source2, First.zombieChuguai, source2.Length);

        }




        //新挑战
        if (guanqiaxuhao == 100)
        {
            // Challenges 100 to 105 write First directly with their own teshuState and BG. 100
            // uses teshuState 1 with a 44-entry list, grouped over several lines only for layout.
            First.teshuState = 1;
            First.BG = 0;
            int[] source = { 0,2,3,5,6,7,8};
            First.chuguaiZombies = new int[source.Length];
            System.Array.Copy(source, First.chuguaiZombies, source.Length);
            int[] source2 = { 
                1,1,1,1,
                2,2,2,2,
                3,3,3,3,3,
                4,4,4,4,4,4,4,4,4,
                5,6,7,9,
                12,14,
                16,16,16,16,
                20,20,
                22,24,24,
                26,26,26,26,26,
                29,35
            };
            First.zombieChuguai = new int[source2.Length];
            System.Array.Copy(source2, First.zombieChuguai, source2.Length);
        }
        if (guanqiaxuhao == 101)
        {
            // Challenge 101 uses teshuState 2 with one chuguaiZombies entry, 3, and 14
            // zombieChuguai steps from 2 to 28.
            First.teshuState = 2;
            First.BG = 0;
            int[] source = { 3 };
            First.chuguaiZombies = new int[source.Length];
            System.Array.Copy(source, First.chuguaiZombies, source.Length);
            int[] source2 = {2,2,2,
                4,6,
                6,8,
                10,12,
                16,
                20,24,
                26,28
            };
            First.zombieChuguai = new int[source2.Length];
            System.Array.Copy(source2, First.zombieChuguai, source2.Length);
        }
        if (guanqiaxuhao == 102)
        {
            // Challenge 102 sets no teshuState. Its arrays and BG 2 match the depth-9 table of the
            // 700 block.
            First.BG = 2;
            int[] source = { 0,3,5,8,9,10,12 };
            First.chuguaiZombies = new int[source.Length];
            System.Array.Copy(source, First.chuguaiZombies, source.Length);
            int[] source2 = { 1, 1, 4, 4, 6, 6, 6, 8, 12, 12, 12, 12, 12, 16, 16, 16, 18, 18, 18, 26, 26, 30, 30, 34, 36 };
            First.zombieChuguai = new int[source2.Length];
            System.Array.Copy(source2, First.zombieChuguai, source2.Length);
        }
        if (guanqiaxuhao == 103)
        {
            // Challenge 103 shares teshuState 1 with 100, but uses the single entry 26 and a
            // 50-entry list ending at 26.
            First.teshuState = 1;
            First.BG = 0;
            int[] source = { 26 };
            First.chuguaiZombies = new int[source.Length];
            System.Array.Copy(source, First.chuguaiZombies, source.Length);
            int[] source2 = {1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1,1,1,2, 2, 2, 2, 2,2, 2, 2,3, 3, 3, 3, 3,3,3,3,3,3,4,4,4,4,4,7,7,7,7,9,9,9,9,9,13,13, 13,13,26};
            First.zombieChuguai = new int[source2.Length];
            System.Array.Copy(source2, First.zombieChuguai, source2.Length);
        }

        if (guanqiaxuhao == 104)
        {
            // Challenge 104 reuses teshuState 3 and level 4's zombieChuguai list, with 21 listed
            // three times in chuguaiZombies.
            First.teshuState = 3;
            First.BG = 0;
            int[] source = { 16 ,18,19,21,21,21};
            First.chuguaiZombies = new int[source.Length];
            System.Array.Copy(source, First.chuguaiZombies, source.Length);
            int[] source2 = {10, 10, 10, 30, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 20, 20, 20, 20, 20, 20, 20, 20, 30, 30, 30, 30, 30, 40, 40, 50 };
            First.zombieChuguai = new int[source2.Length];
            System.Array.Copy(source2, First.zombieChuguai, source2.Length);
        }

        if (guanqiaxuhao == 105)
        {
            // Challenge 105 sets teshuState 11 on BG 1 with the single entry 26, like 604. It has
            // its own 50-entry list ending at 35.
            First.teshuState = 11;
            First.BG = 1;
            int[] source = { 26 };
            First.chuguaiZombies = new int[source.Length];
            System.Array.Copy(source, First.chuguaiZombies, source.Length);
            int[] source2 = { 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 2, 2, 2, 2, 2, 2, 2, 2, 3, 3, 3, 3, 3, 3, 3, 3, 3, 4, 4, 4, 4, 4, 7, 7, 7, 7, 9, 9, 9, 9, 13, 13, 13, 23, 23, 35 };
            First.zombieChuguai = new int[source2.Length];
            System.Array.Copy(source2, First.zombieChuguai, source2.Length);
        }

        
        // Runs whether one block matched or none. Loading in single mode replaces the current
        // scene, and the static First fields written above are what carry this choice into
        // SampleScene.
        SceneManager.LoadScene("SampleScene");
    }
    /// <summary>
    /// Runs when the button becomes active. originalScale is set first, so the hover tweens have
    /// their base even if a file read below throws. A missing save.json, wujin.json or wujin2.json
    /// stops Start before the lock checks and the label.
    /// </summary>
    void Start()
    {
        originalScale = new Vector3(159.5376f, 159.5376f, 159.5376f);
        GameStart.GameData mem = JsonUtility.FromJson<GameStart.GameData>(File.ReadAllText(Path.Combine(Application.persistentDataPath, "save.json")));
        GameStart.WujinData wujinData = JsonUtility.FromJson<GameStart.WujinData>(File.ReadAllText(Path.Combine(Application.persistentDataPath, "wujin.json")));
        GameStart.WujinData wujinData2 = JsonUtility.FromJson<GameStart.WujinData>(File.ReadAllText(Path.Combine(Application.persistentDataPath, "wujin2.json")));
        // Indices below 50 are hidden when they exceed mem.Maoxian. With Maoxian 3, buttons 0 to 3
        // stay and 4 upward are hidden, including 49.
        if (guanqiaxuhao < 50)
        {
            if (guanqiaxuhao > mem.Maoxian)
            {
                gameObject.SetActive(false);
            }
        }

        // 5xx buttons compare their offset with MaoxianIFA. With MaoxianIFA 3, 503 stays and 504
        // is hidden, and 529 needs MaoxianIFA of at least 29.
        if (guanqiaxuhao >= 500 && guanqiaxuhao < 600)
        {
            if (guanqiaxuhao - 500 > mem.MaoxianIFA)
            {
                gameObject.SetActive(false);
            }
        }

        // 600-699 use MaoxianSnow the same way; 613 needs at least 13. 100-105, 200, 201, 300, 700
        // and 5000 fall in none of these ranges, so they are never hidden here.
        if (guanqiaxuhao >= 600 && guanqiaxuhao < 700)
        {
            if (guanqiaxuhao - 600 > mem.MaoxianSnow)
            {
                gameObject.SetActive(false);
            }
        }

        // The label chain is else-if, so the specific cases must come before the ranges. 49 is
        // caught before the final default and 529 before the 500-599 branch.
        if (guanqiaxuhao == 100)
        {
            transform.Find("Challenge_Window").Find("Text (TMP)").gameObject.GetComponent<TMP_Text>().SetText("随机植物", true);
        }
        else if (guanqiaxuhao == 101)
        {
            transform.Find("Challenge_Window").Find("Text (TMP)").gameObject.GetComponent<TMP_Text>().SetText("锤子舞会", true);
        }
        else if (guanqiaxuhao == 102)
        {
            transform.Find("Challenge_Window").Find("Text (TMP)").gameObject.GetComponent<TMP_Text>().SetText("孟德尔挑战", true);
        }
        else if (guanqiaxuhao == 103)
        {
            transform.Find("Challenge_Window").Find("Text (TMP)").gameObject.GetComponent<TMP_Text>().SetText("随机植物vs随机僵尸", true);
        }
        else if (guanqiaxuhao == 104)
        {
            transform.Find("Challenge_Window").Find("Text (TMP)").gameObject.GetComponent<TMP_Text>().SetText("锤僵尸3", true);
        }
        else if (guanqiaxuhao == 105)
        {
            transform.Find("Challenge_Window").Find("Text (TMP)").gameObject.GetComponent<TMP_Text>().SetText("种子雨VS\n随机礼盒", true);
        }
        else if (guanqiaxuhao == 49)
        {
            // 49 and 529 show the saved depth as stored, without adding 1.
            transform.Find("Challenge_Window").Find("Text (TMP)").gameObject.GetComponent<TMP_Text>().SetText("无穷：" + mem.wujinceng, true);
        }
        else if (guanqiaxuhao == 529)
        {
            transform.Find("Challenge_Window").Find("Text (TMP)").gameObject.GetComponent<TMP_Text>().SetText("A无穷：" + mem.wujinceng3, true);
        }
        else if (guanqiaxuhao == 200)
        {
            // 200 and 201 each show wujincengshu from their own file after a line break.
            transform.Find("Challenge_Window").Find("Text (TMP)").gameObject.GetComponent<TMP_Text>().SetText("草坪无尽： \n" + wujinData.wujincengshu, true);
        }
        else if (guanqiaxuhao == 201)
        {
            transform.Find("Challenge_Window").Find("Text (TMP)").gameObject.GetComponent<TMP_Text>().SetText("黑夜无尽： \n" + wujinData2.wujincengshu, true);
        }
        else if (guanqiaxuhao == 300)
        {
            transform.Find("Challenge_Window").Find("Text (TMP)").gameObject.GetComponent<TMP_Text>().SetText("高难挑战   ：", true);
        }
        else if (guanqiaxuhao >= 500 && guanqiaxuhao < 600)
        {
            // 5xx labels are 1-based: 505 shows A第6关.
            transform.Find("Challenge_Window").Find("Text (TMP)").gameObject.GetComponent<TMP_Text>().SetText("A第" + (guanqiaxuhao + 1 - 500) + "关", true);
        }
        else if (guanqiaxuhao >= 600 && guanqiaxuhao < 700)
        {
            // Also 1-based: 603 shows 雪~4.
            transform.Find("Challenge_Window").Find("Text (TMP)").gameObject.GetComponent<TMP_Text>().SetText("雪~" + (guanqiaxuhao + 1 - 600) + "", true);
        }
        else if (guanqiaxuhao >= 700)
        {
            // This branch catches 700, 5000 and any other index of 700 or more. It shows
            // wujinceng2 + 1, so depth 0 reads as 1.
            transform.Find("Challenge_Window").Find("Text (TMP)").gameObject.GetComponent<TMP_Text>().SetText("限." + (mem.wujinceng2+1) + "", true);
        }
        else
        {
            // Reached by 0 to 48 and any other index below 500 not listed above, showing index +
            // 1; 0 shows 第1关.
            transform.Find("Challenge_Window").Find("Text (TMP)").gameObject.GetComponent<TMP_Text>().SetText("第" + (guanqiaxuhao + 1) + "关", true);
        }
    }
    /// <summary>
    /// Tweens toward originalScale × hoverScale over duration seconds, about 185.06 per axis with
    /// the defaults.
    /// </summary>
    private void OnMouseEnter()
    {
        transform.DOScale(originalScale * hoverScale, duration).SetEase(easeType);
    }
    /// <summary>
    /// Tweens back to the fixed originalScale rather than to whatever scale the object had before
    /// the pointer entered.
    /// </summary>
    private void OnMouseExit()
    {
        transform.DOScale(originalScale, duration).SetEase(easeType);
    }
}
