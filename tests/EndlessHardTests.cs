using System;
using System.IO;
using System.Linq;
using StandIn;
using TMPro;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // J16 endless floors, J17 hard mode: through the level selects, the "gaonan" scene and the battle.
    public class EndlessHardTests : HostTest
    {
        static First Main => GameObject.Find("Main Camera").GetComponent<First>();
        static int LivePlants => GameObject.FindGameObjectsWithTag("LivePlant").Length;
        GameStart.WujinData Wujin(string file) => JsonUtility.FromJson<GameStart.WujinData>(File.ReadAllText(SavePath(file)));

        static string LevelLabel(int level) =>
            Engine.Objects().First(g => g.name == "Level" + level).transform.Find("Challenge_Window").Find("Text (TMP)").GetComponent<TMP_Text>().text;

        // A player's endless file before the start: the floor, its sun, a peashooter at the left of each row, one small wave.
        void WriteFloor(string file, int floor, int sun)
        {
            var w = new GameStart.WujinData
            {
                wujinStart = true, wujincengshu = floor, sun = sun, healthChengShu = 1, YisuChengshu = 1,
                PlantID = new int[5], PlantX = new int[5], PlantY = new[] { 0, 1, 2, 3, 4 },
                trX = Enumerable.Repeat(-4.033f, 5).ToArray(), trY = new[] { 2.933f, 1.183f, -0.667f, -2.217f, -4.017f },
                LiveTime = new float[5], shootTime = Enumerable.Repeat(1.49f, 5).ToArray(), HP = Enumerable.Repeat(300, 5).ToArray(),
                level = new int[5], normalBools = new bool[5], isShadow = new bool[5], chuGuai = new[] { 0 }, chuShu = new[] { 1 },
            };
            File.WriteAllText(SavePath(file), JsonUtility.ToJson(w));
        }


        // Plays the level whose button is shown with one empty wave in place of its own (the floor counting and the
        // points are the win's, not the waves'), then takes the trophy.
        string WinWithOneEmptyWave(string button)
        {
            Run("click " + button);
            First.zombieChuguai = new[] { 0 };
            return Run("wait 6", "click SeedChooser_Button", "wait 28", "click trophy_hi_res", "wait 6");
        }

        [Fact]
        public void AnEndlessFloorWonIsSavedAndTheNextStartsWithItsPlantsUntilTheReset()
        {
            WriteFloor("wujin.json", 3, 200);
            Assert.Contains("text Text (TMP): 草坪无尽：  / 3", Run("click Adventure", "click Challenges", "wait 0.1"));
            Assert.Contains("tag LivePlant: 5", Run("click Level200", "wait 6"));
            Assert.Equal(200, Main.Sun);
            Assert.Contains("text LevelText: 草坪无尽 第4轮 | 僵尸血量1倍 | 僵尸移速1倍", Run("click SeedChooser_Button", "wait 10"));
            // The peas kill the one zombie; 5 s later the floor is written and the lawn reloads with it.
            Run("wait 35");
            var w = Wujin("wujin.json");
            Assert.Equal(4, w.wujincengshu);
            Assert.Equal(new[] { 0, 1, 2, 3, 4 }, w.PlantY.OrderBy(y => y));
            Assert.All(w.PlantID, id => Assert.Equal(0, id));
            Assert.Equal(4, First.wujincengshu);
            Assert.Equal(5, LivePlants);
            Assert.Equal(w.sun, Main.Sun);
            Assert.Equal(w.chuShu, First.zombieChuguai);
            // Ten presses of the reset in the pause menu delete the file; the main menu makes a new one.
            Run("wait 6", "click SeedChooser_Button", "wait 8", "click Pause");
            Run(Enumerable.Repeat("click EndlessReset", 10).ToArray());
            Assert.Equal(0, Wujin("wujin.json").wujincengshu);
            Assert.Contains("text Text (TMP): 草坪无尽：  / 0", Run("wait 0.1", "click Adventure", "click Challenges", "wait 0.1"));
        }

        [Fact]
        public void RandomEndlessLevelsCountAFloorEachWinAnd700ShowsItsBest()
        {
            EditSave(d => { d.Maoxian = 49; d.MaoxianIFA = 29; d.wujinceng2 = 4; d.wujinceng2Last = 4; d.CustomZombieList = new[] { 3 }; d.CustomSpawnNumber = new[] { 2, 5 }; });
            // The custom level plays the save's lists.
            Assert.Contains("text WaveText: 0/2", Run("click Adventure", "click Challenges", "click Level5000", "wait 6"));
            Assert.Equal(new[] { 3 }, First.chuguaiZombies);
            Restart();
            Run("click Adventure", "click ToAdventure", "click NextLevels");
            Assert.StartsWith("scene Xuanguan 5", WinWithOneEmptyWave("Level49"));
            Assert.Equal(1, Save().wujinceng);
            Run("click Continue", "wait 0.1", "click NextLevels");
            Assert.Equal("无穷：1", LevelLabel(49));
            Run("click Back2", "click ToIFA");
            WinWithOneEmptyWave("Level529");
            Assert.Equal(1, Save().wujinceng3);
            Run("click Continue", "wait 0.1");
            Assert.Equal("A无穷：1", LevelLabel(529));
            Run("click Back10", "click BackToMenu", "click More");
            WinWithOneEmptyWave("Level700");
            var save = Save();
            Assert.Equal((5, 5), (save.wujinceng2, save.wujinceng2Last));
            Assert.Equal(8 + 5 + 5 - 1, save.scores2.Distinct().Count());
            Assert.Contains("text BestFloor: 5", Run("click Continue", "wait 0.1", "click BackToMenu", "click More", "wait 0.1"));
            Assert.Equal("限.6", LevelLabel(700));
        }

        [Fact]
        public void HardModeButtonsCycleTheirRulesAndLevel300PlaysAndRecordsThem()
        {
            string look = Run("click HardMode", "click SunDrops", "click PlantLimit", "click PlantLimit", "click PlantLimit", "click TraySize",
                "click StartSun", "click StartSun", "click BannedPlants", "click ZombieSpeed", "wait 0.1");
            foreach (var t in new[] { "SunDrops: 掉落小阳光", "PlantLimit: 植物上限20颗", "TraySize: 卡槽数-2", "StartSun: 开局阳光25",
                "BannedPlants: 炼狱无法选卡", "ZombieSpeed: 僵尸速度稍快" }) Assert.Contains("text " + t.Replace(":", "Text:"), look);
            Assert.Contains("text Points: 15", look);
            // Each rule wraps round to its first step.
            look = Run("click BannedPlants", "click ZombieSpeed", "click ZombieSpeed", "wait 0.1");
            Assert.Contains("text BannedPlantsText: 无炼狱限制", look);
            Assert.Contains("text ZombieSpeedText: 僵尸速度正常", look);
            Assert.Contains("text Points: 7", look);
            // Level 300 starts with the chosen sun and its points; a win records them and goes to the main menu.
            look = Run("click Level300", "wait 6", "click SeedChooser_Button", "wait 10");
            Assert.Contains("text LevelText: 高难挑战 7点", look);
            Assert.Equal(25, Main.Sun);
            First.zombieChuguai = new[] { 0 };
            Run("wait 20");
            Assert.True(Main.Sun > 25 && (Main.Sun - 25) % 15 == 0, $"sun {Main.Sun}"); // small sky sun, 15 each
            Assert.StartsWith("scene Zhucaidan", Run("click trophy_hi_res", "wait 15"));
            Assert.Contains("\"Adianshu\":7", File.ReadAllText(SavePath("wjdata.json")));
            // Coming back, the buttons show the rules kept.
            Assert.Contains("text PlantLimitText: 植物上限20颗", Run("click HardMode", "wait 0.1"));
        }

        [Fact]
        public void EachEndlessFloorGetsTheStrengthOfItsNumber()
        {
            // Floors 8 to 10 keep the wave sizes the file held; each lawn writes its own file.
            WriteFloor("wujin2.json", 8, 100);
            Run("click Adventure", "click Challenges", "click Level201", "wait 6", "click SeedChooser_Button", "wait 22");
            // From floor 5 the waves come 10 to 20 s apart, by this lawn's own floor (the day lawn's is 0).
            Assert.Equal(1, Main.wellen);
            Assert.InRange(Main.nextWellen, 10f, 20f);
            Run("wait 23");
            var night = Wujin("wujin2.json");
            Assert.Equal((9, 1, 1f), (night.wujincengshu, night.healthChengShu, night.YisuChengshu));
            Assert.Equal(new[] { 1 }, night.chuShu);
            Assert.Equal(2, First.BG);
            Assert.Equal(0, Wujin("wujin.json").wujincengshu);
            // Past floor 300 the zombies have three times the health and twice the speed, the waves 399 weight but the last.
            WriteFloor("wujin.json", 300, 100);
            Restart();
            Run("click Adventure", "click Challenges", "click Level200", "wait 6", "click SeedChooser_Button", "wait 45");
            var day = Wujin("wujin.json");
            Assert.Equal((301, 3, 2f), (day.wujincengshu, day.healthChengShu, day.YisuChengshu));
            Assert.Equal(Enumerable.Repeat(399, 19).Append(10), day.chuShu);
            Assert.Equal((3, 2f), (First.HelthCheng, First.WalkSpeed));
        }

        [Fact]
        public void Level300AppliesTheTraySunPlantAndSpeedRulesAndOnlyThere()
        {
            EditSave(d => d.scores = new[] { 0, 1, 5, 2, 3, 4, 6, 7, 32, 46 });
            Run("click HardMode", "click SunDrops", "click SunDrops", "click TraySize", "click TraySize", "click TraySize", "click BannedPlants",
                "click PlantLimit", "click PlantLimit", "click PlantLimit", "click ZombieSpeed", "click ZombieSpeed", "click Level300", "wait 6");
            // A tray of six; the banned cards cannot be picked.
            Run("click Card32(Clone)", "click Card46(Clone)");
            Assert.Equal(0, First.nowGezi);
            foreach (int c in new[] { 0, 1, 5, 2, 3, 4, 6 }) Run($"click Card{c}(Clone)");
            Assert.Equal(6, First.nowGezi);
            // No debug buttons in a scored run.
            Assert.DoesNotContain("obj DebugKill", Run("click SeedChooser_Button", "wait 10"));
            // Twenty plants at most.
            Main.Sun = 1000;
            for (int i = 0; i < 19; i++) gezi.plantPlant(2 + i % 7, i / 7, 5);
            Run("click Card0(Clone)", "click gezi_0_3", "click Card1(Clone)", "click gezi_0_4", "wait 0.1");
            Assert.Equal(20, LivePlants);
            Assert.Equal(900, Main.Sun);
            // Zombies walk 1.2 x 1.3 times as fast (a plain one walks 1 to 1.3); no sun falls from the sky.
            var z = Main.spawnZombie(0, 4);
            Run("wait 20");
            Assert.InRange(z.walkSpeed, 1.559f, 2.03f);
            Assert.Equal(900, Main.Sun);
            // The rules stay with level 300: level 0 keeps its ten cards, its sky sun and its debug buttons.
            Run("click Pause", "click BackToLevels", "click Level0", "wait 6");
            foreach (int c in new[] { 0, 1, 5, 2, 3, 4, 6, 7, 32 }) Run($"click Card{c}(Clone)");
            Assert.Equal(9, First.nowGezi);
            Assert.Contains("obj DebugKill", Run("click SeedChooser_Button", "wait 10"));
            int sun = Main.Sun;
            Run("wait 20");
            Assert.True(Main.Sun >= sun + 25, $"{sun} -> {Main.Sun}");
        }
    }
}
