// The battle's prefabs: plants by ID, zombies by ID, tombstones, bullets, suns and coins, the gift box, the lane
// cart, health bars and effects, with the components and named children the scripts look up. Blank art; one
// plain value for each number a prefab holds (HP, cost, cooldown, shootTime, damage, wave weight).
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using StandIn;
using UnityEngine;
using UnityEngine.Rendering;
using static Host.Build;

namespace Host
{
    internal static partial class Prefabs
    {
        /// <summary>
        /// Zombie applies this as root motion of -WalkVelocity along x to every walk state, so a
        /// walking zombie's root moves toward lower x.
        /// </summary>
        const float WalkVelocity = 0.125f; // world units a second at Animator speed 1 (what the lob lead assumes)
        /// <summary>
        /// Indexed by ID and filled by BuildBattle: zombies holds IDs 0..33, mubeis the three
        /// tombstone kinds, and plants IDs 0..PlantCount-1.
        /// </summary>
        static GameObject[] plants, zombies, mubeis;
        /// <summary>
        /// Keyed lookup for suns, bullets, effects (under the name or path they were asked for),
        /// LaneCart, GiftBox and Blank objects; recreated at the start of BuildBattle for each
        /// world.
        /// </summary>
        static Dictionary<string, GameObject> named;
        /// <summary>
        /// One material per world, handed to every PlantMaterial through Material().
        /// </summary>
        static Material material;

        /// <summary>
        /// Each accessor calls Ensure first, so after Engine.world changes the arrays are rebuilt
        /// before they are returned.
        /// </summary>
        internal static GameObject[] Plants() { Ensure(); return plants; }
        internal static GameObject[] Zombies() { Ensure(); return zombies; }
        internal static GameObject[] Mubeis() { Ensure(); return mubeis; }
        internal static GameObject LaneCart() { Ensure(); return named["LaneCart"]; }
        internal static GameObject GiftBox() { Ensure(); return named["GiftBox"]; }
        internal static GameObject ZombieBullet() { Ensure(); return named["Z33"]; }
        /// <summary>
        /// Any key already in named comes back unchanged, so Blank("B0") returns that bullet and
        /// Blank("PlantEffect") that effect; a new name gets an empty object, stored so later calls
        /// reuse it.
        /// </summary>
        internal static GameObject Blank(string name)
        {
            Ensure();
            // The callback writes both g and the dictionary entry, so the returned object is the
            // one later calls find through TryGetValue.
            if (!named.TryGetValue(name, out var g)) Engine.BuildAssets(() => g = named[name] = Obj(name));
            return g;
        }
        /// <summary>
        /// Goes through Effect's cache, so every prefab asking for the same name shares one effect
        /// object.
        /// </summary>
        internal static ParticleSystem Particle(string name) => Effect(name).GetComponent<ParticleSystem>();

