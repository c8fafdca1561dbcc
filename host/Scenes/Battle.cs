// "SampleScene", the battle: built in code as the engine's scene file would hold it (blank art). Names the
// scripts look up are kept exactly; the layout follows the positions the scripts move things to.
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.Rendering;
using static Host.Build;

namespace Host
{
    /// <summary>
    /// Builds the battle scene in code and hands each script the objects it needs; CellX and RowY
    /// give the lawn geometry the 45 cells are placed on.
    /// </summary>
    internal static class Battle
    {
        // Lawn cells: column x and row y of each cell's centre (rows from the top, as the zombies' lanes).
        internal static float CellX(int x) => -3.9f + 1.5f * x;
        /// <summary>
        /// Row 0 is the top lane; the gaps between rows are not even (1.75, 1.85, 1.55, 1.8), so
        /// lanes cannot be computed from one step the way CellX computes columns.
        /// </summary>
        internal static readonly float[] RowY = { 2.7f, 0.95f, -0.9f, -2.45f, -4.25f };
        const float UiZ = 9.828633f; // the local depth the scripts give the tray, picker and start button

        internal static void SampleScene()
        {
            // This comes before every Prefabs call below (PlantCount, Cards, Mubeis, LaneCart and
            // the rest).
            Prefabs.Ensure();
            var camObj = Camera();
            camObj.transform.position = new Vector3(0.3209f, 0, -10);
            // The same First instance goes to bociText and Chuizi while the scene is built, but
            // its own fields are filled only at the end of the method, once every object they
            // point to exists.
            var first = camObj.With<First>();

            // The seed tray above the lawn, with its ten slots; it slides in when cards are chosen.
            var kacao = Obj("CardTray", camObj, -3.07f, 8, UiZ);
            kacao.With<BoxCollider>(b => b.size = new Vector3(11, 1.5f, 0.2f)); // behind the cards it holds
            kacao.With<SortingGroup>();
            // Slot i sits at x = -4.6 + 1.05·i, so slot 0 is at -4.6 and slot 9 at 4.85; the array
            // becomes seedChooseBottom.cardlans further down.
            var slots = Enumerable.Range(0, 10).Select(i => Obj($"选卡格 ({i})", kacao, -4.6f + 1.05f * i, 0)).ToArray();
            var cancelHint = Obj("CancelHint", kacao, 0, -1).Inactive();
            // The hint is made inactive before ConditionalSortingGroup receives it as ziwuti.
            kacao.With<ConditionalSortingGroup>(c => c.ziwuti = cancelHint);

            // The seed chooser: a slot for every card, named by its index, and the plant preview anchor.
            var xuanka = Obj("SeedChooser", camObj, -4.90849f, -10, UiZ);
            var content = Obj("SeedChooserContent", xuanka);
            int slotCount = Prefabs.PlantCount;
            // The grid has eight columns: index i goes to column i % 8 and row i / 8. For example,
            // i = 10 lands at x = -3.2 + 2.1 = -1.1 and y = 1.5 - 1.45 = 0.05, and the object is
            // named "10".
            for (int i = 0; i < slotCount; i++) Obj(i.ToString(), content, -3.2f + 1.05f * (i % 8), 1.5f - 1.45f * (i / 8));
            Obj("Almanac_PlantCard", xuanka, 6, 1.5f);
            Label("aaaaa", xuanka, 6, 3.2f);
            Label("bbbbb", xuanka, 6, -0.5f);
            var canvasCard = Obj("CanvasCard");
            // The card library lives on CanvasCard, outside the chooser, and the reverse-sort
            // button below receives this guanqiaStart as its kacao.
            var library = canvasCard.With<guanqiaStart>(g => g.cards = Prefabs.Cards());
            var sort = Obj("ReverseSort", xuanka, 1, 3.3f).Box(1, 0.6f).Sprite();
            sort.With<PaiXuAnniu>(p => { p.kacao = library; p.sprite = sort.GetComponent<SpriteRenderer>(); });
            Obj("Repick", xuanka, 3, 3.3f).Box(1.5f, 0.6f).With<chongxuan>();
            Anniu("LeaveLevel", xuanka, 17, 5, 3.3f, "返回选关");
            // The wheel scrolls the chooser once it has slid in (at y -0.93) until its last row is in view.
            var scrollbar = Obj("SeedScrollbar", xuanka, 7.5f, 0).With<UnityEngine.UI.Scrollbar>();
            Obj("SeedScroll", xuanka).With<GUNDONGTIAO>(g =>
            {
                // One Scrollbar fills both fields, so the target and the scrollbar that
                // GUNDONGTIAO reads are the same component.
                g.targetScrollbar = g.scrollbar = scrollbar;
                g.invertScroll = true;
                g.targetObject = content;
                g.minY = -0.93f;
                // The integer division counts the rows after the first. With 20 plants, (20 - 1) /
                // 8 = 2, so maxY = -3.5 + 2.9 - 1.5 = -2.1.
                g.maxY = -3.5f + 1.45f * ((slotCount - 1) / 8) - 1.5f;
            });

            // The start button, the lawn mower prefab and what the start shows.
            var xuankaanniu = Obj("SeedChooserHolder", camObj, 0.5732008f, -10, UiZ);
            var start = Obj("SeedChooser_Button", xuankaanniu).Box(3, 1).Sprite();
            start.With<AudioSource>();
            // The glow starts fully transparent (alpha 0).
            Obj("SeedChooser_Button_Glow", start).Sprite().GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);

