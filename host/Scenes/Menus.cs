// The menu scenes, built in code as the engine's scene files would hold them (blank art).
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;
using static Host.Build;

namespace Host
{
    internal static class Menus
    {
        // "Zhucaidan": the main menu, with the settings overlay (caidan) that the settings button opens.
        internal static void Zhucaidan()
        {
            Camera();
            Obj("GameStart").With<GameStart>(); // re-creates wujin.json / wujin2.json after the endless reset deletes one
            var caidan = Obj("Settings").Inactive();
            Kaishi("Adventure", null, 0, -4, 2, caidan);
            Kaishi("Almanac", null, 14, -4, 1, caidan);
            Kaishi("HardMode", null, 2, -4, 0, caidan);
            var shop = Obj("Shop", null, -4, -1).Box(2, 0.8f).Sprite();
            shop.With<AudioSource>();
            shop.With<shopEnter>(s =>
            {
                s.caidan = caidan;
                s.wenzi = Obj("wenzi", shop).With<Animator>();
                s.mojing = Obj("mojing", shop).With<Animator>();
            });
            Anniu("More", null, 99, -4, -2, "更多模式");
            Anniu("SettingsButton", null, 21, -4, -3, "设置", caidan);
            Anniu("QuitButton", null, 999, -4, -4, "退出游戏");
            Obj("QQqun", null, 4, -4).With<QQqun>().gameObject.Text("加入QQ群");
            var tip = Label("Tip", null, 3, 4);
            Obj("Tips").With<tips>(t => { t.text = tip; t.texts = new[] { "提示：向日葵产出阳光", "提示：坚果墙能挡住僵尸", "提示：豌豆射手攻击同一行的僵尸" }; });
            nanduLabel("Difficulty", null, 3, 3);

            // The settings overlay.
            Anniu("CloseSettings", caidan, 22, 4, 4, "关闭", caidan);
            // Full screen and resolution work on every desktop player; WinAnIos only swaps the platform note.
            Anniu("FullScreen", caidan, 23, 4, 3, "全屏");
            Anniu("Resolution", caidan, 24, 4, 2, "分辨率");
            var resolutionLabel = Label("ResolutionLabel", caidan, 7, 2);
            resolutionLabel.gameObject.With<fenbianlv>(f => f.text = resolutionLabel);
            Obj("WinAnIos", caidan).With<WinAnIos>(w =>
            {
                w.win1 = Label("WindowsNote", caidan, 7, 4, "Windows版").gameObject.Inactive();
                w.win2 = Obj("win2", caidan).Inactive(); w.win3 = Obj("win3", caidan).Inactive(); w.win4 = Obj("win4", caidan).Inactive();
                w.a1 = Label("PlatformNote", caidan, 7, 4, "非Windows版").gameObject; w.a2 = Obj("a2", caidan); w.a3 = Obj("a3", caidan);
            });
            Anniu("Tablet", caidan, 25, 4, 1, "平板模式");
            var tabletLabel = Label("TabletLabel", caidan, 7, 1);
            tabletLabel.gameObject.With<nanduxianshi2>(n => n.text = tabletLabel);
            Anniu("TrayCover", caidan, 26, 4, 0, "");
            Anniu("HealthBars", caidan, 27, 4, -1, "");
            Anniu("TreeEffect", caidan, 28, 4, -2, "");
            Anniu("DifficultyCycle", caidan, 31, 4, -3, "切换难度");
            Anniu("DebugToggle", caidan, 8, 7, -1, "Debug ： 关"); // First.zuobi: the battle's debug buttons
            nanduLabel("DifficultyLabel", caidan, 7, -3);
            var audio = Obj("Audio", caidan);
            audio.With<AudioManager>(a =>
            {
                a.masterMixer = Blank<AudioMixer>("Master");
                a.musicSlider = SliderBar("MusicSlider", audio, 1, -4, "音乐");
                a.sfxSlider = SliderBar("SfxSlider", audio, 1, -4.6f, "音效");
            });
            var wipe = Obj("WipeSave", caidan, 4, -4).Box(2, 0.6f);
            wipe.With<cundangshan>(c => c.text = wipe.Text());
        }

        static void nanduLabel(string name, GameObject parent, float x, float y)
        {
            var label = Label(name, parent, x, y);
            label.gameObject.With<nanduxianshi>(n => n.text = label);
        }

        // A UI slider 3 wide (value 0 at its left end, 1 at its right), with its caption.
        static Slider SliderBar(string name, GameObject parent, float x, float y, string caption)
        {
            Label(name + "Caption", parent, x - 2.2f, y, caption);
            var go = Obj(name, parent, x, y).Box(3, 0.4f).Sprite();
            go.With<SliderDrag>();
            return go.With<Slider>();
        }

