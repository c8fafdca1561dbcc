// The zombie almanac's cards: seed-card-like prefabs (CardClick + Cardproperties) whose plantId is the zombie ID,
// so guanqiaStart lays them out and CardClick shows the zombie for them. Blank art.
using StandIn;
using UnityEngine;

namespace Host
{
    internal static partial class Prefabs
    {
        static object zombieCardsFor;
        static GameObject[] zombieCards;

        /// <summary>Almanac cards by zombie ID, one for each zombie prefab and tombstone (IDs 34-36).</summary>
        internal static GameObject[] ZombieCards()
        {
            Ensure();
            if (zombieCardsFor == Engine.world) return zombieCards;
            zombieCardsFor = Engine.world;
            Engine.BuildAssets(() =>
            {
                zombieCards = new GameObject[zombies.Length + mubeis.Length];
                for (int i = 0; i < zombieCards.Length; i++)
                {
                    zombieCards[i] = Card(i);
                    zombieCards[i].GetComponent<Cardproperties>().cost = 0;
                    zombieCards[i].GetComponent<CardClick>().namea = "僵尸" + i;
                }
            });
            return zombieCards;
        }
    }
}