        /// <summary>
        /// The order of steps matters: suns come before bullets (zhaohuan points at 小阳光, Z45 at
        /// 银币), bullets before zombies (pea), zombies before the gift box (zombies 0..2), and
        /// plants last, since Shot reads both zombies and named, and Plant writes into the cards
        /// BuildAll made first.
        /// </summary>
        static void BuildBattle()
        {
            named = new Dictionary<string, GameObject>();
            material = new Material { name = "Sprite" };
            // The layers are defined before any NameToLayer call in Plant, Zombie or Mubei.
            Engine.DefineLayer("Zombie", 8);
            Engine.DefineLayer("meihuo", 9);

            // Suns and coins: id 0 adds to the sun count, id 1 to the save's coins.
            named["阳光"] = Sun("阳光", 0, 25);
            named["小阳光"] = Sun("小阳光", 0, 15);
            named["大阳光"] = Sun("大阳光", 0, 50);
            named["银币"] = Sun("银币", 1, 10);
            named["金币"] = Sun("金币", 1, 50);
            named["钻石"] = Sun("钻石", 1, 100);
            // 大阳光 is not registered under a path, so it is reached only through the references set
            // below (plant shots, the gift box).
            foreach (var s in new[] { "阳光", "小阳光", "银币", "金币", "钻石" }) Engine.RegisterResource("植物预设体/" + s, named[s]);

            // Bullets: (zidan ID, damage, speed, movement).
            var bullets = new Dictionary<string, (int id, int damage, float speed, int state)>
            {
                ["B0"] = (0, 20, 6.666f, 0), ["B1"] = (1, 40, -11.7888f, 0), ["B2"] = (2, 50, 6.666f, 0), ["B2s"] = (2, 200, 5.666f, 0),
                ["B5"] = (5, 20, 6.666f, 3), ["B6"] = (6, 80, 6.666f, 3), ["B7"] = (7, 20, 6.666f, 0), ["B8"] = (8, 20, 6.666f, 0),
                ["B9"] = (9, 20, 6.666f, 0), ["B10"] = (10, 10, 6.666f, 0), ["B11"] = (11, 25, 6.666f, 0), ["B12"] = (12, 25, 6.666f, 0),
                ["B17"] = (17, 90, 6.666f, 0), ["B19"] = (19, 20, 6.666f, 0), ["B20"] = (20, 0, 6.666f, 0), ["B21"] = (21, 60, 6.666f, 0),
                ["B21b"] = (21, 600, 6.666f, 0), ["B22"] = (22, 60, 6.666f, 0), ["B23"] = (23, 60, 6.666f, 0), ["B24"] = (24, 15, 6.666f, 0),
                ["B25"] = (25, 50, 6.666f, 0), ["B26"] = (26, 20, 6.666f, 0), ["B27"] = (27, 20, 6.666f, 0), ["B29"] = (29, 20, 6.666f, 0),
                ["B30"] = (30, 10, 6.666f, 3), ["B38"] = (38, 120, 6.666f, 0), ["B39"] = (39, 80, 6.666f, 0), ["B41"] = (41, 10, 6.666f, 3),
                ["P10"] = (4, 10, 6.666f, 0), ["P20"] = (4, 20, 6.666f, 0), ["P30"] = (4, 30, 6.666f, 0), ["P40"] = (4, 40, 6.666f, 0),
                ["P90"] = (4, 90, 6.666f, 0), ["P150"] = (4, 150, 6.666f, 0), ["P160"] = (4, 160, 6.666f, 0), ["P200"] = (4, 200, 6.666f, 0),
                ["P20s4"] = (4, 20, 6.666f, 4), ["P100s4"] = (4, 100, 6.666f, 4), ["P500s4"] = (4, 500, 6.666f, 4),
                ["Z3"] = (3, 20, -6.666f, 0), ["Z33"] = (33, 0, -6.666f, 0), ["Z45"] = (45, 20, -6.666f, 0),
            };
            // Each entry is stored under its key, while Bullet names the object "Bullet" plus the
            // key, e.g. "BulletB0".
            foreach (var b in bullets) named[b.Key] = Bullet(b.Key, b.Value.id, b.Value.damage, b.Value.speed, b.Value.state);
            // Bullet set all three zhaohuan fields to 小阳光; here only zhaohuan on Z45 is swapped to
            // 银币, and zhaohuan1 and zhaohuan2 keep 小阳光.
            named["Z45"].GetComponent<zidan>().zhaohuan = named["银币"];
            Engine.RegisterResource("子弹/豌豆", named["B0"]);
            Engine.RegisterResource("子弹/寒冰豌豆", named["B9"]);
            Engine.RegisterResource("子弹/火焰豌豆", named["B11"]);
            Engine.RegisterResource("子弹/全息豌豆", named["B1"]);

            // Effects the scripts load by path and then look into.
            var ash = Obj("huijin");
            ash.With<Animator>(); ash.With<SortingGroup>();
            Engine.RegisterResource("植物预设体/huijin", ash);
            // Sound objects carry just an AudioSource, named after the last path segment.
            foreach (var path in new[] { "效果/pozi", "效果/音效" }) Engine.RegisterResource(path, Sound(path));
            // Effect caches these in named under the full path, e.g. "效果/polizi3", while the
            // object itself is named "polizi3".
            foreach (var path in new[] { "效果/polizi3", "效果/polizi4" }) Engine.RegisterResource(path, Effect(path));
            Engine.RegisterResource("效果/冰", Obj("冰"));
            // The zombie bar gets three pieces; the plant bar "血量条2" gets one piece plus its own
            // SortingGroup.
            Engine.RegisterResource("血量条", HealthBar("血量条", 3));
            var plantBar = HealthBar("血量条2", 1);
            plantBar.With<SortingGroup>();
            Engine.RegisterResource("血量条2", plantBar);

            named["LaneCart"] = Obj("LaneCart");
            // The collider's center is raised 0.3 in y with a unit cube size.
            named["LaneCart"].With<BoxCollider>(b => { b.center = new Vector3(0, 0.3f, 0); b.size = new Vector3(1, 1, 1); });
            named["LaneCart"].With<Rigidbody>();
            named["LaneCart"].With<xiaotuiche>(x => x.vanishEffect = Particle("CartEffect"));

            // 34 slots, one for each row of zombieNumbers.
            zombies = new GameObject[34];
            // Zombie 16 is built ahead of the loop because zombies 17, 19, 23, 24, 25 and 27 take
            // zombies[16] as pea; the ??= below skips the slot already filled instead of building
            // 16 twice.
            zombies[16] = Zombie(16);
            for (int i = 0; i < zombies.Length; i++) zombies[i] ??= Zombie(i);
            // The gift box reads zombies[0..2], so it is built after the loop, then set on zombie
            // 29 in place of the null its pea switch gave.
            named["GiftBox"] = GiftBoxPrefab();
            zombies[29].GetComponent<Zombie>().pea = named["GiftBox"];
            // Kinds 0, 1 and 2 become Mubei0..Mubei2 with Zombie Ids 34..36.
            mubeis = Enumerable.Range(0, 3).Select(Mubei).ToArray();

            // Plants come last: Shot resolves zN keys against zombies and other keys against
            // named, and Plant writes cost and cooldown into cards[id].
            plants = new GameObject[PlantCount];
            for (int i = 0; i < PlantCount; i++) plants[i] = Plant(i);
        }

        // --- plants ---