            // Counters, the wave bar, banners.
            var sunText = Label("SunText", null, -4.92f, 4.17f);
            var coinBank = Obj("CoinBank").Inactive();
            var coinFrame = Obj("CoinBankFrame", coinBank, -3.9f, -4.4f);
            var coinText = Label("CoinText", coinBank, -3.774f, -4.28f);
            var bar = Obj("WaveBar", camObj, 3.5f, -10, UiZ);
            var fill = Obj("WaveFill", bar).Sprite();
            // An x scale of 0 makes the wave bar start empty; First receives this fill as
            // jindutiao.
            fill.transform.localScale = new Vector3(0, 1, 1);
            // The three flags sit at x 0.72, 0.24 and -0.24, with wellen values 9, 19 and 29.
            for (int w = 0; w < 3; w++) Obj("Flag" + w, bar, 0.72f - 0.48f * w, -0.1f).With<jindutiao>(j => j.wellen = 9 + 10 * w);
            var waveText = Label("WaveText", bar, -1.5f, 0);
            Obj("WaveCounter", bar).With<bociText>(b => { b.fs = first; b.text = waveText; });
            var textG = Obj("LevelLabel", camObj, 8, -4.6f, UiZ).Inactive();
            var levelText = Label("LevelText", textG, 0, 0);
            var zimu = Obj("Subtitle", canvasCard, 0, 1).Inactive();
            var zimuText = Label("SubtitleText", zimu, 0, 0);
            Obj("FinalWave", null, 0, 0).Sprite().GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
            Obj("yinxiao").With<AudioSource>();
            Obj("ausioPlayer").With<AudioSource>();
            var jack = Obj("xiaochou");
            // The AudioSource is added to the same object inside the lambda, and xiaochou's _au
            // gets that new component.
            jack.With<xiaochou>(j => j._au = jack.With<AudioSource>());

            // The lawn: 45 cells, tagged for the scripts that look them up, in front of plants for the mouse.
            var mubeis = Prefabs.Mubeis();
            for (int y = 0; y < 5; y++)
                for (int x = 0; x < 9; x++)
                {
                    // For example, cell x = 8, y = 4 is named gezi_8_4 and centred at (-3.9 + 12,
                    // -4.25) = (8.1, -4.25).
                    var cell = Obj($"gezi_{x}_{y}", null, CellX(x), RowY[y], 0, "gezi");
                    // The width of 1.5 matches the column step in CellX, so neighbouring cells
                    // meet edge to edge.
                    cell.With<BoxCollider>(b => { b.size = new Vector3(1.5f, 1.75f, 0.2f); b.center = new Vector3(0, 0, -1); });
                    cell.With<AudioSource>();
                    int cx = x, cy = y;
                    cell.With<gezi>(g => { g.geziX = cx; g.geziY = cy; g.Line = cy; g.mubeis = mubeis; });
                }
            var bg = Obj("Background", null, 2, 0, 5).Sprite();
            var gm3 = Obj("DecorationPlant", null, -6.5f, 3.5f);
            gm3.With<Animator>();
            Obj("tou", gm3).With<Animator>();
            // Find("tou") returns the child made on the line above, so "head" is nested as
            // DecorationPlant/tou/head.
            Obj("head", gm3.transform.Find("tou").gameObject).With<Animator>();

