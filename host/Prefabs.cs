// The prefabs the game's scripts load or hold in arrays, built in code with blank art: what the engine's
// prefab files would hold. Built once per engine world, as assets (never awake, only copied).
using System;
using StandIn;
using TMPro;
using UnityEngine;
using static Host.Build;

namespace Host
{
    internal static partial class Prefabs
    {
        internal const int PlantCount = 154;
        static object builtFor;
        static GameObject[] cards;
        static GameObject cheatMark;

        /// <summary>Builds every prefab and registers the Resources paths, once for the current world.</summary>
        internal static void Ensure()
        {
            if (builtFor == Engine.world) return;
            builtFor = Engine.world;
            Engine.BuildAssets(BuildAll);
        }

        static void BuildAll()
        {
            // The mark a card wears on a save changed outside the game.
            cheatMark = Obj("作弊者").Sprite();
            cheatMark.Text("作弊者");
            cards = new GameObject[PlantCount];
            for (int i = 0; i < PlantCount; i++) cards[i] = Card(i);
            BuildBattle();
        }

        /// <summary>Seed cards by plant ID.</summary>
        internal static GameObject[] Cards() { Ensure(); return cards; }

        // A seed card: its art (child 0), the cooldown overlay "CoolDown" with its grey mask and bar, the cost label
        // (child 2), the collider that takes the clicks.
        static GameObject Card(int id)
        {
            // Deep in z: in the tray and the chooser the card is scaled to 0.0084 in z, and must stay in front of the lawn.
            var card = Obj("Card" + id, null, 0, 0, 0, "Card");
            card.With<BoxCollider>(b => b.size = new Vector3(1, 1.4f, 300));
            card.With<AudioSource>();
            card.With<Cardproperties>(p => { p.plantId = id; p.cost = 100; p.coolDown = 7.5f; });
            card.With<CardClick>(c => { c.namea = "植物" + id; c.jieshao = ""; c.zuobi = cheatMark; });
            Obj("Art", card).Sprite();
            var cd = Obj("CoolDown", card);
            Obj("Mask", cd).Sprite();
            Obj("Bar", cd).Sprite();
            Obj("Cost", card, 0, -0.5f).Text();
            return card;
        }
    }
}