        // Per plant ID: HP, shootTime, card cost, card cooldown ("-" keeps the plain value).
        const string PlantNumbers =
            "0 - 1.49 100 7.5|1 - - 50 7.5|2 2900 - 75 30|3 - - 25 30|4 - 1.49 100 7.5|5 4000 - 50 30|6 15 0.8 25 7.5|7 - 3 175 12.5|" +
            "8 - 3 50 3|9 - 3 200 7.5|10 - - 150 50|11 - - 0 40|12 4000 - 125 50|13 1800 0.672 250 15|14 - - 125 55|15 - 1.5 250 25|" +
            "16 - - 25 10|17 - - 50 10|18 - 3.5 150 10|19 - - 50 7.5|20 - 1.49 0 7.5|21 - 2.3 0 8.5|22 - 3 125 7.5|23 - - 75 8.5|" +
            "24 - 4.3 225 10|25 - - - -|26 - 1.49 175 7.5|27 - 1.49 275 7.5|28 - 1.49 175 7.5|29 900 2 0 3.5|30 3000 - 25 9|" +
            "31 - 0.65 200 10|32 - 15 100 10|33 - - 25 7.5|34 - 1.49 25 7.5|35 - - 50 50|36 - - 0 25|37 - 1.49 325 10|38 - 1.49 225 10|" +
            "39 - 4.3 200 30|40 - 1.33 225 10|41 - - 25 6|42 - - -25 20|43 - 1 91 7.5|44 - 12 0 3.5|45 - 1.03 150 7.5|46 - 7 175 50|" +
            "47 - 1.5 - -|48 - 3 300 7.5|49 - 3 650 7.5|50 8000 3.9 175 30|51 5000 0.57 150 7.5|52 900 - 175 7.5|53 8000 0.5 75 30|" +
            "54 - - 50 12|55 400 1.33 50 12|56 - 1.49 75 7.5|57 - - 75 7.5|58 - - - -|59 - - 25 3|60 - - 75 50|61 - 1.5 0 2.75|" +
            "62 - - 200 50|63 - - 125 50|64 - - -10 0|65 - - 75 30|66 - 1.49 325 7.5|67 - 1.49 25 10|68 - 1.49 200 7.5|69 - 1.49 700 7.5|" +
            "70 - - 0 25|71 - - 175 50|72 - - 150 50|73 - - 100 30|74 - 1.49 100 7.5|75 - 1.49 325 15|76 - 1.7 200 10|77 - 5 325 10|" +
            "78 4000 - 75 30|79 - 1.49 150 7.5|80 - 15 175 15|81 - 0 75 35|82 - 1.8 75 7.5|83 - - 150 30|84 4000 - 25 7.5|85 - 0.45 300 10|" +
            "86 - 2.5 200 7.5|87 - 1.49 75 7.5|88 - 1.49 125 7.5|89 - 1.49 150 7.5|90 - - 50 7.5|91 - - 0 30|92 - - 100 7.5|93 - - 50 7.5|" +
            "94 - 1.49 175 10|95 8000 - 125 30|96 1000 - 25 15|97 8000 - 150 30|98 20000 - 250 30|99 - - 0 30|100 - - 125 40|" +
            "101 - 2 150 10|102 - 1.03 250 7.5|103 8000 - 150 15|104 - - 100 65|105 - 3 175 15|106 - 3.2 225 7.5|107 - - 150 7.5|" +
            "108 - 2 100 7.5|109 - 2 350 15|110 - 3.3 250 7.5|111 - 1.5 100 7.5|112 - 3 0 7.5|113 - 2.3 225 7.5|114 - - 25 7.5|" +
            "115 - 1.5 175 15|116 - - 50 50|117 - 3.3 125 7.5|118 - 7 50 10|119 - 1.49 150 7.5|120 - 1.52 200 10|121 - 1.5 475 7.5|" +
            "122 - - 75 40|123 - - 25 50|124 20000 - 75 30|125 4000 - 125 30|126 1000 - 50 7.5|127 1000 2.7 150 7.5|128 - - 100 15|" +
            "129 - - 50 9|130 - 3 175 25|131 - 50 100 50|132 - - 125 50|133 - - 125 7.5|134 2900 2.3 25 20|135 - - 125 9|136 - - 175 50|" +
            "137 1000 1 150 30|138 10000 8 75 21|139 - 26 125 10|140 300 0.65 75 7.5|141 - - 150 50|142 - 1.49 100 7.5|143 - 1.49 225 7.5|" +
            "144 - 3 200 7.5|145 - - 50 30|146 - 1.49 100 7.5|147 - 3.3 25 12|148 - 3 800 7.5|149 - - 25 7.5|150 - - 100 10|" +
            "151 - - -25 5|152 - - 75 40|153 - 16 225 7.5";

        // Per plant ID: what zidan, zidan2, zidan3 hold (bullets, suns, coins, or zombies as zN).
        const string PlantShots =
            "0 B0|1 阳光|6 B0|7 B2|8 P20|9 P20|11 阳光|15 B5|16 小阳光|18 B6|19 阳光 小阳光|20 B7|21 B8|22 B9|24 B10|26 B11|27 B11 B9|" +
            "28 B12|31 P10|33 小阳光 阳光|34 B0|37 B0|38 P40 P40 B2s|40 B17|42 小阳光|43 B0 P200|44 B0|46 B20|47 B30|48 B21|49 B22|" +
            "50 B23|51 B24|54 小阳光|55 B25|56 B0|66 B0|67 B7 B26|68 B0|69 B0|74 B0|75 P40|76 B27|79 B19|82 B29|85 P10|86 B30|" +
            "90 阳光|92 阳光|93 P160|94 B0|100 P500s4|105 P90|106 P150|108 P20|109 B38 B38|110 B39|112 P20|113 B2|114 阳光|115 B5 B6|" +
            "117 B0|118 P30 阳光|119 B0 B0|120 B0|121 B5|123 z0|124 阳光|127 B0|129 小阳光|130 P20|135 小阳光 阳光 大阳光|138 z30 z31|" +
            "140 P10|142 P90|144 B2 B2s|145 银币 金币 钻石|146 B0|147 P40|148 B21b|149 阳光 大阳光";

