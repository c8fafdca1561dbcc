using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using StandIn;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // J18 special levels: gift boxes, tombstones, the hammer, falling cards and the teshuState/BG layouts, through the
    // host's battle scene as the level select opens it.
    public class SpecialLevelTests : HostTest
    {
        static First Main => GameObject.Find("Main Camera").GetComponent<First>();
        static Planting PlantAt(int x, int y) =>
            GameObject.FindGameObjectsWithTag("LivePlant").Select(g => g.GetComponent<Planting>()).FirstOrDefault(p => p.x == x && p.y == y);
        // Temporary cards that have started (Start gives them their height and a sorting group).
        static CardClick[] Linshi => GameObject.FindGameObjectsWithTag("Card").Select(g => g.GetComponent<CardClick>())
            .Where(c => c.isLinshi && c.GetComponent<UnityEngine.Rendering.SortingGroup>() != null).ToArray();
        static SuijiLihe[] Boxes => Engine.Objects().Select(g => g.GetComponent<SuijiLihe>()).Where(b => b != null).ToArray();
        static string At(Vector3 p) => string.Format(CultureInfo.InvariantCulture, "{0} {1}", p.x, p.y);

        void Until(Func<bool> done, float seconds = 30)
        {
            for (float t = 0; !done(); t += 0.25f)
            {
                Assert.True(t < seconds, "timed out");
                Run("wait 0.25");
            }
        }

        // Opens every level as a player's progress would (save edited and rehashed), then restarts the program.
        void Unlock() => EditSave(d => d.Maoxian = 49);

        // Main menu -> the level's page -> the level; picks the cards when the level lets the player choose, and plays on.
        void Open(int level, params int[] cards)
        {
            Run("click Adventure");
            Run(level >= 600 ? new[] { "click ToSnow" } : level >= 100 ? new[] { "click Challenges" }
                : level >= 25 ? new[] { "click ToAdventure", "click NextLevels" } : new[] { "click ToAdventure" });
            Run($"click Level{level}", "wait 6");
            if (First.teshuState == 0)
            {
                foreach (int c in cards) Run($"click Card{c}(Clone)");
                Run("click SeedChooser_Button");
            }
            Until(() => First.gameState == 2);
        }

        // Answers the gift box's draws: each Random.Range(0, 13) gets the next branch, the draw right after it the case.
        sealed class Rigged : System.Random
        {
            readonly Queue<int> picks;
            bool armed;
            public Rigged(params int[] picks) => this.picks = new Queue<int>(picks);
            public override int Next(int min, int max)
            {
                if ((armed || min == 0 && max == 13) && picks.Count > 0) { armed = !armed; return picks.Dequeue(); }
                return base.Next(min, max);
            }
        }

        [Fact]
        public void GiftBoxesFallOnSnowLevelsAndAClickGivesOneOutcome()
        {
            Open(600, 5);
            Run("click Card5(Clone)", "click gezi_0_2");
            var wall = PlantAt(0, 2);
            Assert.Equal(0, Main.Sun);
            Main.nextWellen = 1000; // no wave while the outcomes are counted
            var first = Boxes.Single();
            float y = first.transform.position.y;
            Run("wait 0.5");
            Assert.True(first.transform.position.y < y);
            // Branch 4..12 then case 1 (two suns), 2 (30 bullets), 3 (plant shields); branch 0..3 then case 4 (three
            // zombies); last 6 (two temporary cards).
            UnityEngine.Random.rng = new Rigged(12, 1, 12, 2, 12, 3, 0, 4, 12, 6);
            var checks = new Action<int, int>[]
            {
                (sun, zombies) => Assert.Equal(sun + 50, Main.Sun),
                (sun, zombies) => Assert.True(GameObject.FindGameObjectsWithTag("zidan").Length >= 20),
                (sun, zombies) => Assert.True(wall.wudiTime > 8),
                (sun, zombies) => Assert.Equal(zombies + 3, GameObject.FindGameObjectsWithTag("Zombie").Length),
                (sun, zombies) => Assert.Equal(2, Linshi.Length),
            };
            foreach (var check in checks)
            {
                SuijiLihe box = null;
                Until(() => (box = Boxes.FirstOrDefault(b => b.transform.position.y < 3)) != null);
                int sun = Main.Sun, zombies = GameObject.FindGameObjectsWithTag("Zombie").Length;
                Run("click " + At(box.transform.position), "wait 0.6");
                Assert.True(box == null);
                check(sun, zombies);
            }
            UnityEngine.Random.rng = new System.Random();
        }

        [Fact]
        public void TombstonesStandWhereTheLevelPutsThemRefusePlantsShootAndBurst()
        {
            Unlock();
            Open(46, 5);
            Main.nextWellen = 1000; // no wave buries another cell meanwhile
            string look = Run();
            Assert.Equal(15, Main.mubeilist.Count);
            Assert.Contains("obj Mubei1(Clone) (3.6, -0.93)", look); // (5, 2), kind 1
            Assert.Contains("obj Mubei2(Clone) (-3.9, -2.48)", look); // (0, 3), kind 2
            // A tombstone's cell refuses the wall-nut; the held plant goes to the free cell beside the shooting tombstone.
            Run("click Card5(Clone)", "click gezi_3_0");
            Assert.Null(PlantAt(3, 0));
            Assert.Equal(50, Main.Sun);
            Run("click gezi_4_2", "wait 7");
            var wall = PlantAt(4, 2);
            Assert.True(wall.HP <= wall.maxHP - 60, $"{wall.HP}");
            // A kind-2 tombstone counts its hits and bursts into one small sun per hit and two suns.
            var burst = Main.mubeilist.First(m => m.x == 7 && m.y == 1);
            Assert.Equal(2, burst.id);
            var z = burst.GetComponent<Zombie>();
            z.TakeDamage(600, 0);
            z.TakeDamage(600, 0);
            Run("wait 1");
            Assert.True(burst == null);
            Assert.Equal(14, Main.mubeilist.Count);
            Assert.Equal(2 * 15 + 2 * 25, Main.Sun);
        }

        [Fact]
        public void TheHammerKillsTheZombieItIsClickedOn()
        {
            Open(104);
            Assert.Contains("text LevelText: 锤僵尸3", Run());
            var imp = Main.spawnZombie(16, 2);
            imp.transform.position = new Vector3(4, imp.transform.position.y, 0);
            var at = imp.transform.position + new Vector3(0, 0.5f, 0);
            Run("hover " + At(at), "wait 0.3", "click " + At(at), "wait 0.5");
            Assert.True(imp == null || imp.ZombieHp <= 0);
        }

        [Fact]
        public void FallingCardsArePickedAndPlantedWithoutSun()
        {
            Open(105);
            Assert.Equal(new[] { 25, 25, 17 }, GameObject.FindGameObjectsWithTag("Card").Where(g => !g.GetComponent<CardClick>().isLinshi)
                .Select(g => g.GetComponent<Cardproperties>().plantId));
            // A plain land plant's card that has come into view, apart from the others.
            CardClick card = null;
            Until(() => (card = Linshi.FirstOrDefault(c =>
            {
                var p = Main.plantId[c.GetComponent<Cardproperties>().plantId].GetComponent<Planting>();
                var pos = c.transform.position;
                return pos.y < 3 && p.plantState == 0 && p.huapenState == 0 && !p.nanguake && !p.isFly && p.ID != 64 && p.ID != 46 && p.ID != 25
                    && Linshi.All(o => o == c || Vector3.Distance(o.transform.position, pos) > 1.5f);
            })) != null);
            int sun = Main.Sun;
            Run("click " + At(card.transform.position));
            Assert.True(card == null);
            Assert.True(CardClick.isPlanting);
            // Placed (some plants act at once and leave the cell), and no sun paid.
            Run("click gezi_4_2");
            Assert.False(CardClick.isPlanting);
            Assert.Equal(sun, Main.Sun);
        }

        // The board and tray each teshuState and background lays out when the battle starts.
        [Fact]
        public void EachSpecialStateAndBackgroundLaysOutItsBoardAndTray()
        {
            Unlock();
            var expected = new Dictionary<int, string>
            {
                [100] = "tray 25,25,25,25,25,25,25,25; sun 1500; blocked 0; plants ; tombs 0", // teshu 1
                [101] = "tray 1,1,2,2,2,30,30,23; sun 100; blocked 0; plants ; tombs 0", // teshu 2
                [9] = "tray ; sun 0; blocked 0; plants 38:1; tombs 0", // teshu 4
                [14] = "tray 1,19,11,14,23,6,6,6; sun 150; blocked 0; plants ; tombs 0", // teshu 5
                [29] = "tray ; sun 0; blocked 0; plants 57:3 69:5; tombs 0", // teshu 8
                [15] = "tray 1; sun 50; blocked 25; plants ; tombs 0", // BG 2
                [30] = "tray 1; sun 50; blocked 45; plants 41:25; tombs 0", // BG 4
                [40] = "tray 1; sun 50; blocked 27; plants 50:1; tombs 15", // BG 6
            };
            foreach (var level in expected)
            {
                Restart();
                Open(level.Key, 1);
                var tray = GameObject.FindGameObjectsWithTag("Card").Select(g => g.GetComponent<CardClick>())
                    .Where(c => c.cardState == 1 && !c.isLinshi).OrderBy(c => c.transform.position.x).Select(c => c.GetComponent<Cardproperties>().plantId);
                var plants = GameObject.FindGameObjectsWithTag("LivePlant").GroupBy(g => g.GetComponent<Planting>().ID).OrderBy(g => g.Key)
                    .Select(g => $"{g.Key}:{g.Count()}");
                int blocked = GameObject.FindGameObjectsWithTag("gezi").Count(g => g.GetComponent<gezi>().PlantState == 2);
                Assert.Equal(level.Value, $"tray {string.Join(",", tray)}; sun {Main.Sun}; blocked {blocked}; plants {string.Join(" ", plants)}; tombs {Main.mubeilist.Count}");
            }
        }

        [Fact]
        public void APotGoesOnARoofCellAndAPlantIntoIt()
        {
            EditSave(d => { d.Maoxian = 49; d.scores = new[] { 0, 1, 5, 41 }; });
            Open(30, 41, 0);
            Main.Sun = 500;
            Assert.Equal(2, GameObject.Find("gezi_6_2").GetComponent<gezi>().PlantState);
            Run("click Card41(Clone)", "click gezi_6_2", "wait 0.5", "click Card0(Clone)", "click gezi_6_2", "wait 0.1");
            Assert.Equal(new[] { 0, 41 }, GameObject.FindGameObjectsWithTag("LivePlant").Select(g => g.GetComponent<Planting>())
                .Where(p => p.x == 6 && p.y == 2).Select(p => p.ID).OrderBy(i => i));
            // The pot marks the peashooter planted in it, not the peashooters to come.
            Assert.True(GameObject.FindGameObjectsWithTag("LivePlant").Select(g => g.GetComponent<Planting>()).Single(p => p.ID == 0).plantHavePot);
            Assert.False(Main.IDTakePlant(0).GetComponent<Planting>().plantHavePot);
        }

        [Fact]
        public void ATombstoneRefusesEverySeedButPlant151UntilItIsGone()
        {
            Unlock();
            Open(46, 5);
            var cell = GameObject.Find("gezi_3_0").GetComponent<gezi>();
            var canPlant = typeof(gezi).GetMethod("GetCanPlant", BindingFlags.NonPublic | BindingFlags.Instance);
            bool Can(int id) => (bool)canPlant.Invoke(cell, new object[] { gezi.GetGeziPlant(3, 0), Main.plantId[id].GetComponent<Planting>() });
            Assert.True(cell.thisHaveMubei);
            Assert.False(Can(0));
            Assert.False(Can(129)); // a flying plant too
            Assert.True(Can(151));
            Main.mubeilist.First(m => m.x == 3 && m.y == 0).GetComponent<Zombie>().TakeDamage(2000, 0);
            Run("wait 0.1");
            Assert.False(cell.thisHaveMubei);
            Assert.True(Can(0));
        }

        [Fact]
        public void TheHammerHitsOnlyTheFirstZombieInsideItsBox()
        {
            Open(104);
            var click = new Vector3(2, 0, 0);
            Vector3 hammer = click + new Vector3(0.15f, 0.8f, 0);
            Run("hover " + At(click), "wait 0.3");
            var imps = new[] { Main.spawnZombie(16, 1), Main.spawnZombie(16, 1) };
            // Puts the imps at these offsets from the hammer (the rest far off the lawn) and clicks.
            void Hit(params (float dx, float dy)[] spots)
            {
                for (int i = 0; i < imps.Length; i++)
                    imps[i].transform.position = i < spots.Length ? hammer + new Vector3(spots[i].dx, spots[i].dy, 0) : new Vector3(20, 0, 0);
                Run("click " + At(click), "wait 0.3");
            }
            // Just outside each edge: 0.8 right, 0.85 left, 0.5 and 2.9 below the hammer.
            foreach (var spot in new[] { (0.85f, -1f), (-0.9f, -1f), (0f, -0.45f), (0f, -2.95f) })
            {
                Hit(spot);
                Assert.Equal(imps[0].maxZombieHp, imps[0].ZombieHp);
            }
            // Two inside, by opposite corners: one blow kills only the first found.
            Hit((0.75f, -0.55f), (-0.8f, -2.85f));
            Assert.Single(imps, i => i == null || i.ZombieHp <= 0);
        }

        [Fact]
        public void ATemporaryCardPlantsFreeAndLeavesTheTrayCardReady()
        {
            Open(0, 0);
            var trayCard = GameObject.FindGameObjectsWithTag("Card").Single().GetComponent<Cardproperties>();
            Main.sunTime = -1000;
            Main.SpawnSkyPlantCard(0);
            Main.Sun = 0;
            CardClick card = null;
            Until(() => (card = Linshi.FirstOrDefault(c => c.transform.position.y < 3)) != null);
            Run("click " + At(card.transform.position), "click gezi_2_2", "wait 0.1");
            Assert.Equal(0, PlantAt(2, 2).ID);
            Assert.Equal(0, Main.Sun);
            Assert.Equal(0, trayCard.nowcoolDown);
            // The tray's own card still costs its sun and starts its cooldown.
            Main.Sun = 100;
            Run("click " + At(trayCard.transform.position), "click gezi_3_2", "wait 0.1");
            Assert.Equal(0, PlantAt(3, 2).ID);
            Assert.Equal(0, Main.Sun);
            Assert.True(trayCard.nowcoolDown > 0);
        }
    }
}
