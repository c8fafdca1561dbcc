// The two almanac pages, "植物图鉴" and "僵尸图鉴", built in code as the engine's scene files would hold them (blank
// art): a scrolling grid of cards on the left, the hovered card's preview and texts on the right.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using static Host.Build;

namespace Host
{
    internal static class Almanac
    {
        const int Columns = 8;
        const float Step = 1.15f, Left = -8f, Top = 2.2f, Bottom = -4f; // the top row stays under the 3.17 hover line

        // "植物图鉴": plant cards 0..153 without 25 and 47, in slots "0".."151".
        internal static void Plants() => Page(Prefabs.Plants(), Prefabs.Cards(), Prefabs.PlantCount - 2);

        // "僵尸图鉴": a card for each zombie and tombstone, in the slot of its ID.
        internal static void Zombies() => Page(Prefabs.Zombies().Concat(Prefabs.Mubeis()).ToArray(), Prefabs.ZombieCards(), Prefabs.ZombieCards().Length);

        static void Page(GameObject[] previews, GameObject[] cards, int slots)
        {
            Camera().With<First2>(f => f.plantId = previews);

            // The scrolled grid: the slots guanqiaStart parents the cards to.
            var content = Obj("Content");
            for (int i = 0; i < slots; i++) Obj(i.ToString(), content, Left + Step * (i % Columns), Top - Step * (i / Columns));
            Obj("CardFiller", null, Left, Top).With<guanqiaStart>(g => g.cards = cards);

            // The wheel drives the scrollbar, whose value lifts the grid until its last row sits at the bottom.
            int rows = (slots + Columns - 1) / Columns;
            float lift = System.Math.Max(0f, Bottom - (Top - Step * (rows - 1)));
            var bar = Obj("Scrollbar", null, 0.8f, 0).With<Scrollbar>();
            Obj("Scroll").With<GUNDONGTIAO>(g =>
            {
                g.targetScrollbar = g.scrollbar = bar;
                g.invertScroll = true; // the wheel turned down shows the rows below
                g.targetObject = content;
                g.minY = 0;
                g.maxY = lift;
            });

            // The preview and its texts.
            Obj("Almanac_PlantCard", null, 4.5f, 0.5f).Sprite();
            var canvas = Obj("Canvas");
            Label("aaaaa", canvas, 4.5f, 0.5f);
            Label("bbbbb", canvas, 4.5f, -0.2f);
            Label("ccccc", canvas, 4.5f, -1.2f);
            Label("ddddd", canvas, 4.5f, -2.8f);

            var back = Kaishi("BackToAlmanac", null, 14, 6.5f, -4.3f);
            Label("BackToAlmanacText", back.gameObject, 0, 0, "返回");
        }
    }
}