        /// <summary>
        /// Plants whose Planting.thisAm is the Animator on "head" under "tou" rather than the one
        /// on "body".
        /// </summary>
        static readonly HashSet<int> touGroup = new HashSet<int> { 0, 1, 6, 7, 19, 26, 27, 28, 37, 38, 42, 43, 44, 73, 74, 75, 76, 79, 90, 94, 113, 117, 118, 119, 120, 144 };
        // Plants with extra pieces (ziwuti..ziwuti7) that their code shows, hides or spawns.
        static readonly HashSet<int> withParts = new HashSet<int> { 32, 103, 115, 116, 119, 120, 133, 142, 143, 144, 149, 150, 153 };
        /// <summary>
        /// Plants built without a BoxCollider.
        /// </summary>
        static readonly HashSet<int> noCollider = new HashSet<int> { 4, 11, 39, 61, 75, 116, 136 };

        /// <summary>
        /// Both tables are parsed once, when the class is first used. Plant indexes plantNumbers
        /// directly, so every plant ID needs a row there, while plantShots is read with TryGetValue
        /// and may leave IDs out.
        /// </summary>
        static readonly Dictionary<int, string[]> plantNumbers = Table(PlantNumbers), plantShots = Table(PlantShots);

        /// <summary>
        /// Rows split on '|' and fields on ' '; the first field becomes the int key, the rest the
        /// values. Example: "8 - 3 50 3" gives key 8 with ["-", "3", "50", "3"]. A repeated ID
        /// makes ToDictionary throw.
        /// </summary>
        static Dictionary<int, string[]> Table(string table) => table.Split('|').Select(r => r.Split(' '))
            .ToDictionary(r => int.Parse(r[0]), r => r.Skip(1).ToArray());
        /// <summary>
        /// "-" yields null so the caller's ?? default applies; the invariant culture keeps "1.49"
        /// parsing with a dot whatever the machine's locale.
        /// </summary>
        static float? Num(string s) => s == "-" ? (float?)null : float.Parse(s, CultureInfo.InvariantCulture);

        /// <summary>
        /// Only a lowercase 'z' means a zombie index ("z30" gives zombies[30]); the uppercase Z
        /// keys such as "Z3" are bullets found in named.
        /// </summary>
        static GameObject Shot(string key) => key[0] == 'z' ? zombies[int.Parse(key.Substring(1))] : named[key];