        // "Xuanguan": the level select. FirstXuanguan shows the page FirstXuanguan.yemian names: 0 start,
        // 1 difficulty, 2 adventure (two halves swapped by MaoXianNext), 10 IF-A levels, 12 snow levels.
        internal static void Xuanguan()
        {
            Camera();
            var pages = new GameObject[13];
            var start = pages[0] = Obj("Page0");
            var difficulty = pages[1] = Obj("Page1").Inactive();
            var adventure = pages[2] = Obj("Page2").Inactive();
            var ifa = pages[10] = Obj("Page10").Inactive();
            var snow = pages[12] = Obj("Page12").Inactive();
            Obj("Pages").With<FirstXuanguan>(f => f.yemianList = pages);

            Fanye("ToDifficulty", start, 1, difficulty, -4, 2, "难度");
            Fanye("ToAdventure", start, 2, adventure, 0, 2, "冒险模式");
            Titled(Kaishi("ToIFA", start, 17, 4, 2), "IF-A");
            Titled(Kaishi("ToSnow", start, 18, -4, 0), "雪地");
            Titled(Kaishi("Challenges", start, 11, 0, 0), "挑战模式");
            Titled(Kaishi("BackToMenu", start, 10, 0, -4), "返回主菜单");

            Anniu("Easy", difficulty, 11, -4, 1, "简单");
            Anniu("Normal", difficulty, 12, 0, 1, "正常");
            Anniu("Hard", difficulty, 13, 4, 1, "困难");
            var now = Label("DifficultyNow", difficulty, 0, 3);
            now.gameObject.Sprite().With<nanduxianshi1>(n =>
            {
                n.text = now;
                n.spriteRenderer = now.GetComponent<SpriteRenderer>();
                n.sprite1 = Blank<Sprite>("正常"); n.sprite2 = Blank<Sprite>("简单"); n.sprite3 = Blank<Sprite>("困难");
            });
            Fanye("Back1", difficulty, 0, start, 0, -4, "返回");

            var first = LevelGrid(adventure, "Levels0", 0, 25, 5);
            var second = LevelGrid(adventure, "Levels25", 25, 25, 5).Inactive();
            var next = Obj("NextLevels", adventure, 7, -4).Box(2, 0.8f).Sprite();
            next.With<MaoXianNext>(m => { m.a = first; m.b = second; });
            Label("NextLevelsText", next, 0, 0, "翻页");
            Fanye("Back2", adventure, 0, start, 0, -4, "返回");

            LevelGrid(ifa, "Levels500", 500, 30, 6);
            Fanye("Back10", ifa, 0, start, 0, -4, "返回");
            LevelGrid(snow, "Levels600", 600, 14, 5);
            Fanye("Back12", snow, 0, start, 0, -4, "返回");
        }

        // "Xuanguan 1": the challenge levels, the two endless lawns and the custom level.
        internal static void Xuanguan1()
        {
            Camera();
            var grid = Grid(null, "Levels");
            int[] levels = { 100, 101, 102, 103, 104, 105, 200, 201, 5000 };
            for (int i = 0; i < levels.Length; i++) Level(grid, levels[i], -6 + 3 * (i % 5), 2 - 2 * (i / 5));
            Titled(Kaishi("BackToLevels", null, 13, -3, -4), "返回选关");
            Titled(Kaishi("BackToMenu", null, 10, 3, -4), "返回主菜单");
        }

        // "Xuanguan 2" (the main menu's more-modes button): the limited endless level 700 and its best floor.
        internal static void Xuanguan2()
        {
            Camera();
            Level(Grid(null, "Levels"), 700, 0, 1);
            Label("BestFloorTitle", null, -1, -1, "最高层数：");
            var best = Label("BestFloor", null, 1, -1);
            best.gameObject.With<huoqutongguanceng>(h => h.text = best);
            Titled(Kaishi("BackToMenu", null, 10, 0, -4), "返回主菜单");
        }

        // "图鉴界面": the almanac menu.
        internal static void Tujian()
        {
            Camera();
            Titled(Kaishi("PlantAlmanac", null, 15, -3, 1), "植物图鉴");
            Titled(Kaishi("ZombieAlmanac", null, 16, 3, 1), "僵尸图鉴");
            Titled(Kaishi("BackToMenu", null, 10, 0, -4), "返回主菜单");
        }

        static void Titled(kaishimaoxian k, string title) => Label(k.name + "Text", k.gameObject, 0, 0, title);

        // A page flip: records the page and swaps the shown page for this one's own.
        static void Fanye(string name, GameObject page, int yemian, GameObject to, float x, float y, string title)
        {
            var go = Obj(name, page, x, y).Box(2, 0.8f).Sprite();
            go.With<fanye>(f => { f.yemian = yemian; f.mine = page; f.click = to; });
            Label(name + "Text", go, 0, 0, title);
        }

        // The level buttons are scaled 159.5376 as guanqiaClick expects, so they sit under a holder scaled back.
        const float LevelScale = 159.5376f;

        static GameObject Grid(GameObject parent, string name)
        {
            var grid = Obj(name, parent);
            grid.transform.localScale = Vector3.one * (1 / LevelScale);
            return grid;
        }

        static GameObject LevelGrid(GameObject page, string name, int first, int count, int columns)
        {
            var grid = Grid(page, name);
            float left = -1.5f * (columns - 1);
            for (int i = 0; i < count; i++) Level(grid, first + i, left + 3 * (i % columns), 3 - 1.5f * (i / columns));
            return grid;
        }

        // A level button "Level<index>": guanqiaClick with its label at Challenge_Window/Text (TMP), 2.4 x 1 in the world.
        static void Level(GameObject grid, int index, float x, float y)
        {
            var go = Obj("Level" + index, grid, x * LevelScale, y * LevelScale).Box(2.4f, 1).Sprite();
            go.transform.localScale = Vector3.one * LevelScale;
            go.With<guanqiaClick>(g => g.guanqiaxuhao = index);
            Label("Text (TMP)", Obj("Challenge_Window", go).Sprite(), 0, 0);
        }
    }

    // The engine's UI slider: a press or drag on its box sets the value from the pointer's x, 0 at the left end.
    internal sealed class SliderDrag : MonoBehaviour
    {
        void OnMouseDown() => Set();
        void OnMouseDrag() => Set();

        void Set()
        {
            var (min, max) = GetComponent<BoxCollider>().Box();
            float x = UnityEngine.Camera.main.ScreenToWorldPoint(Input.mousePosition).x;
            GetComponent<Slider>().value = Mathf.Clamp01((x - min.x) / (max.x - min.x));
        }
    }
}
