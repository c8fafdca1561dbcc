/*
 * Plays the first level, and a few others, through the host's battle scene. StartLevel0 walks the
 * menus to level 0, picks cards and starts the battle. Plant clicks a card and then the grid cell
 * named gezi_x_y. Between commands, the tests reach into the game's objects to set up cases and
 * check results: the First script on the main camera (sun, waves, spawnZombie), the static fields
 * of First, ShovelBank and Time. Save and EditSave read and change the save file. Waits in Run
 * advance game time, so every check on cooldowns, sun, waves or damage depends on the seconds
 * waited before it.
 */
using System.IO;
using System.Linq;
using StandIn;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // J3-J13: the first level from the level select to a win or a loss, through the host's battle scene.
    public class BattleTests : HostTest
    {
        /// <summary>
        /// The First script on the main camera, looked up again on each use because a scene change
        /// replaces the camera.
        /// </summary>
        static First Main => GameObject.Find("Main Camera").GetComponent<First>();
        static Planting[] Plants => GameObject.FindGameObjectsWithTag("LivePlant").Select(g => g.GetComponent<Planting>()).ToArray();
        /// <summary>
        /// Null when no live plant stands on cell (x, y). The tests use that to tell a refused
        /// planting from an accepted one.
        /// </summary>
        static Planting PlantAt(int x, int y) => Plants.FirstOrDefault(p => p.x == x && p.y == y);

        // Main menu -> level select -> level 0; picks the given cards and starts the battle.
        string StartLevel0(params int[] cards)
        {
            // The first 6 s wait lets the level reach its card chooser before cards are clicked.
            // The second, after the start button, lets the battle begin before the caller acts.
            Run("click Adventure", "click ToAdventure", "click Level0", "wait 6");
            foreach (int c in cards) Run($"click Card{c}(Clone)");
            return Run("click SeedChooser_Button", "wait 6");
        }

        /// <summary>
        /// No wait follows the clicks, so the caller's checks see the state right after the cell is
        /// clicked.
        /// </summary>
        string Plant(int card, int x, int y) => Run($"click Card{card}(Clone)", $"click gezi_{x}_{y}");

        [Fact]
        public void LevelSelectOpensTheFirstLevelWithItsRules()
        {
            string look = Run("click Adventure", "click ToAdventure", "click Level0", "wait 6");
            Assert.StartsWith("scene SampleScene", look);
            Assert.Equal(0, First.guanqiaxuhao);
            Assert.Equal(new[] { 0 }, First.chuguaiZombies);
            Assert.Equal(10, First.zombieChuguai.Length);
            Assert.Contains("text WaveText: 0/10", look);
            Assert.Contains("tag Card: 3", look);
            Assert.StartsWith("scene Xuanguan", Run("click LeaveLevel", "wait 0.1"));
        }

        [Fact]
        public void WhatTheCameraDoesNotShowTakesNoClick()
        {
            StartLevel0();
            // The trophy object exists but is not on camera. The host logs that it has nothing to
            // point at, and the level is neither won nor counted in the save.
            Run("click trophy_hi_res", "click 0 40", "wait 15");
            Assert.Contains("nothing to point at: trophy_hi_res", Log);
            Assert.False(Main.isWin);
            Assert.StartsWith("scene SampleScene", Run());
            Assert.Equal(0, Save().Maoxian);
        }

        [Fact]
        public void TheTabletLayoutStartsAndPlaysTheBattle()
        {
            // With the tablet flag set in the save, the battle uses an orthographic size of 5.8
            // and moves the shovel bank to (7, 4.55). Planting must still work in that layout.
            EditSave(d => d.pingban = true);
            StartLevel0(1);
            Assert.Equal(2, First.gameState);
            Assert.Equal(5.8f, Camera.main.orthographicSize);
            Assert.Equal(new Vector3(7, 4.55f, 0), GameObject.Find("ShovelBank").transform.position);
            Plant(1, 0, 2);
            Assert.NotNull(PlantAt(0, 2));
        }

        [Fact]
        public void TheDebugToggleBringsTheDebugButtonsIntoTheBattle()
        {
            // The settings toggle sets First.zuobi before the level opens, so the battle shows the
            // DebugKill button. A zombie counts as killed if it is either destroyed or at zero
            // health.
            Run("click SettingsButton", "click DebugToggle", "click CloseSettings");
            Assert.True(First.zuobi);
            StartLevel0();
            var z = Main.spawnZombie(0, 2);
            Run("click DebugKill", "wait 1");
            Assert.True(z == null || z.ZombieHp <= 0);
        }

        [Fact]
        public void Plant145MakesCoinsEvery45Seconds()
        {
            // The save is given card 145 as owned, so that card can be picked in the chooser.
            EditSave(d => d.scores = new[] { 0, 1, 5, 145 });
            StartLevel0(145);
            Plant(145, 2, 2);
            var p = PlantAt(2, 2);
            Run("wait 30");
            Assert.True(p.liveTime > 29, $"{p.liveTime}");
            Run("wait 16");
            // liveTime is past 29 at 30 s but under 2 at 46 s. It must therefore have started
            // again at around 45 s, which is when the coin is made.
            Assert.True(p.liveTime < 2, $"{p.liveTime}");
        }

        [Fact]
        public void ChosenCardsGoToTheTrayAndCanBeReturnedBeforeTheStart()
        {
            Run("click Adventure", "click ToAdventure", "click Level0", "wait 6", "click Card0(Clone)", "click Card1(Clone)", "wait 0.5");
            // nowGezi counts the cards in the tray. Clicking Card0 again returns it, and Card1
            // moves up into the first slot.
            Assert.Equal(2, First.nowGezi);
            Assert.Equal("选卡格 (0)", GameObject.Find("Card0(Clone)").transform.parent.name);
            Run("click Card0(Clone)", "wait 0.5");
            Assert.Equal(1, First.nowGezi);
            Assert.Equal("选卡格 (0)", GameObject.Find("Card1(Clone)").transform.parent.name);
            // A quick second click on the start button starts nothing more: one cart a row.
            string look = Run("click SeedChooser_Button", "click SeedChooser_Button", "wait 6");
            Assert.Equal(2, First.gameState);
            Assert.Contains("tag Card: 1", look);
            // Five lane carts, one per row, show that the second start click did not run the start
            // a second time.
            Assert.Equal(5, Engine.Objects().Count(g => g.name == "LaneCart(Clone)"));
        }

        [Fact]
        public void PlantingPaysSunStartsTheCooldownAndRespectsTheCell()
        {
            StartLevel0(0, 1);
            int sun = Main.Sun;
            Plant(1, 0, 2);
            // The sunflower card (1) costs 50. After this first planting, the card is cooling
            // down.
            Assert.Equal(sun - 50, Main.Sun);
            Assert.NotNull(PlantAt(0, 2));
            // The card cools down: a second sunflower at once is refused.
            Plant(1, 0, 3);
            Assert.Null(PlantAt(0, 3));
            // An occupied cell refuses another plant, and the sun stays.
            sun = Main.Sun;
            Plant(0, 0, 2);
            Assert.Equal(sun, Main.Sun);
            Assert.Equal(1, Plants.Count(p => p.x == 0 && p.y == 2));
            // Without the sun a card cannot be picked up.
            Main.Sun = 99;
            Plant(0, 1, 2);
            Assert.Null(PlantAt(1, 2));
            Assert.Equal(99, Main.Sun);
        }

        [Fact]
        public void SkySunAndSunflowersAddToTheSun()
        {
            StartLevel0(1);
            Plant(1, 0, 0);
            int sun = Main.Sun;
            Run("wait 30");
            // The sky drops one every ~9 s and the sunflower makes one after 24 s.
            Assert.True(Main.Sun >= sun + 75, $"{sun} -> {Main.Sun}");
        }

        [Fact]
        public void AShooterKillsTheZombiesOfItsRowAndAWallIsEaten()
        {
            StartLevel0(0, 5);
            Plant(0, 1, 2);
            Plant(5, 8, 4);
            var wall = PlantAt(8, 4);
            // One zombie in each of rows 2, 0 and 4. Only row 2 has a shooter, so its zombie dies
            // and the row 0 zombie keeps full health. The row 4 zombie stops at the wall and eats
            // it, so the wall's HP drops while that zombie's own health stays full.
            var shot = Main.spawnZombie(0, 2);
            var passer = Main.spawnZombie(0, 0);
            var biter = Main.spawnZombie(0, 4);
            Run("wait 30");
            Assert.True(shot == null || shot.ZombieHp <= 0);
            Assert.Equal(passer.maxZombieHp, passer.ZombieHp);
            Assert.True(wall.HP < wall.maxHP, $"wall {wall.HP}");
            Assert.Equal(biter.maxZombieHp, biter.ZombieHp);
        }

        [Fact]
        public void ACherryBombHitsTheZombiesAroundIt()
        {
            // A save that owns the cherry bomb (card 10), written with its hash as the game does.
            EditSave(d => d.scores = new[] { 0, 1, 5, 10 });
            StartLevel0(10);
            var near = new[] { Main.spawnZombie(0, 1), Main.spawnZombie(0, 2), Main.spawnZombie(0, 3) };
            var far = Main.spawnZombie(0, 4);
            // All four zombies are moved to x = 4 in their own rows. The bomb planted at column 5,
            // row 2 then reaches rows 1 to 3 but not row 4.
            foreach (var z in near.Append(far)) z.transform.position = new Vector3(4, z.transform.position.y, 0);
            Plant(10, 5, 2);
            Run("wait 2");
            Assert.All(near, z => Assert.True(z == null || z.ZombieHp <= 0));
            Assert.Equal(far.maxZombieHp, far.ZombieHp);
        }

        [Fact]
        public void AHurtZombieLosesItsArmThenItsHeadAndMayDropACoin()
        {
            StartLevel0();
            var z = Main.spawnZombie(0, 2);
            // coinPt is set to 100 so that a coin is expected on death. Each 100-damage hit takes
            // off one more part: the outer arm, then the head, then the rest of the zombie.
            z.coinPt = 100;
            Run("wait 0.1");
            z.TakeDamage(100, 0, true);
            Run("wait 0.1");
            Assert.Null(z.transform.Find("ZOMBIE_OUTERARM_HAND"));
            Assert.NotNull(z.transform.Find("ZOMBIE_HEAD"));
            z.TakeDamage(100, 0, true);
            Run("wait 0.1");
            Assert.Null(z.transform.Find("ZOMBIE_HEAD"));
            z.TakeDamage(100, 0, true);
            Run("wait 2");
            var save = Save();
            // The coin dropped is collected into the save within 2 s and adds at least 10.
            Assert.True(save.coin >= 10, $"coin {save.coin}");
        }

        [Fact]
        public void WavesComeWithTheProgressBarAndWaveText()
        {
            StartLevel0();
            Run("wait 15");
            Assert.True(Main.wellen >= 1);
            Assert.Contains($"text WaveText: {Main.wellen}/10", Run());
            Assert.True(GameObject.FindGameObjectsWithTag("Zombie").Length >= 1);
            Assert.True(Main.jindutiao.transform.localScale.x > 0);
        }

        [Fact]
        public void ADiggerThatMeetsPlant78ComesUpOnce()
        {
            StartLevel0();
            // Plant 78 is placed directly through gezi, skipping the card. The digger (zombie 14)
            // is given the other value of shortNutNumber and is placed 1.5 units to the plant's
            // right.
            var nut = gezi.plantPlant(3, 2, 78).GetComponent<Planting>();
            var z = Main.spawnZombie(14, 2);
            z.shortNutNumber = 1 - nut.shortNutNumber;
            z.transform.position = new Vector3(nut.transform.position.x + 1.5f, z.transform.position.y, 0);
            // Polls in 0.05 s steps until the digger comes up, and fails after 100 steps (5 s of
            // game time).
            for (int i = 0; !z.qiangzhichutu; i++)
            {
                Assert.True(i < 100, "never met the plant");
                Run("wait 0.05");
            }
            float x = z.transform.position.x;
            Run("wait 0.5");
            Assert.Equal("Zombie", z.tag);
            // After surfacing, the digger walks left 0.8 to 1.2 units in 0.5 s and is tagged
            // Zombie again.
            Assert.InRange(x - z.transform.position.x, 0.8f, 1.2f);
        }

        [Fact]
        public void ALaneCartClearsItsRowOnce()
        {
            StartLevel0();
            var z = Main.spawnZombie(0, 3);
            // The zombie is placed far left in row 3, so that row's cart sets off and leaves four
            // of the five carts.
            z.transform.position = new Vector3(-4, -2.9f, 0);
            Run("wait 3");
            Assert.Equal(4, Engine.Objects().Count(g => g.name == "LaneCart(Clone)"));
            Assert.True(z == null || z.ZombieHp <= 0);
            Assert.Empty(Plants.Where(p => p.y == 3));
        }

        [Fact]
        public void TheShovelDigsUpAPlantAndQTogglesIt()
        {
            StartLevel0(1);
            Plant(1, 2, 2);
            Run("click ShovelBank", "click gezi_2_2", "wait 0.1");
            Assert.Null(PlantAt(2, 2));
            // Q takes up the shovel and a second Q puts it down again. Both act through the static
            // ShovelBank.chanziNaqi.
            Run("key Q");
            Assert.True(ShovelBank.chanziNaqi);
            Run("key Q");
            Assert.False(ShovelBank.chanziNaqi);
        }

        [Fact]
        public void TheGloveMovesAPlantOnTheLevelsThatHaveIt()
        {
            Run("click Adventure", "click ToIFA", "click Level500", "wait 6", "click Card1(Clone)", "click SeedChooser_Button", "wait 6");
            Plant(1, 0, 2);
            // W takes up the glove, the first cell clicked picks the plant, and the second cell
            // receives it.
            Run("key W", "click gezi_0_2", "click gezi_4_4", "wait 0.1");
            Assert.Null(PlantAt(0, 2));
            Assert.NotNull(PlantAt(4, 4));
        }

        [Fact]
        public void PauseResumeSpeedAndRestart()
        {
            StartLevel0();
            Run("click Pause", "wait 0.2");
            // Pausing sets gameState to 1 and freezes time. Resume returns the state to 2.
            Assert.Equal(1, First.gameState);
            Assert.Equal(0, Time.timeScale);
            Run("click Resume");
            Assert.Equal(2, First.gameState);
            Run("key Escape", "wait 0.2");
            Assert.Equal(0, Time.timeScale);
            // Escape pauses and Space resumes, back to a time scale of 1.
            Run("key Space");
            Assert.Equal(1, Time.timeScale);
            Assert.Contains("text SpeedText: 当前速度2X", Run("click Speed"));
            Assert.Equal(2, Time.timeScale);
            // The second Speed click drops back from 2X before the pause. After Restart the level
            // is back in its chooser (state 0) at normal speed.
            Run("click Speed", "click Pause", "wait 0.2");
            Assert.StartsWith("scene SampleScene", Run("click Restart", "wait 0.2"));
            Assert.Equal(0, First.gameState);
            Assert.Equal(1, Time.timeScale);
            // The full loop: start the level again, pause it, then leave it for the level select.
            Assert.StartsWith("scene Xuanguan", Run("wait 6", "click SeedChooser_Button", "wait 6", "click Pause", "wait 0.2", "click BackToLevels", "wait 0.2"));
        }

        [Fact]
        public void AZombieAtTheHouseLosesTheLevel()
        {
            StartLevel0();
            var z = Main.spawnZombie(0, 1);
            // At x = -6.7 the zombie has reached the house end of row 1. The defeat screen
            // appears, and the game pauses with time stopped.
            z.transform.position = new Vector3(-6.7f, 0.5f, 0);
            string look = Run("wait 3");
            Assert.Contains("obj DefeatRestart (", look);
            Assert.Equal(1, First.gameState);
            Assert.Equal(0, Time.timeScale);
        }

        [Fact]
        public void WinningTheFirstLevelGivesACardAndSavesTheProgress()
        {
            StartLevel0(0, 1);
            // All ten waves are sent at once and killed where they stand.
            Run("wait 1");
            // Setting nextWellen to 0 makes the next wave come at once. Each wave is then killed
            // with 9000 damage, and the 3 s wait lets it clear before the next one is forced.
            for (int w = 0; w < 10; w++)
            {
                Main.nextWellen = 0;
                Run("wait 0.1");
                foreach (var z in GameObject.FindGameObjectsWithTag("Zombie")) z.GetComponent<Zombie>().TakeDamage(9000, 1, true);
                Run("wait 3");
            }
            Run("wait 5");
            Assert.True(Main.isWin);
            string look = Run("click trophy_hi_res", "wait 15");
            // Taking the trophy returns to the level select and counts level 0 won (Maoxian 1). It
            // also adds the new card shown there to the saved scores.
            Assert.StartsWith("scene Xuanguan 5", look);
            var save = Save();
            Assert.Equal(1, save.Maoxian);
            Assert.True(save.scores.Length > 3);
            Assert.Contains($"obj Card{First.cardID}(Clone)", look);
        }
    }
}