        static GameObject Plant(int id)
        {
            var go = Obj("Plant" + id, null, 0, 0, 0, "LivePlant");
            var numbers = plantNumbers[id];
            if (!noCollider.Contains(id)) go.With<BoxCollider>(b => b.size = new Vector3(0.8f, 0.9f, 1));
            // Shifts 1 by the "meihuo" layer (9 as defined in BuildBattle), giving mask 512, so
            // the plant's Rigidbody ignores contacts with that layer.
            go.With<Rigidbody>(r => r.excludeLayers = 1 << LayerMask.NameToLayer("meihuo"));
            var audio = go.With<AudioSource>();
            var group = go.With<SortingGroup>();
            go.With<Animator>();
            // Gives the plant the shared material and its root SortingGroup.
            Material(go, group);
            var body = Obj("body", go);
            var bodyAm = body.With<Animator>();
            var head = Obj("head", Obj("tou", go)).With<Animator>();
            if (id == 39) head.transform.parent.gameObject.With<Animator>(); // plant 39 plays its explode clip on "tou" itself
            Obj("Circle", go).Sprite();
            if (id == 101) { Obj("手掌", body).Sprite(); Obj("手臂", body).Sprite(); }
            if (id == 64) Obj("crater_0", body).Sprite();
            if (id == 104) { Obj("寒冰菇", body).Sprite(); Obj("寒冰菇 (1)", body).Sprite(); }

            var p = go.With<Planting>();
            p.ID = id;
            // A "-" HP falls back to 300, with maxHP equal; plants 137 and 13 later raise maxHP
            // alone, so plant 13 starts at 1800 HP out of 2000, and 137 at 1000 out of 5000.
            p.HP = p.maxHP = (int)(Num(numbers[0]) ?? 300);
            p.shootTime = Num(numbers[1]) ?? 1.49f;
            // Plant 40 drives its root Animator, touGroup plants the head Animator, and the rest
            // the one on "body"; e.g. plant 0 gets head, plant 2 body.
            p.thisAm = id == 40 ? go.GetComponent<Animator>() : touGroup.Contains(id) ? head : bodyAm;
            p.audioS = audio;
            p.audioClip1 = Blank<AudioClip>("clip1"); p.audioClip2 = Blank<AudioClip>("clip2"); p.audioClip3 = Blank<AudioClip>("clip3");
            // Shots fill zidan, zidan2 and zidan3 in order: "145 银币 金币 钻石" fills all three with
            // coins, "138 z30 z31" sets zidan to zombies[30] and zidan2 to zombies[31], and plants
            // without a row keep those fields unset.
            if (plantShots.TryGetValue(id, out var shots))
            {
                p.zidan = Shot(shots[0]);
                if (shots.Length > 1) p.zidan2 = Shot(shots[1]);
                if (shots.Length > 2) p.zidan3 = Shot(shots[2]);
            }
            // Plant 115 gets B5 and B41; every other plant gets the same four bullets as the gift
            // box's zidans.
            p.zidanji = id == 115 ? new[] { named["B5"], named["B41"] } : new[] { named["B0"], named["B9"], named["B11"], named["P40"] };
            // Plant 14 pairs P100s4 with 16 objects; plant 62 keeps P20s4 but with 34.
            p.prefab = id == 14 ? named["P100s4"] : named["P20s4"];
            if (id == 14) p.objectCount = 16;
            if (id == 62) p.objectCount = 34;
            p.vanishEffect = Particle("PlantEffect"); p.vanishEffect2 = Particle("PlantEffect2"); p.vanishEffect3 = Particle("PlantEffect3");
            p.prs1 = Obj("prs1", go).With<ParticleSystem>();
            p.spr1 = Obj("spr1", go).Sprite().GetComponent<SpriteRenderer>();
            p.spr2 = Obj("spr2", go).Sprite().GetComponent<SpriteRenderer>();
            p.spr3 = Obj("spr3", go).Sprite().GetComponent<SpriteRenderer>();
            // Plants other than 149 and 150 get empty arrays here, not null.
            int pieces = id == 149 || id == 150 ? 7 : 0; // the umbrellas' shield pieces
            p.prss1 = Enumerable.Range(0, pieces).Select(i => Obj("prss1_" + i, go).Sprite().GetComponent<SpriteRenderer>()).ToArray();
            p.prss2 = Enumerable.Range(0, pieces).Select(i => Obj("prss2_" + i, go).Sprite().GetComponent<SpriteRenderer>()).ToArray();
            p.benImage1 = Blank<Sprite>("ben");
            // The six single break images share one blank sprite, while breakImages holds seven
            // separate blanks.
            p.breakImage1 = p.breakImage2 = p.breakImage3 = p.breakImage4 = p.breakImage5 = p.breakImage6 = Blank<Sprite>("break");
            p.breakImages = Enumerable.Range(0, 7).Select(i => Blank<Sprite>("break" + i)).ToArray();
            if (withParts.Contains(id))
            {
                // Plant 116's seven parts are effect prefabs from
                // Effect("PlantPart1".."PlantPart7"), cached in named and not children of the
                // plant; the others get inactive sprite children named "ziwuti", "ziwuti2" ..
                // "ziwuti7".
                var parts = Enumerable.Range(1, 7).Select(i => id == 116 ? Effect("PlantPart" + i).gameObject
                    : Obj(i == 1 ? "ziwuti" : "ziwuti" + i, go).Sprite().Inactive()).ToArray();
                p.ziwuti = parts[0]; p.ziwuti2 = parts[1]; p.ziwuti3 = parts[2]; p.ziwuti4 = parts[3];
                p.ziwuti5 = parts[4]; p.ziwuti6 = parts[5]; p.ziwuti7 = parts[6];
            }
            // Plant 144 gets 2, the listed IDs 1, everything else 0.
            p.animId = id == 144 ? 2 : new[] { 78, 125, 126, 127, 128, 140, 142, 143, 147, 148 }.Contains(id) ? 1 : 0;
            // 17 gets 2; 16 and 41 get 1; the rest 0.
            p.huapenState = id == 17 ? 2 : id == 16 || id == 41 ? 1 : 0;
            p.plantState = new[] { 15, 18, 86, 115, 121 }.Contains(id) ? 1 : new[] { 16, 17, 41 }.Contains(id) ? 2 : 0; // pots go on the cells First marks 2
            p.isFly = new[] { 129, 130, 136, 145 }.Contains(id);
            p.nanguake = new[] { 125, 126, 137, 140 }.Contains(id);
            p.isTallNut = new[] { 95, 96, 97, 98, 103, 138 }.Contains(id);
            p.yeziBaohusan = new[] { 133, 149, 150 }.Contains(id);
            if (id == 137) p.maxHP = 5000;
            if (id == 13) p.maxHP = 2000;

            // A "-" cost keeps 100 and a "-" cooldown 7.5; negative table costs, e.g. -25 for
            // plant 42, are stored as they are.
            var card = cards[id].GetComponent<Cardproperties>();
            card.cost = (int)(Num(numbers[2]) ?? 100);
            card.coolDown = Num(numbers[3]) ?? 7.5f;
            // Flags the listed plant IDs' cards as isMogu.
            cards[id].GetComponent<CardClick>().isMogu = new[] { 20, 21, 33, 34, 60, 63, 67, 71, 87, 88, 89, 104, 111, 114, 134, 142, 143 }.Contains(id);
            return go;
        }

        // PlantMaterial: its own material, no extra renderers, the root sorting group.
        static void Material(GameObject go, SortingGroup group)
        {
            // Zombie calls this with a null group for the helmet, which then gets its own
            // PlantMaterial with no sorting group.
            var pm = go.With<PlantMaterial>();
            Set(pm, "mt", material);
            Set(pm, "sr", new SpriteRenderer[0]);
            Set(pm, "sortingGroup", group);
        }

        // --- zombies ---

