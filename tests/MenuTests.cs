using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using StandIn;
using TMPro;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // J2 navigation, J3 level select, J14 settings: through the menu scenes the host builds.
    public class MenuTests : HostTest
    {
        /// <summary>
        /// ToHexString yields upper case, so it is lowered before comparing with the stored hash.
        /// </summary>
        void AssertHashed() => Assert.Equal(Convert.ToHexString(MD5.HashData(File.ReadAllBytes(SavePath("save.json")))).ToLowerInvariant(),
            File.ReadAllText(SavePath("save.json.md5")));


        /// <summary>
        /// A level's label lives on the text under its Challenge_Window child.
        /// </summary>
        static string LevelLabel(int level) =>
            Find("Level" + level).transform.Find("Challenge_Window").Find("Text (TMP)").GetComponent<TMP_Text>().text;

        [Fact]
        public void MenusLeadToEachPageAndSceneAndBack()
        {
            Assert.Contains("obj ToDifficulty (", Run("click Adventure"));
            // 17 opens the level select on page 10; a page flip goes back to the start page.
            string ifa = Run("click ToIFA", "wait 0.1");
            Assert.Contains("obj Level500 (", ifa);
            Assert.DoesNotContain("obj ToDifficulty (", ifa);
            Assert.Contains("obj Level600 (", Run("click Back10", "click ToSnow"));
            // A difficulty button reloads the scene: it comes back on the difficulty page.
            string again = Run("click Back12", "click ToDifficulty", "click Normal", "wait 0.1");
            Assert.Contains("obj Easy (", again);
            // FirstXuanguan.yemian is read after the reload; a value of 1 shows the scene reopened
            // on the difficulty page.
            Assert.Equal(1, FirstXuanguan.yemian);
            Assert.Contains("obj Level5000 (", Run("click Back1", "click Challenges", "wait 0.1"));
            Assert.Contains("obj ToAdventure (", Run("click BackToLevels", "wait 0.1"));
            Assert.Contains("text BestFloor: 0", Run("click BackToMenu", "click More", "wait 0.1"));
            string almanac = Run("click BackToMenu", "click Almanac", "wait 0.1");
            Assert.StartsWith("scene 图鉴界面", almanac);
            Assert.Contains("obj PlantAlmanac (", almanac);
            Assert.True(First.canGun);
            Assert.StartsWith("scene Zhucaidan", Run("click BackToMenu", "wait 0.1"));
        }

        [Fact]
        public void LevelClickSetsTheLevelAndOpensTheBattle()
        {
            // Clicking a level sets First's statics before the battle loads: level index, page,
            // background and the spawn lists.
            Run("click Adventure", "click ToAdventure", "click Level0");
            Assert.Equal(0, First.guanqiaxuhao);
            Assert.Equal(2, First.yemian);
            Assert.Equal(0, First.BG);
            Assert.Equal(new[] { 0 }, First.chuguaiZombies);
            // Level 0 has a single zombie type to spawn, 0, and ten spawn entries.
            Assert.Equal(10, First.zombieChuguai.Length);
            Assert.Contains(Log, l => l.Contains("SampleScene"));
        }

        [Fact]
        public void SettingTogglesWriteTheSaveWithItsHashAndTheirLabels()
        {
            // Resolution is clicked twice and ends at 1280*720, while each other toggle is clicked
            // once and ends on.
            string look = Run("click SettingsButton", "click FullScreen", "click Resolution", "click Resolution", "click Tablet",
                "click TrayCover", "click HealthBars", "click TreeEffect", "wait 0.1");
            var data = Save();
            Assert.True(data.quanping && data.pingban && data.kcZheDang && data.hpShow && data.treeVanishOff);
            Assert.Equal((1280, 720), (data.heng, data.shu));
            AssertHashed();
            Assert.Equal((1280, 720, true), (Screen.width, Screen.height, Screen.fullScreen));
            Assert.Contains("text ResolutionLabel: 1280*720，全屏", look);
            Assert.Contains("text TabletLabel: 开启", look);
            Assert.Contains("text TrayCoverText: 卡槽不遮挡：开", look);
            Assert.Contains("text HealthBarsText: 血量显示：开", look);
            Assert.Contains("text TreeEffectText: 不安之树特效：关", look);
            Assert.Equal(6.8f, Camera.main.orthographicSize);
            Assert.Contains("text PlatformNote: 非Windows版", look);
            // The settings button closes the overlay again.
            Assert.DoesNotContain("obj TrayCover (", Run("click SettingsButton"));
        }

        [Fact]
        public void DifficultyIsSetOnTheLevelSelectAndCycledInTheSettings()
        {
            Run("click Adventure", "click ToDifficulty", "click Easy", "wait 0.1");
            // Easy is saved as Difficulty 1, and both the label text and the sprite name of
            // DifficultyNow follow it.
            Assert.Equal(1, Save().Difficulty);
            AssertHashed();
            Assert.Equal("简单", Find("DifficultyNow").GetComponent<TMP_Text>().text);
            Assert.Equal("简单", Find("DifficultyNow").GetComponent<SpriteRenderer>().sprite.name);
            // 31 cycles 1 -> 0 -> 2; the main menu's label shows it when the menu opens.
            Run("click Back1", "click BackToMenu", "click SettingsButton", "click DifficultyCycle", "click DifficultyCycle");
            Assert.Equal(2, Save().Difficulty);
            Assert.Contains("text Difficulty: 困难", Run("click CloseSettings", "click Adventure", "click BackToMenu", "wait 0.1"));
        }

        [Fact]
        public void VolumeSlidersSaveTheirValueAndSetTheMixerInDecibels()
        {
            // The slider is clicked, then a point, which leaves the music value at 0.5.
            Run("click SettingsButton", "click MusicSlider", "click -0.5 -4.6");
            var mixer = Find("Audio").GetComponent<AudioManager>().masterMixer;
            Assert.Equal(0.5f, Save().music, 3);
            // The mixer gets 20 * log10(value): 20 * log10(0.5) is about -6.02.
            Assert.Equal(-6.02f, mixer.values["MusicVolume"], 2);
            Assert.Equal(0f, Save().sf, 3);
            // An effects value of 0 maps to -80, since the log of 0 is undefined.
            Assert.Equal(-80f, mixer.values["SFXVolume"]);
            AssertHashed();
        }

        [Fact]
        public void TenClicksWipeTheSaveAndQuit()
        {
            var nine = Enumerable.Repeat("click WipeSave", 9).ToArray();
            // Each click counts down; after nine, the label asks for one more.
            Assert.Contains("text WipeSave: 再点击1次清空存档 / 并退出游戏！！！！", Run(new[] { "click SettingsButton" }.Concat(nine).ToArray()));
            // Ten seconds without a click give one click back.
            Assert.Contains("再点击2次", Run("wait 10.1"));
            // These two clicks take the count back to 0 from the 2 that the idle wait left.
            Run("click WipeSave", "click WipeSave");
            Assert.True(Engine.QuitRequested);
            // The save, its hash and wujin.json are deleted, while wujin2.json is kept.
            Assert.False(File.Exists(SavePath("save.json")) || File.Exists(SavePath("save.json.md5")) || File.Exists(SavePath("wujin.json")));
            Assert.True(File.Exists(SavePath("wujin2.json")));
        }

        [Fact]
        public void LevelsShowUpToTheSavedProgressWithTheirLabels()
        {
            // Progress sets the highest level shown: Maoxian 20 shows up to Level20, MaoxianIFA 1
            // up to Level501, and MaoxianSnow 2 up to Level602.
            EditSave(d => { d.Maoxian = 20; d.MaoxianIFA = 1; d.MaoxianSnow = 2; d.wujinceng2 = 4; d.wujinceng2Last = 9; });
            Assert.Contains("text QQqun: 加入QQ群", Run());
            string adventure = Run("click Adventure", "click ToAdventure", "wait 0.1");
            Assert.Contains("obj Level20 (", adventure);
            Assert.DoesNotContain("obj Level21 (", adventure);
            // Labels count from 1, so Level20 reads as the 21st level.
            Assert.Equal("第21关", LevelLabel(20));
            Assert.DoesNotContain("obj Level20 (", Run("click NextLevels"));
            string ifa = Run("click Back2", "click ToIFA", "wait 0.1");
            Assert.Contains("obj Level501 (", ifa);
            Assert.DoesNotContain("obj Level502 (", ifa);
            Assert.Equal("A第2关", LevelLabel(501));
            string snow = Run("click Back10", "click ToSnow", "wait 0.1");
            Assert.Contains("obj Level602 (", snow);
            Assert.DoesNotContain("obj Level603 (", snow);
            Assert.Equal("雪~3", LevelLabel(602));
            // wujin.json is edited directly, with no hash, and the floor of 3 is read when the
            // challenges page opens.
            File.WriteAllText(SavePath("wujin.json"), File.ReadAllText(SavePath("wujin.json")).Replace("\"wujincengshu\":0", "\"wujincengshu\":3"));
            Run("click Back12", "click Challenges", "wait 0.1");
            Assert.Equal("草坪无尽： \n3", LevelLabel(200));
            Assert.Contains("text BestFloor: 9", Run("click BackToMenu", "click More", "wait 0.1"));
            // The Level700 label shows 5, while wujinceng2 was saved as 4.
            Assert.Equal("限.5", LevelLabel(700));
        }
    }
}