            // Shovel and glove, their banks.
            var chanzi1 = Obj("ShovelBank", null, 6.66f, 4.05f, -1).Box(1.2f, 1.2f).Inactive();
            chanzi1.With<AudioSource>();
            chanzi1.With<ShovelBank>(s => { s.id = 0; s.text = Obj("ShovelHint", chanzi1).Inactive(); });
            var chanzi2 = Obj("Shovel", null, 6.66f, 4.045f).Sprite().Inactive();
            // The renderer goes into Shovel's private sr field through reflection; id is set on
            // the component that With returns. Ids 0 and 1 pair the shovel and the glove with
            // their banks.
            chanzi2.With<Shovel>(s => Set(s, "sr", chanzi2.GetComponent<SpriteRenderer>())).id = 0;
            var shoutao1 = Obj("GloveBank", null, 8.18f, 4.05f, -1).Box(1.2f, 1.2f).Inactive();
            shoutao1.With<AudioSource>();
            shoutao1.With<ShovelBank>(s => { s.id = 1; s.text = Obj("GloveHint", shoutao1).Inactive(); });
            var shoutao2 = Obj("Glove", null, 8.18f, 4.045f).Sprite().Inactive();
            shoutao2.With<Shovel>(s => Set(s, "sr", shoutao2.GetComponent<SpriteRenderer>())).id = 1;

            // The buttons: pause, speed, the pause menu, the debug row.
            var caidanc = Obj("PauseMenu", null, 0, 0, -1).Inactive();
            var pause = Anniu("Pause", null, 0, 7.5f, -4.6f, "暂停");
            // Anniu sets only a local position with z = 0; with no parent, this line moves the
            // button to world z = -1.
            pause.transform.position = new Vector3(7.5f, -4.6f, -1);
            var speed = Anniu("Speed", null, 4, 5.3f, -4.6f, "点击加速");
            speed.transform.position = new Vector3(5.3f, -4.6f, -1);
            var anniu3 = Anniu("StopInvincible", null, 18, 3.1f, -4.6f, "关闭坚不可摧");
            anniu3.transform.position = new Vector3(3.1f, -4.6f, -1);
            // Pause, speed and resume (further down) all share speed's label as text2 and the
            // pause menu as caidanc. They start hidden, and seedChooseBottom receives them as
            // anniu1 and anniu2.
            foreach (var a in new[] { pause, speed })
            {
                a.caidanc = caidanc;
                a.text2 = speed.text;
                a.gameObject.SetActive(false);
            }
            anniu3.gameObject.SetActive(false);
            var resume = Anniu("Resume", caidanc, 1, 0, 1.5f, "继续");
            resume.caidanc = caidanc; resume.text2 = speed.text;
            Anniu("BackToLevels", caidanc, 2, 0, 0.5f, "返回选关");
            Anniu("Restart", caidanc, 3, 0, -0.5f, "重新开始");
            var reset = Anniu("EndlessReset", caidanc, 200, 0, -1.5f, "重置");
            // The reset count label is a child of the reset button, 0.4 below it.
            reset.text3 = Label("ResetCount", reset.gameObject, 0, -0.4f);
            var debug = new[]
            {
                Anniu("DebugCooldown", null, 5, -8, -1, "卡牌CD").gameObject,
                Anniu("DebugSun", null, 6, -8, -2, "放置阳光").gameObject,
                Anniu("DebugKill", null, 7, -8, -3, "必杀").gameObject,
            };
            foreach (var d in debug) d.With<gaonanziguan>(); // no debug buttons in the scored runs: 300, 200, 201