        // Per zombie ID: type (zombieLeixing), HP, helmet HP, shield HP, wave weight, starting state.
        static readonly int[][] zombieNumbers =
        {
            new[] { 0, 270, 0, 0, 1, 0 }, new[] { 0, 270, 370, 0, 2, 0 }, new[] { 0, 270, 1100, 0, 4, 0 }, new[] { 0, 390, 0, 0, 2, 0 },
            new[] { 1, 500, 0, 0, 3, 2 }, new[] { 1, 870, 0, 0, 5, 2 }, new[] { 0, 270, 500, 0, 3, 0 }, new[] { 2, 370, 0, 170, 3, 0 },
            new[] { 2, 2500, 0, 370, 8, 0 }, new[] { 3, 270, 1300, 0, 5, 0 }, new[] { 3, 270, 3100, 0, 9, 0 }, new[] { 0, 270, 0, 1100, 4, 0 },
            new[] { 0, 270, 370, 1100, 7, 0 }, new[] { 0, 270, 370, 0, 4, 0 }, new[] { 5, 270, 370, 0, 4, 1 }, new[] { 5, 270, 370, 0, 4, 1 },
            new[] { 6, 150, 0, 0, 1, 0 }, new[] { 0, 270, 570, 0, 5, 0 }, new[] { 7, 600, 0, 0, 3, 0 }, new[] { 7, 1800, 0, 0, 5, 0 },
            new[] { 8, 500, 0, 0, 3, 0 }, new[] { 0, 270, 1100, 0, 5, 0 }, new[] { 8, 2700, 0, 0, 5, 0 }, new[] { 9, 3000, 0, 0, 6, 0 },
            new[] { 9, 7000, 0, 0, 8, 0 }, new[] { 9, 2900, 570, 0, 8, 0 }, new[] { 0, 270, 0, 0, 1, 0 }, new[] { 4, 3600, 0, 0, 9, 0 },
            new[] { 0, 270, 800, 0, 3, 0 }, new[] { 0, 270, 1000, 0, 4, 0 }, new[] { 0, 270, 0, 0, 3, 0 }, new[] { 0, 270, 1100, 0, 5, 0 },
            new[] { 0, 270, 1100, 0, 6, 0 }, new[] { 3, 270, 1300, 0, 6, 0 },
        };

        // The body parts each type loses or swaps, looked up by name.
        static readonly string[][] zombieParts =
        {
            new[] { "ZOMBIE_HEAD", "ZOMBIE_HAIR", "ZOMBIE_JAW", "ZOMBIE_TONGUE", "ZOMBIE_OUTERARM_HAND", "ZOMBIE_OUTERARM_HAND2", "ZOMBIE_OUTERARM_LOWER",
                "ZOMBIE_OUTERARM_UPPER", "ZOMBIE_BODY", "ZOMBIE_INNERARM_SCREENDOOR_HAND", "ZOMBIE_OUTERARM_SCREENDOOR", "ZOMBIE_INNERARM_SCREENDOOR",
                "ZOMBIE_INNERARM_HAND", "ZOMBIE_INNERARM_LOWER", "ZOMBIE_INNERARM_UPPER", "Particle System" },
            new[] { "ZOMBIE_HEAD", "ZOMBIE_JAW", "ZOMBIE_POLEVAULTER_HAIR", "ZOMBIE_POLEVAULTER_INNERARM_UPPER", "ZOMBIE_POLEVAULTER_INNERARM_LOWER",
                "ZOMBIE_POLEVAULTER_INNERHAND", "ZOMBIE_POLEVAULTER_POLE", "ZOMBIE_POLEVAULTER_POLE2", "ZOMBIE_OUTERARM_HAND",
                "ZOMBIE_POLEVAULTER_OUTERARM_LOWER(Zombie_polevaulter_outerarm_lower)", "ZOMBIE_POLEVAULTER_OUTERARM_UPPER" },
            new[] { "ZOMBIE_HEAD", "ZOMBIE_PAPER_GLASSES", "ZOMBIE_JAW", "ZOMBIE_HAIR", "ZOMBIE_PAPER_HAIRPIECE", "ZOMBIE_PAPER_HANDS3",
                "ZOMBIE_PAPER_LEFTARM_LOWER", "ZOMBIE_PAPER_LEFTARM_UPPER" },
            new[] { "ZOMBIE_FOOTBALL_HEAD", "ZOMBIE_HAIR", "ZOMBIE_JAW" },
            new[] { "Miludeer/L2/Miludeer_L2-1", "Miludeer/Body/Miludeer_body4/Head/Miludeer_red-head1" },
            new[] { "ZOMBIE_DIGGER_HEAD", "ZOMBIE_DIGGER_HEAD2", "ZOMBIE_DIGGER_HEAD_EYE(Zombie_digger_head_eye_part1)",
                "ZOMBIE_DIGGER_HEAD_EYE(Zombie_digger_head_eye_part2)", "ZOMBIE_DIGGER_JAW", "ZOMBIE_DIGGER_OUTERARM_HAND",
                "ZOMBIE_DIGGER_OUTERARM_LOWER", "ZOMBIE_DIGGER_OUTERARM_UPPER" },
            new[] { "ZOMBIE_IMP_HEAD", "ZOMBIE_IMP_JAW", "ZOMBIE_IMP_ARM2(Zombie_outerarm_lower)", "ZOMBIE_IMP_ARM1(Zombie_imp_outerarm_upper)" },
            new[] { "ZOMBIE_JACKBOX_HEAD", "ZOMBIE_JACKBOX_JAW", "ZOMBIE_JACKBOX_OUTERARM_LOWER" },
            new[] { "BungeeTarget" },
            new[] { "ZOMBIE_GARGANTUAR_OUTERARM_LOWER", "ZOMBIE_GARGANTUAR_HEAD", "ZOMBIE_GARGANTUAR_WHITEROPE", "ZOMBIE_GARGANTUAR_TELEPHONEPOLE",
                "ZOMBIE_IMP_ARM1(Zombie_imp_innerarm_upper)", "ZOMBIE_IMP_ARM1(Zombie_imp_outerarm_upper)", "ZOMBIE_IMP_ARM2(Zombie_imp_innerarm_lower)",
                "ZOMBIE_IMP_ARM2(Zombie_imp_outerarm_lower)", "ZOMBIE_IMP_INNERLEG_LOWER", "ZOMBIE_IMP_INNERLEG_FOOT", "ZOMBIE_IMP_INNERLEG_UPPER",
                "ZOMBIE_IMP_OUTERLEG_FOOT", "ZOMBIE_IMP_OUTERLEG_LOWER", "ZOMBIE_IMP_OUTERLEG_UPPER", "ZOMBIE_IMP_BODY1", "ZOMBIE_IMP_BODY2",
                "ZOMBIE_IMP_HEAD", "ZOMBIE_IMP_JAW" },
        };

