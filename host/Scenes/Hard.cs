// "gaonan", the hard mode (the main menu's kaishimaoxian 2): six rule buttons, their points, and level 300,
// built in code as the engine's scene file would hold it (blank art).
using UnityEngine;
using static Host.Build;

namespace Host
{
    internal static class Hard
    {
        // The rule buttons in gaonananniu's id order: sun drops, plant limit, tray size, starting sun, banned plants,
        // zombie speed. Each writes its own label (Update) and swaps its sprite sp0..sp3.
        static readonly string[] rules = { "SunDrops", "PlantLimit", "TraySize", "StartSun", "BannedPlants", "ZombieSpeed" };

        internal static void Gaonan()
        {
            Camera();
            Obj("HardMode").With<gaonanStart>();
            Label("Title", null, 0, 4.3f, "高难挑战");
            for (int id = 0; id < rules.Length; id++)
            {
                var go = Obj(rules[id], null, -3, 3 - 1.1f * id).Box(3, 0.8f).Sprite();
                int rule = id;
                go.With<gaonananniu>(g =>
                {
                    g.id = rule;
                    g.sr = go.GetComponent<SpriteRenderer>();
                    g.sp0 = Blank<Sprite>(rules[rule] + "0"); g.sp1 = Blank<Sprite>(rules[rule] + "1");
                    g.sp2 = Blank<Sprite>(rules[rule] + "2"); g.sp3 = Blank<Sprite>(rules[rule] + "3");
                    g.text = Label(rules[rule] + "Text", go, 0, 0);
                });
            }
            Label("PointsTitle", null, 3, 2.5f, "点数：");
            var points = Label("Points", null, 4.5f, 2.5f);
            points.gameObject.With<dianshujisuan>(d => d.text = points);

            // Level 300 is never gated (guanqiaClick.Start); it sits scaled 159.5376 as guanqiaClick expects.
            const float scale = 159.5376f;
            var holder = Obj("Levels");
            holder.transform.localScale = Vector3.one * (1 / scale);
            var level = Obj("Level300", holder, 4 * scale, 0).Box(2.4f, 1).Sprite();
            level.transform.localScale = Vector3.one * scale;
            level.With<guanqiaClick>(g => g.guanqiaxuhao = 300);
            Label("Text (TMP)", Obj("Challenge_Window", level).Sprite(), 0, 0);

            var back = Kaishi("BackToMenu", null, 10, 0, -4);
            Label("BackToMenuText", back.gameObject, 0, 0, "返回主菜单");
        }
    }
}
