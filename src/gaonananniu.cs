/*
 * Each instance is one clickable difficulty option, and id 0 to 5 chooses its setting. Every click
 * steps its level cengji through a fixed cycle and writes the new level into the matching static
 * field of gaonan. Start reads that field back, so an option created later resumes the stored
 * level. Update redraws the label and sprite from cengji every frame.
 */
using TMPro;
using UnityEngine;

public class gaonananniu : MonoBehaviour
{
    public SpriteRenderer sr;
    public Sprite sp0;
    public Sprite sp1;
    public Sprite sp2;
    public Sprite sp3;
    public TMP_Text text;
    /// <summary>
    /// Chooses the setting and the gaonan field it writes; an id outside 0 to 5 makes clicks do
    /// nothing.
    /// </summary>
    public int id;
    /// <summary>
    /// Reachable values depend on id: 0 to 2 for id 0, 0 to 3 for ids 1 to 3, 0 or 6 for id 4, and
    /// 0, 2 or 3 for id 5.
    /// </summary>
    public int cengji;

    /// <summary>
    /// One static int per setting, shared by all options; each starts at zero, so every option
    /// begins at its first level.
    /// </summary>
    public static class gaonan {
        public static int sunNumber;//阳光生成
        public static int plantLiveNumber;//植物上限
        public static int cardListNumber;//卡槽数
        public static int sunStartNumber;//初始阳光数
        public static int DONTLY;//炼狱
        public static int ZombieSpeed;//僵尸速度
        public static int allNumber;
    }
    /// <summary>
    /// Each id has its own cycle; for example, id 5 goes 0, 2, 3 and back to 0. A cengji outside
    /// its cycle matches no case, stays unchanged and is still written to the field.
    /// </summary>
    private void OnMouseDown()
    {
        if (id == 0) {
            switch(cengji) {
                case 0:
                    cengji = 1;
                    break;
                case 1:
                    cengji = 2;
                    break;
                case 2:
                    cengji = 0;
                    break;
            }
            gaonan.sunNumber = cengji;
        }
        if (id == 1) {
            switch (cengji) {
                case 0:
                    cengji = 1;
                    break;
                case 1:
                    cengji = 2;
                    break;
                case 2:
                    cengji = 3;
                    break;
                case 3:
                    cengji = 0;
                    break;
            }
            gaonan.plantLiveNumber = cengji;


        }
        if (id == 2) {
            switch (cengji)
            {
                case 0:
                    cengji = 1;
                    break;
                case 1:
                    cengji = 2;
                    break;
                case 2:
                    cengji = 3;
                    break;
                case 3:
                    cengji = 0;
                    break;
            }
            gaonan.cardListNumber = cengji;
        }
        if (id == 3) {
            switch (cengji)
            {
                case 0:
                    cengji = 1;
                    break;
                case 1:
                    cengji = 2;
                    break;
                case 2:
                    cengji = 3;
                    break;
                case 3:
                    cengji = 0;
                    break;
            }
            gaonan.sunStartNumber = cengji;
        }
        // Toggles only between 0 and 6, so this setting adds 6 to the summed total in one step.
        if (id == 4) {
            switch (cengji)
            {
                case 0:
                    cengji = 6;
                    break;
                case 6:
                    cengji = 0;
                    break;
            }
            gaonan.DONTLY = cengji;
        }
        // Level 1 is skipped, so this setting adds 0, 2 or 3 to the total.
        if (id == 5) {
            switch (cengji)
            {
                case 0:
                    cengji = 2;
                    break;
                case 2:
                    cengji = 3;
                    break;
                case 3:
                    cengji = 0;
                    break;
            }
            gaonan.ZombieSpeed = cengji;
        }
    }
    /// <summary>
    /// Without this, a recreated option would show level 0 while the stored value stays nonzero,
    /// and its next click would overwrite that value.
    /// </summary>
    private void Start()
    {
        switch (id) {
            case 0:
                cengji = gaonan.sunNumber;
                break;
            case 1:
                cengji = gaonan.plantLiveNumber;
                break;
            case 2:
                cengji = gaonan.cardListNumber;
                break;
            case 3:
                cengji = gaonan.sunStartNumber;
                break;
            case 4:
                cengji = gaonan.DONTLY;
                break;
            case 5:
                cengji = gaonan.ZombieSpeed;
                break;
        }
    }
    /// <summary>
    /// Only the block matching cengji runs each frame. A level with no text for this id keeps the
    /// previous text but still swaps the sprite.
    /// </summary>
    private void Update()
    {
        if (cengji == 0)
        {
            if (id == 0)
            {
                text.text = "正常掉阳光";
            }
            if (id == 1)
            {
                text.text = "无种植限制";
            }
            if (id == 2)
            {
                text.text = "卡槽数正常";
            }
            if (id == 3)
            {
                text.text = "开局阳光100";
            }
            if (id == 4)
            {
                text.text = "无炼狱限制";
            }
            if (id == 5)
            {
                text.text = "僵尸速度正常";
            }
            sr.sprite = sp0;
        }
        if (cengji == 1) {
            if (id == 0)
            {
                text.text = "掉落小阳光";
            }
            if (id == 1)
            {
                text.text = "植物上限30颗";
            }
            if (id == 2)
            {
                text.text = "卡槽数-2";
            }
            if (id == 3)
            {
                text.text = "开局阳光75";
            }
            sr.sprite = sp1;
        }
        if (cengji == 2)
        {
            if (id == 0)
            {
                text.text = "不掉落阳光";
            }
            if (id == 1)
            {
                text.text = "植物上限25颗";
            }
            if (id == 2)
            {
                text.text = "卡槽数-3";
            }
            if (id == 3)
            {
                text.text = "开局阳光25";
            }
            if (id == 5)
            {
                text.text = "僵尸速度稍快";
            }
            sr.sprite = sp2;
        }
        if (cengji == 3)
        {
            if (id == 1)
            {
                text.text = "植物上限20颗";
            }
            if (id == 2)
            {
                text.text = "卡槽数-4";
            }
            if (id == 3)
            {
                text.text = "开局阳光0";
            }
            if (id == 5)
            {
                text.text = "僵尸速度快";
            }
            sr.sprite = sp3;
        }
        // Only id 4 reaches level 6, which reuses sp3, the sprite of the hardest level of the
        // other settings.
        if (cengji == 6)
        {
            if (id == 4)
            {
                text.text = "炼狱无法选卡";
            }
            sr.sprite = sp3;
        }
    }
}