        /// <summary>
        /// Every listed state gets the same leftward root motion in Zombie.
        /// </summary>
        static readonly string[] walkStates = { "anim_walk", "anim_walk2", "anim_run", "anim_walk_nopaper", "anim_thrown", "anim_shooting" };

        static GameObject Zombie(int id)
        {
            // The row gives type, HP, helmet, shield, weight and state in that order; e.g. zombie
            // 1's {0, 270, 370, 0, 2, 0} is type 0 with 270 HP, a 370 helmet, no shield, wave
            // weight 2 and state 0.
            var n = zombieNumbers[id];
            var go = Obj("Zombie" + id, null, 0, 0, 0, "Zombie");
            // "Zombie" was defined as layer 8 in BuildBattle.
            go.layer = LayerMask.NameToLayer("Zombie");
            go.With<BoxCollider>(b => { b.center = new Vector3(0, 0.8f, 0); b.size = new Vector3(0.6f, 1.6f, 1); });
            go.With<Rigidbody>(r => r.isKinematic = true);
            go.With<AudioSource>();
            var group = go.With<SortingGroup>();
            var am = go.With<Animator>();
            // Sets root motion on every walk state of this Animator so the walk moves the zombie
            // along x.
            foreach (var s in walkStates) Engine.SetRootMotion(am, s, new Vector3(-WalkVelocity, 0, 0));
            Material(go, group);
            Obj("Circle", go).Sprite();
            // The type picks its parts row; each path is walked a segment at a time, reusing a
            // child Find already sees or creating a sprite child, so both Miludeer paths share one
            // "Miludeer" node.
            foreach (var path in zombieParts[n[0]])
            {
                var parent = go;
                foreach (var part in path.Split('/'))
                    parent = parent.transform.Find(part)?.gameObject ?? Obj(part, parent).Sprite();
            }
            // Type 8 also gets a "body" child with its own Animator.
            if (n[0] == 8) Obj("body", go).With<Animator>();
            var helmet = Obj("fangju1", go).Sprite();
            Material(helmet, null);
            // The helmet object is kept for every zombie but starts hidden on zombies 0 and 30.
            if (id == 0 || id == 30) helmet.SetActive(false);

            var z = go.With<Zombie>();
            z.Id = id;
            z.zombieLeixing = n[0];
            z.ZombieHp = z.maxZombieHp = n[1];
            z.oneDefHp = z.maxOneDefHp = n[2];
            z.twoDefHp = z.maxTwoDefHp = n[3];
            z.chuguaiquanzhong = n[4];
            z.zhuangtai = n[5];
            z.walkSpeed = 1;
            z.thisAm = am;
            z.sortingGroup = group;
            z.ff1 = go.GetComponent<PlantMaterial>();
            z.fangju1 = helmet;
            z.fangju2 = Obj("fangju2", go).Sprite();
            z.bengjifangitem = Obj("bengjifangitem", go).Sprite();
            z.vanishEffect = Particle("ZombieEffect");
            z.headEffect = Particle("HeadEffect"); z.handEffect = Particle("HandEffect");
            z.oneDefEffect = Particle("HelmetEffect"); z.twoDefEffect = Particle("ShieldEffect");
            // All six fields share one blank sprite.
            z.duanshou = z.head2 = z.fjsh1 = z.fjsh2 = z.fjsh21 = z.fjsh22 = Blank<Sprite>("part");
            z.noHui = new[] { 14, 15, 16, 20, 22, 23, 24, 25, 27, 29 }.Contains(id);
            z.noDazui = new[] { 20, 22, 23, 24, 25, 27 }.Contains(id);
            z.coinPt = 5;
            z.shijian = 1.2f;
            z.juli = 1.9f;
            // Zombies 5, 13 and 32 carry Z3, the 16-based group carries zombie 16 itself (built
            // first for this), 28 Z33 and 33 Z45; the rest get null, and zombie 29 gets the gift
            // box after the loop.
            z.pea = id switch
            {
                5 or 13 or 32 => named["Z3"],
                17 or 19 or 23 or 24 or 25 or 27 => zombies[16],
                28 => named["Z33"],
                33 => named["Z45"],
                _ => null,
            };
            return go;
        }

