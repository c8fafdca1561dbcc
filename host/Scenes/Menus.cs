// The menu scenes, built in code as the engine's scene files would hold them (blank art).
using TMPro;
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
            Obj("QQqun", null, 4, -4).With<QQqun>();
            var tip = Label("Tip", null, 3, 4);
            Obj("Tips").With<tips>(t => { t.text = tip; t.texts = new[] { "提示：向日葵产出阳光", "提示：坚果墙能挡住僵尸", "提示：豌豆射手攻击同一行的僵尸" }; });
            nanduLabel("Difficulty", null, 3, 3);

            // The settings overlay: the Windows-only rows (full screen, resolution) show on that platform only.
            Anniu("CloseSettings", caidan, 22, 4, 4, "关闭", caidan);
            var fullScreen = Anniu("FullScreen", caidan, 23, 4, 3, "全屏").gameObject.Inactive();
            var resolution = Anniu("Resolution", caidan, 24, 4, 2, "分辨率").gameObject.Inactive();
            var resolutionLabel = Label("ResolutionLabel", caidan, 7, 2).gameObject.Inactive();
            resolutionLabel.With<fenbianlv>(f => f.text = resolutionLabel.GetComponent<TMP_Text>());
            var windowsOnly = Label("WindowsOnly", caidan, 7, 3, "全屏与分辨率只在Windows上可调").gameObject;
            Obj("WinAnIos", caidan).With<WinAnIos>(w =>
            {
                w.win1 = fullScreen; w.win2 = resolution; w.win3 = resolutionLabel; w.win4 = Obj("win4", caidan).Inactive();
                w.a1 = windowsOnly; w.a2 = Obj("a2", caidan); w.a3 = Obj("a3", caidan);
            });
            Anniu("Tablet", caidan, 25, 4, 1, "平板模式");
            var tabletLabel = Label("TabletLabel", caidan, 7, 1);
            tabletLabel.gameObject.With<nanduxianshi2>(n => n.text = tabletLabel);
            Anniu("TrayCover", caidan, 26, 4, 0, "");
            Anniu("HealthBars", caidan, 27, 4, -1, "");
            Anniu("TreeEffect", caidan, 28, 4, -2, "");
            Anniu("DifficultyCycle", caidan, 31, 4, -3, "切换难度");
            nanduLabel("DifficultyLabel", caidan, 7, -3);
            var audio = Obj("Audio", caidan);
            audio.With<AudioManager>(a =>
            {
                a.masterMixer = Blank<AudioMixer>("Master");
                a.musicSlider = Obj("MusicSlider", audio, 1, -4).With<Slider>();
                a.sfxSlider = Obj("SfxSlider", audio, 1, -4.5f).With<Slider>();
            });
            var wipe = Obj("WipeSave", caidan, 4, -4).Box(2, 0.6f);
            wipe.With<cundangshan>(c => c.text = wipe.Text());
        }

        static void nanduLabel(string name, GameObject parent, float x, float y)
        {
            var label = Label(name, parent, x, y);
            label.gameObject.With<nanduxianshi>(n => n.text = label);
        }
    }
}
