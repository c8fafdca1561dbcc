/*
 * Tests the plant and zombie almanac screens. The tests drive the host with text commands through
 * Run, which returns a text description of the screen (lines such as "tag Card: 152" or "text
 * aaaaa: …"), and they read live objects with Find and the GameObject lookups. Each test opens an
 * almanac from the main menu, then hovers over or scrolls cards named CardN(Clone). It checks the
 * description, the one preview object tagged guanshang, and the card positions. Within a test,
 * state carries over from one Run call to the next, so later commands act on the screen that
 * earlier ones left open.
 */
using System.Linq;
using StandIn;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // J19: the plant and zombie almanacs through the host's scenes, then the rules they rest on.
    public class AlmanacTests : HostTest
    {
        /// <summary>
        /// The almanac's preview carries this tag. Later checks expect exactly one such object, so
        /// a preview left behind by an earlier hover would fail them.
        /// </summary>
        static GameObject Preview() => GameObject.FindGameObjectWithTag("guanshang");
        /// <summary>
        /// Reads the alpha of the sprite on the first child of the card's CoolDown object. The
        /// tests below expect 0.7 on a card the save does not own and 0 on one it owns.
        /// </summary>
        static float Grey(string card) => Find(card).transform.Find("CoolDown").GetChild(0).GetComponent<SpriteRenderer>().color.a;

        /// <summary>
        /// Goes from the main menu to the plant almanac and waits 0.2 s. It then runs the caller's
        /// commands in the same call, so the returned text covers the whole sequence.
        /// </summary>
        string Plants(params string[] then) =>
            Run(new[] { "click Almanac", "click PlantAlmanac", "wait 0.2" }.Concat(then).ToArray());

        [Fact]
        public void PlantAlmanacHoverShowsThePlantsTextsAndPreview()
        {
            string look = Plants("hover Card0(Clone)");
            Assert.Contains("tag Card: 152", look);
            Assert.Contains("text aaaaa: 植物0", look);
            Assert.Contains("text ccccc: 伤害：20 / 射速：1.49秒", look);
            Assert.Contains("text ddddd: 一棵植物，", look);
            var preview = Preview();
            Assert.Equal(0, preview.GetComponent<Planting>().ID);
            Assert.Equal("Almanac_PlantCard", preview.transform.parent.name);
            // Hovering the same plant keeps its preview; another plant replaces it.
            Run("hover Card5(Clone)", "hover Card0(Clone)", "hover Card0(Clone)");
            Assert.Equal(0, Preview().GetComponent<Planting>().ID);
            // Hovering Card0 twice in a row must not add a second preview, and coming back from
            // Card5 must replace that preview rather than add to it.
            Assert.Single(Engine.Objects(), g => g.CompareTag("guanshang"));
            Assert.StartsWith("scene 图鉴界面", Run("click BackToAlmanac", "wait 0.1"));
        }

        [Fact]
        public void ZombieAlmanacHoverShowsTheZombiesTextsAndPreview()
        {
            string look = Run("click Almanac", "click ZombieAlmanac", "wait 0.2", "hover Card5(Clone)", "wait 1");
            Assert.Contains("tag Card: 37", look);
            Assert.Contains("text aaaaa: 僵尸5", look);
            Assert.Contains("text ccccc: 伤害：20 / 射速：0.9秒 / 血量：本体870 / 权重：5", look);
            Assert.Contains("text ddddd: 有的僵尸不仅渴望走得更远", look);
            var preview = Preview();
            Assert.Equal(5, preview.GetComponent<Zombie>().Id);
            Assert.Equal(new Vector3(0, 1.04f, 0), preview.transform.localPosition); // idle: it does not walk off
            // The tombstones (IDs 34-36) have their cards too.
            Assert.Contains("text ddddd: 不管从任何角度来看都只是一个普通的墓碑", Run("hover Card34(Clone)", "wait 1"));
            Assert.True(Preview().GetComponent<Zombie>().isMubei);
        }

        [Fact]
        public void TheWheelMovesTheCardGrid()
        {
            // Opens the plant almanac with no extra commands. Card0's height before any scroll is
            // the reference for the steps below.
            Plants();
            float top = Find("Card0(Clone)").transform.position.y;
            Run("scroll -1");
            float down = Find("Card0(Clone)").transform.position.y;
            Assert.True(down > top + 1, $"{top} -> {down}");
            // A wheel step down followed by one up cancels out, so Card0 is back at the scrolled
            // height to three decimals.
            Run("scroll -1", "scroll 1");
            Assert.Equal(down, Find("Card0(Clone)").transform.position.y, 3);
            // Two up steps from the scrolled spot end at the starting height, not above it.
            Run("scroll 1", "scroll 1");
            Assert.Equal(top, Find("Card0(Clone)").transform.position.y, 3);
        }

        [Fact]
        public void AnUnownedPlantIsGreyedAndShowsNoStats()
        {
            // A new save owns 0, 1 and 5.
            string look = Plants("wait 0.1", "hover Card2(Clone)");
            Assert.Contains("text aaaaa: 植物2", look);
            Assert.Contains("text bbbbb: （暂未获得）", look);
            Assert.DoesNotContain("text ccccc:", look);
            Assert.Contains("text ddddd: 某天，尖刺坚果", look);
            // The hovered card 2 is unowned and shows the 0.7 cover, while card 1, owned by a new
            // save, shows none.
            Assert.Equal(0.7f, Grey("Card2(Clone)"), 3);
            Assert.Equal(0f, Grey("Card1(Clone)"), 3);
        }

        [Fact]
        public void HoverIgnoresCardsScrolledAboveTheLine()
        {
            Plants("scroll -1");
            // After one wheel step down, Card0 sits at or above y 3.17. Whatever preview is shown
            // at that point must not be plant 0's.
            int shown = Preview().GetComponent<Planting>().ID;
            Run("hover Card0(Clone)");
            Assert.True(Find("Card0(Clone)").transform.position.y >= 3.17f);
            Assert.NotEqual(0, shown);
            // The hover on Card0 above the line must leave the earlier preview in place.
            Assert.Equal(shown, Preview().GetComponent<Planting>().ID);
            // A card still below the line takes the hover as usual and replaces the preview.
            Run("hover Card8(Clone)");
            Assert.Equal(8, Preview().GetComponent<Planting>().ID);
        }
    }
}
