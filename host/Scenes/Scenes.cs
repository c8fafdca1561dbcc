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