            // Win and loss.
            var baimu = Obj("WhiteCurtain", null, 0, 13, -2).Sprite();
            var trophy = Obj("trophy_hi_res", null, 0, 40).Box(1.5f, 1.5f).Sprite();
            // The trophy starts transparent at y 40, outside the default camera's view of y ±5.
            trophy.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
            trophy.With<Animator>();
            trophy.With<Wins>(w => { w.thisSr = trophy.GetComponent<SpriteRenderer>(); w.baimu = baimu; w.zuanshi = Prefabs.Blank("zuanshi"); w.qiandaizi = Blank<Sprite>("qiandaizi"); });
            var defeat = Obj("DefeatPanel", null, 0, 0, -1).Inactive();
            Label("DefeatText", defeat, 0, 2, "僵尸吃掉了你的脑子！");
            Anniu("DefeatRestart", defeat, 3, 0, 0.5f, "再试一次");
            Anniu("DefeatBack", defeat, 2, 0, -0.5f, "返回选关");
            // shibai gets the defeat panel and the pause and speed buttons as g0, g1 and g2.
            Obj("DefeatWatcher").With<shibai>(s => { s.g0 = defeat; s.g1 = pause.gameObject; s.g2 = speed.gameObject; });

            var hammer = Obj("Hammer", null, 0, 0, -0.5f);
            hammer.With<Animator>();
            hammer.With<AudioSource>();
            hammer.With<Chuizi>(c => c.fs = first);

            // This is set up after everything it refers to (pause, speed, anniu3, the shovel and
            // glove, the wave bar, the coin bank, the level label, the subtitle); LawnFront is
            // made here, inside the lambda.
            start.With<seedChooseBottom>(s =>
            {
                s.xiaotuiche = Prefabs.LaneCart();
                s.vanishEffect = Prefabs.Particle("CartEffect");
                s.anniu1 = pause.gameObject; s.anniu2 = speed.gameObject; s.anniu3 = anniu3.gameObject;
                s.ready1 = Prefabs.Blank("Ready"); s.ready2 = Prefabs.Blank("Set"); s.ready3 = Prefabs.Blank("Plant");
                s.xuanka = xuanka;
                s.xuanka2 = Obj("LawnFront", camObj, -0.3f, 0, UiZ);
                s.chanzi1 = chanzi1; s.chanzi2 = chanzi2; s.shoutao1 = shoutao1; s.shoutao2 = shoutao2;
                s.jindutiao = bar; s.coin = coinBank; s.textG = textG; s.text = levelText;
                s.cardlans = slots; s.zimu = zimu; s.zimutext = zimuText;
            });

            first.kacao = kacao; first.xuanka = xuanka; first.xuankaanniu = xuankaanniu;
            first.SunText = sunText; first.CoinText = coinText;
            first.jindutiao = fill;
            first.plantId = Prefabs.Plants();
            first.zombies = Prefabs.Zombies();
            // bgg holds eight blank sprites named BG0 to BG7.
            first.nowBG = bg; first.bgg = Enumerable.Range(0, 8).Select(i => Blank<Sprite>("BG" + i)).ToArray();
            first.gm3 = gm3;
            first.anniuGroup = debug;
            first.ziwuti3 = canvasCard;
            // What the tablet layout (save pingban) moves and scales for its taller view, by where First puts it.
            first.ziwuti1 = sunText.gameObject; first.ziwuti4 = zimu; first.ziwuti5 = bar; first.ziwuti6 = textG;
            first.ziwuti7 = chanzi1; first.ziwuti8 = chanzi2; first.ziwuti9 = hammer; first.ziwuti10 = shoutao1;
            first.ziwuti11 = coinFrame; first.ziwuti12 = coinText.gameObject;
            first.liheBG = Prefabs.GiftBox();
            first.vanishEffect = Prefabs.Blank("TombEffect");
            first.zimu = zimu;
            first.bg3ZombieZidan = Prefabs.ZombieBullet();
            // LawnSorting is a separate root object whose SortingGroup is handed to First.
            first.sortingGroup = Obj("LawnSorting").With<SortingGroup>();
        }
    }
}
