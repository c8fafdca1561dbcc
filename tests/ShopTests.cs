/*
 * Tests the shop scene: rolling six shelves on first entry and keeping them, buying with and
 * without enough coins, refreshing, card packs, price tiers and which items a roll leaves out.
 * Shop sets the coins and a fixed stock through EditSave, which rewrites the hash and restarts,
 * and then opens the shop. Tests click shelves and Buy through Run and check both the dump and the
 * save. Writes that change the save are expected to leave save.json.md5 matching.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // J15: the shop through the host's "shangdian" scene, then the rules it rests on.
    public class ShopTests : HostTest
    {
        // Coins and a known stock; the shop opened.
        string Shop(int coin, params int[] stock)
        {
            // The sold array starts empty; after a purchase the saved array has an entry for the
            // bought shelf.
            EditSave(d => { d.coin = coin; d.shangdian = stock; d.shangdianYishou = new bool[0]; });
            return Run("click Shop", "wait 0.3");
        }

        void HashIsCurrent() => Assert.Equal(
            Convert.ToHexString(MD5.HashData(File.ReadAllBytes(SavePath("save.json")))).ToLowerInvariant(),
            File.ReadAllText(SavePath("save.json.md5")));

        [Fact]
        public void EnteringRollsSixShelvesOnceAndARestartKeepsThem()
        {
            string look = Run("click Shop", "wait 0.3");
            Assert.StartsWith("scene shangdian", look);
            Assert.Contains("text Coins: 0", look);
            int[] stock = Save().shangdian;
            // The roll gives six distinct item ids in the range 0 to 12.
            Assert.Equal(6, stock.Distinct().Count(id => id >= 0 && id <= 12));
            for (int i = 0; i < 6; i++) Assert.Contains($"text Shelf{i}Name: ", look);
            HashIsCurrent();
            Restart();
            // An identical dump after a restart shows the stock is read back from the save, not
            // rolled again.
            Assert.Equal(look, Run("click Shop", "wait 0.3"));
            Assert.Equal(stock, Save().shangdian);
            Assert.False(First.ZUOBIZHE);
        }

        [Fact]
        public void BuyingWithEnoughCoinsPaysAppliesMarksSoldAndSaves()
        {
            // Item 6 on shelf 0 costs 500 in every case below.
            string look = Shop(1000, 6, 1, 2, 3, 4, 5);
            Assert.Contains("text Shelf0Price: 500", look);
            look = Run("click Shelf0", "wait 0.4");
            Assert.Contains("text DetailName: 投资", look);
            Assert.Contains("text DetailCost: 500", look);
            look = Run("click Buy", "wait 0.5");
            Assert.Contains("text Coins: 500", look);
            // Buying item 6 raises touzi to 1, and the details line shows the extra win coins.
            Assert.Contains("获胜额外金币数量：10", look);
            Assert.Contains("text Shelf0Sold: 已售", look);
            var d = Save();
            Assert.Equal((500, 1, true), (d.coin, d.touzi, d.shangdianYishou[0]));
            HashIsCurrent();
            // A sold shelf takes no clicks, and the locked button sells nothing more.
            Run("click Shelf0", "click Buy", "wait 0.4");
            // Coins and touzi do not change after the second attempt.
            Assert.Equal((500, 1), (Save().coin, Save().touzi));
        }

        [Fact]
        public void BuyingWithoutEnoughCoinsChangesNothing()
        {
            // 499 coins is one short of the 500 price.
            Shop(499, 6, 1, 2, 3, 4, 5);
            string save = File.ReadAllText(SavePath("save.json"));
            string look = Run("click Shelf0", "click Buy", "wait 0.4");
            Assert.Contains("text Coins: 499", look);
            // The save file is byte for byte unchanged, so a failed purchase writes nothing.
            Assert.Equal(save, File.ReadAllText(SavePath("save.json")));
        }

        [Fact]
        public void RefreshCosts300AndClearsSoldMarksElseDoesNothing()
        {
            // Item 1 costs 50 at a count of 0, leaving 300, exactly the refresh price, which takes
            // the coins to 0.
            Shop(350, 1, 2, 3, 4, 5, 6);
            Run("click Shelf0", "click Buy", "wait 0.4");
            Assert.True(Save().shangdianYishou[0]);
            string look = Run("click Refresh", "wait 0.4");
            var d = Save();
            Assert.Equal(0, d.coin);
            Assert.All(d.shangdianYishou, Assert.False);
            Assert.Contains("text Coins: 0", look);
            Assert.DoesNotContain("已售", look);
            HashIsCurrent();
            string save = File.ReadAllText(SavePath("save.json"));
            // With 0 coins a second refresh leaves the save file untouched.
            Run("click Refresh", "wait 0.4");
            Assert.Equal(save, File.ReadAllText(SavePath("save.json")));
        }

        [Fact]
        public void CardPackAddsACardShowsItAndReturnsToTheShop()
        {
            // Item 8 costs 300, so all the coins are spent.
            Shop(300, 8, 1, 2, 3, 4, 5);
            string look = Run("click Shelf0", "click Buy", "wait 2.5");
            Assert.StartsWith("scene Xuanguan 5", look);
            // The save starts with cards 0, 1 and 5, so the one new card is whatever remains.
            int card = Save().scores.Except(new[] { 0, 1, 5 }).Single();
            Assert.Contains(card, Wins.getXiyouGroup(0));
            Assert.Contains($"text CardName: 植物{card}", look);
            Assert.Contains("tag Card: 1", look);
            Assert.True(Save().liekabao);
            look = Run("click Continue", "wait 0.3");
            Assert.StartsWith("scene shangdian", look);
            Assert.Contains("text Coins: 0", look);
            Assert.Contains("text Shelf0Sold: 已售", look);
        }

        // huojia.UpdateText: the price by item, and by the count already bought for start sun (0) and cat food (1).
        [Theory]
        [InlineData(0, 0, "100", "50")]
        [InlineData(1, 19, "1000", "50")]
        [InlineData(6, 540, "999999", "3000")]
        [InlineData(3, 8000, "30000", "60000")]
        public void PricesFollowTheCountBought(int chushisun, int maoliang, string sunPrice, string foodPrice)
        {
            // Shelves 2 to 5 hold items with fixed prices; only shelves 0 and 1 move with the
            // counts in each row.
            EditSave(d => { d.chushisun = chushisun; d.maoliang = maoliang; d.shangdian = new[] { 0, 1, 2, 7, 9, 12 }; });
            string look = Run("click Shop", "wait 0.3");
            foreach (var (shelf, price) in new[] { (0, sunPrice), (1, foodPrice), (2, "1500"), (3, "20000"), (4, "500"), (5, "20000") })
                Assert.Contains($"text Shelf{shelf}Price: {price}", look);
        }

        // shangdian.shopChouka: six different items, never one the save rules out (start sun bought 7 times, packs bought).
        [Fact]
        public void RollLeavesOutWhatTheSaveRulesOut()
        {
            Run("click Shop", "wait 0.3");
            var shop = StandIn.Engine.Objects().Select(g => g.GetComponent<shangdian>()).First(s => s != null);
            var d = Save();
            // Three hundred rolls on one save are enough to see all thirteen ids.
            var seen = Enumerable.Range(0, 300).SelectMany(_ => shop.shopChouka(d)).ToHashSet();
            Assert.Equal(Enumerable.Range(0, 13), seen.OrderBy(i => i));
            // With start sun bought 7 times and the five flags set, ids 0 and 8 to 12 no longer
            // appear, leaving exactly the seven ids 1 to 7 from which six are drawn.
            d.chushisun = 7; d.liekabao = d.canbaohusan = d.ptkabao = d.xykabao = d.sskabao = true;
            for (int n = 0; n < 50; n++)
                Assert.Equal(6, shop.shopChouka(d).Distinct().Count(id => id >= 1 && id <= 7));
        }

        // A pack draws a card its rarity group holds and the save lacks (Wins.getXiyouGroup, sendPlant); with the whole
        // group owned it takes the coins and draws nothing.
        [Theory]
        [InlineData(10, 1, 1000, false)]
        [InlineData(11, 2, 2000, false)]
        [InlineData(12, 3, 20000, false)]
        [InlineData(8, 0, 300, true)]
        public void PackDrawsTheMissingCardOfItsRarity(int item, int rarity, int price, bool allOwned)
        {
            int[] group = Wins.getXiyouGroup(rarity);
            // The save owns every card of the group except group[0], or the whole group when
            // allOwned is true.
            int[] owned = new[] { 0, 1, 5 }.Concat(allOwned ? group : group.Skip(1)).ToArray();
            EditSave(d => { d.coin = price; d.scores = owned; d.shangdian = new[] { item, 1, 2, 3, 4, 5 }; });
            string look = Run("click Shop", "wait 0.3", "click Shelf0", "click Buy", "wait 2.5");
            // The coins are taken in every row, including the one where nothing is drawn.
            Assert.Equal(0, Save().coin);
            if (allOwned)
            {
                Assert.StartsWith("scene shangdian", look);
                Assert.Equal(owned, Save().scores);
                Assert.Contains("看起来没有劣质卡了", look);
                return;
            }
            Assert.StartsWith("scene Xuanguan 5", look);
            // The missing card is appended to the end of scores.
            Assert.Equal(owned.Append(group[0]), Save().scores);
            // First.cardID and First.xiyoudu carry the drawn card and its rarity into the reveal
            // scene.
            Assert.Equal((group[0], rarity), (First.cardID, First.xiyoudu));
        }
    }
}