        // Tombstones by kind: 0 stands, 1 shoots the plants near it, 2 bursts into suns. Zombie Id 34..36 as the almanac
        // numbers them (not 0: zombie 31 arms every Id 0 it finds through fangju1).
        static GameObject Mubei(int kind)
        {
            // The tombstone is tagged and layered like a zombie and carries both mubei and Zombie
            // components, which share one PlantMaterial and sorting group.
            var go = Obj("Mubei" + kind, null, 0, 0, 0, "Zombie");
            go.layer = LayerMask.NameToLayer("Zombie");
            go.With<BoxCollider>(b => { b.center = new Vector3(0, 0.5f, 0); b.size = new Vector3(0.8f, 1, 1); });
            var group = go.With<SortingGroup>();
            Material(go, group);
            var pm = go.GetComponent<PlantMaterial>();
            go.With<mubei>(m =>
            {
                // Every kind starts with 1000 hp and a shootTime of 3; only id differs.
                m.id = kind; m.hp = m.maxhp = 1000; m.shootTime = 3; m.ff = pm;
                // gm1 is a blank named object built on first request; gm2 and gm3 are the two sun
                // prefabs.
                m.gm1 = Blank("MubeiHit"); m.gm2 = named["小阳光"]; m.gm3 = named["阳光"];
                m.vanishEffect1 = Particle("MubeiEffect"); m.vanishEffect2 = Particle("MubeiShot");
            });
            // Id is 34 plus kind, so kind 2 gets Id 36.
            go.With<Zombie>(z => { z.Id = 34 + kind; z.isMubei = true; z.noHui = true; z.notmeihuo = true; z.ff1 = pm; z.sortingGroup = group; });
            return go;
        }

        // --- the rest ---

        static GameObject Sun(string name, int id, int value)
        {
            var go = Obj(name).Sprite();
            go.With<Animator>();
            // E.g. 钻石 is made with id 1 and 100, so it counts toward coins with sunNumber 100.
            go.With<Sun>(s => { s.id = id; s.sunNumber = value; });
            return go;
        }

        static GameObject Bullet(string name, int id, int damage, float speed, int state)
        {
            var go = Obj("Bullet" + name, null, 0, 0, 0, "zidan").Sprite();
            // Layer 2 is the engine's built-in Ignore Raycast layer.
            go.layer = 2;
            // The collider is 0.3 by 0.3 but 25 deep in z.
            go.With<BoxCollider>(b => b.size = new Vector3(0.3f, 0.3f, 25));
            go.With<Rigidbody>();
            Obj("Shape", go).Sprite();
            go.With<zidan>(z =>
            {
                z.ID = id; z.damage = damage; z.speed = speed; z.yundongState = state;
                z.vanishEffect = Particle("BulletEffect"); z.vanishEffect2 = Particle("BulletEffect2"); z.vanishEffect3 = Particle("BulletEffect3");
                // Defaults for every bullet; BuildBattle later replaces zhaohuan on Z45.
                z.zhaohuan = z.zhaohuan1 = z.zhaohuan2 = named["小阳光"];
            });
            return go;
        }

        // A particle effect prefab: a ParticleSystem at its root, and the "Square" child the zombie effects look up.
        static GameObject Effect(string name)
        {
            // Cached under the exact name asked for, so each path is built once per world.
            if (named.TryGetValue(name, out var found)) return found;
            GameObject go = null;
            Engine.BuildAssets(() =>
            {
                // The object is named after the last path segment, while the cache key keeps the
                // full path.
                go = Obj(name.Split('/').Last());
                go.With<ParticleSystem>();
                Obj("Square", go).Sprite();
            });
            return named[name] = go;
        }

        static GameObject Sound(string path)
        {
            var go = Obj(path.Split('/').Last());
            go.With<AudioSource>();
            return go;
        }

        static GameObject HealthBar(string name, int pieces)
        {
            var go = Obj(name).Sprite();
            // Children are named "piece0", "piece1" and so on, up to pieces - 1.
            for (int i = 0; i < pieces; i++) Obj("piece" + i, go).Sprite();
            go.With<hpShow>();
            return go;
        }

        static GameObject GiftBoxPrefab()
        {
            var go = Obj("GiftBox").Sprite();
            // The thin collider sits 1.5 units toward negative z from the box.
            go.With<BoxCollider>(b => { b.size = new Vector3(1, 1, 0.2f); b.center = new Vector3(0, 0, -1.5f); });
            go.With<Animator>();
            go.With<SuijiLihe>(l =>
            {
                l.sun = named["阳光"]; l.sun2 = named["大阳光"];
                // The same four bullets as the default zidanji of plants.
                l.zidans = new[] { named["B0"], named["B9"], named["B11"], named["P40"] };
                l.zidan1 = named["B0"]; l.zidan2 = named["B9"]; l.zidan3 = named["B11"];
                // The first three zombies, so it must be built after the zombie loop.
                l.zombie1 = zombies[0]; l.zombie2 = zombies[1]; l.zombie3 = zombies[2];
                l.vanish1 = Blank("GiftOpen"); l.vanish2 = Blank("GiftOpen2");
                l.sp1 = Blank<Sprite>("gift"); l.sp2 = Blank<Sprite>("gift hover");
            });
            return go;
        }
    }
}
