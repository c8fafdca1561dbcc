// The shop ("shangdian") and the card reveal ("Xuanguan 5"), built in code as the engine's scene files would
// hold them (blank art).
using StandIn;
using UnityEngine;
using static Host.Build;

namespace Host
{
    internal static class Shop
    {
        internal const int ItemCount = 13; // item ids 0..12 (shopBuyBottom's effects, huojia's prices)

        // "shangdian": coins, six shelves, the shared detail panel and its buy button, refresh, curtain, back.
        internal static void Shangdian()
        {
            Camera();
            GameObject[] items = new GameObject[ItemCount], yishou = new GameObject[6];
            GameObject vanish = null;
            Engine.BuildAssets(() =>
            {
                for (int i = 0; i < ItemCount; i++) items[i] = Obj("Item" + i).Sprite();
                // The sold stamp, one copy per shelf: its art says 已售; a label named after the shelf lets `look` show it.
                for (int i = 0; i < 6; i++) Label("Shelf" + i + "Sold", yishou[i] = Obj("yishou").Sprite(), 0, 0, "已售");
                vanish = Obj("vanish").Sprite();
            });

            var shopObj = Obj("ShopController");
            var shop = shopObj.With<shangdian>();
            shop.coinText = Label("Coins", null, -3, 4.3f);
            shop.shopItem = items;

            // The detail panel (gm1) grows to scale 108 when a shelf is picked, so its children sit close in.
            var panel = Obj("DetailPanel", null, 4.5f, 1);
            panel.transform.localScale = Vector3.zero;
            var name2 = Label("DetailName", panel, 0, 0.025f);
            var cost = Label("DetailCost", panel, 0, 0.015f);
            var desc = Label("DetailDesc", panel, 0, -0.02f);
            var box = Obj("DisplayBox", panel, 0, 0);

            // The buy button (gm2) stays at scale 0 until a shelf is picked.
            var buyObj = Obj("Buy", null, 4.5f, -3).Box(2.6f, 1.3f).Sprite();
            buyObj.transform.localScale = Vector3.zero;
            var curtain = Obj("Curtain", null, 0, 14).Sprite();
            buyObj.With<shopBuyBottom>(b =>
            {
                b.thisSprite = buyObj.GetComponent<SpriteRenderer>();
                b.spr1 = Blank<Sprite>("Buy"); b.spr2 = Blank<Sprite>("Buy hover");
                b.vanish = vanish;
                b.shop = shop;
                b.baimu = curtain;
                b.thisSuo = Obj("Lock", buyObj).Sprite().Inactive();
            });

            shop.huojias = new huojia[6];
            for (int i = 0; i < 6; i++)
            {
                var shelf = Obj("Shelf" + i, null, -6.5f + 2.6f * (i % 3), 1.5f - 3.2f * (i / 3)).Box(2.2f, 2.6f).Sprite();
                shop.huojias[i] = shelf.With<huojia>(h =>
                {
                    h.id2 = i;
                    h.yishou = yishou[i];
                    h.thisSprite = shelf.GetComponent<SpriteRenderer>();
                    h.spr1 = Blank<Sprite>("Shelf"); h.spr2 = Blank<Sprite>("Shelf hover");
                    h.shoumailanwei = Obj("Holder", shelf).transform;
                    h.nameText = Label("Shelf" + i + "Name", shelf, 0, 1);
                    h.coinText = Label("Shelf" + i + "Price", shelf, 0, -1);
                    h.name2Text = name2; h.costText = cost; h.jieshaoText = desc;
                    h.zhanshikuang = box;
                    h.gm1 = panel;
                    h.gm2 = buyObj;
                });
            }

            var refresh = Obj("Refresh", null, -3.9f, -4.3f).Box(2, 0.7f).Sprite();
            refresh.With<shangdianshuaxin>(s =>
            {
                s.goumaianniu = panel;
                s.goumaianniu2 = buyObj;
                s.thisSprite = refresh.GetComponent<SpriteRenderer>();
                s.spr1 = Blank<Sprite>("Refresh"); s.spr2 = Blank<Sprite>("Refresh hover");
                s.shop = shop;
            });
            Kaishi("Back", null, 10, -7.5f, 4.3f);
        }

        // "Xuanguan 5": the card just won or bought, its name and text, the tinted curtain fading out, and the way on
        // (back to the shop after a shop purchase, else to level select).
        internal static void Xuanguan5()
        {
            Camera();
            var overlay = Obj("Overlay", null, 0, 0, -1).Sprite();
            Obj("Revealer").With<jicheng>(j =>
            {
                j.baimu = overlay;
                j.text1 = Label("CardName", null, 0, -1.5f);
                j.text2 = Label("CardDesc", null, 0, -2.3f);
                j.cardlist = Prefabs.Cards();
            });
            Kaishi("Continue", null, 12, 0, -4);
        }
    }
}
