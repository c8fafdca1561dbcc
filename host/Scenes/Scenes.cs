// The scenes of the game's build, in build order, each built in code when it loads.
using StandIn;
using UnityEngine;
using static Host.Build;

namespace Host
{
    internal static class Scenes
    {
        internal static void Register()
        {
            Add("Start", StartScene);
            Add("Zhucaidan", Menus.Zhucaidan);
            Add("SampleScene", Battle.SampleScene);
            Add("Xuanguan", Menus.Xuanguan);
            Add("Xuanguan 1", Menus.Xuanguan1);
            Add("Xuanguan 2", Menus.Xuanguan2);
            Add("图鉴界面", Menus.Tujian);
            Add("植物图鉴", Almanac.Plants);
            Add("僵尸图鉴", Almanac.Zombies);
            Add("shangdian", Shop.Shangdian);
            Add("Xuanguan 5", Shop.Xuanguan5);
            Add("gaonan", Hard.Gaonan);
        }

        static void Add(string name, System.Action build) => Engine.Scenes.Add((name, build));

        // The first scene: the object that starts the game.
        static void StartScene()
        {
            Camera();
            Obj("GameStart").With<GameStart>();
        }
    }
}
