using System.Collections.Generic;
using System.Linq;
using StandIn;
using TMPro;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // J8 health bars and jack music in the battle; J20 look helpers, each in a fresh world as its example.
    public class LookHelperTests : HostTest
    {

        /// <summary>
        /// Passes when actual lies within 0.01 of expected on either side, e.g. 0.2499 or 0.2501
        /// for 0.25.
        /// </summary>
        static void Near(float expected, float actual) => Assert.InRange(actual, expected - 0.01f, expected + 0.01f);

        /// <summary>
        /// Only red, green and blue are compared, so two colours that differ only in alpha still
        /// match.
        /// </summary>
        static void Near(Color expected, Color actual) { Near(expected.r, actual.r); Near(expected.g, actual.g); Near(expected.b, actual.b); }

        // A fresh stand-in world with one live object; the log is kept.
        List<string> World(out GameObject go)
        {
            // These are the same two resets HostTest.Start makes, but no Session is built here, so
            // this world has no scene and takes no host commands.
            Engine.Reset();
            GameStatics.Reset();
            var log = new List<string>();
            // The returned list collects what the engine logs from here on; the pool test reads
            // its message from it.
            Engine.Logged += log.Add;
            go = new GameObject("Helper");
            return log;
        }

        /// <summary>
        /// Makes a child named name under parent, with a SpriteRenderer at the given sorting order,
        /// and returns the renderer rather than the object.
        /// </summary>
        static SpriteRenderer Child(GameObject parent, string name, int order = 0)
        {
            var c = new GameObject(name);
            c.transform.SetParent(parent.transform, false);
            var r = c.AddComponent<SpriteRenderer>();
            r.sortingOrder = order;
            return r;
        }

        [Fact]
        public void HealthBarsFollowHpAndJackMusicPlaysWhileAJackIsOut()
        {
            // The script turns health bars on in the settings before entering level 0, then places
            // card 5 on tile gezi_8_2 after the seed chooser, so the plant has a bar to check.
            Run("click SettingsButton", "click HealthBars", "click CloseSettings", "click Adventure", "wait 0.5",
                "click ToAdventure", "wait 0.3", "click Level0", "wait 6", "click Card5(Clone)", "wait 0.3",
                "click SeedChooser_Button", "wait 12", "click Card5(Clone)", "click gezi_8_2", "wait 0.5");
            // The LivePlant tag narrows the search to the planted copy, since other objects may
            // share the name Plant5(Clone).
            var nut = Engine.Objects().First(g => g.name == "Plant5(Clone)" && g.CompareTag("LivePlant")).GetComponent<Planting>();
            var plantBar = nut.transform.Find("血量条2(Clone)").GetChild(0);
            Assert.Equal(1, plantBar.localScale.x);
            // The bar's x scale tracks HP over maxHP: full is 1, and a quarter of maxHP gives 0.25
            // one 0.1 s tick later.
            nut.HP = nut.maxHP / 4;
            Run("wait 0.1");
            Near(0.25f, plantBar.localScale.x);

            var first = Find("Main Camera").GetComponent<First>();
            // A jack zombie and a tomb are made directly, not spawned by the level, so the music
            // check depends only on a jack being present.
            var jack = Object.Instantiate(first.zombies[18], new Vector3(9, -0.9f, 0), Quaternion.identity).GetComponent<Zombie>();
            var tomb = Object.Instantiate(Find("gezi_5_1").GetComponent<gezi>().mubeis[0], new Vector3(3.6f, 0.95f, 0), Quaternion.identity);
            var music = Find("xiaochou").GetComponent<AudioSource>();
            Run("wait 0.1");
            Assert.True(music.playing);
            jack.ZombieHp = jack.maxZombieHp / 2;
            tomb.GetComponent<mubei>().hp = 250;
            Run("wait 0.1");
            // The zombie bar divides current body plus both defence HPs by the sum of their
            // maxima; with the body at half and both defences full, the result lies between 0.5
            // and 1.
            float all = jack.maxZombieHp + jack.maxOneDefHp + jack.maxTwoDefHp;
            Near((jack.ZombieHp + jack.oneDefHp + jack.twoDefHp) / all, jack.transform.Find("血量条(Clone)").GetChild(0).localScale.x);
            // The check expects 0.25 at hp 250, which matches a full tomb hp of 1000.
            Near(0.25f, tomb.transform.Find("血量条(Clone)").GetChild(0).localScale.x);
            // The jack pops out of its box (state 1): the music stops.
            Run("wait 25");
            // After 25 s the jack may already be destroyed, so a null jack is accepted as well as
            // state 1.
            Assert.True(jack == null || jack.zhuangtai == 1);
            Assert.False(music.playing);
            // Log holds everything the host session logged, so an error anywhere in the run fails
            // the test.
            Assert.DoesNotContain(Log, l => l.StartsWith("Error"));
        }

        [Fact]
        public void ColourCyclersChangeTheirTextsOverFrames()
        {
            World(out var go);
            var text = new GameObject("A").AddComponent<TextMeshProUGUI>();
            var text2 = new GameObject("B").AddComponent<TextMeshProUGUI>();
            go.AddComponent<SevenColorCycler>().targetText = text;
            var simple = new GameObject("Simple").AddComponent<SimpleColorCycler>();
            simple.targetText = text2;
            simple.targetText2 = new GameObject("C").AddComponent<TextMeshProUGUI>();
            // A third of a second in: the seven-colour text reaches orange; 1 s is halfway red to blue.
            Engine.Run(1 / 3f);
            Near(new Color(1, 0.5f, 0), text.color);
            Engine.Run(2 / 3f);
            // Both texts are read at 1 s in total: the first is halfway from red to blue, while
            // targetText2 is only a quarter of the way, so it moves at half the speed.
            Near(Color.Lerp(Color.red, Color.blue, 0.5f), text2.color);
            Near(Color.Lerp(Color.red, Color.blue, 0.25f), simple.targetText2.color);
        }

        [Fact]
        public void SortingOrderSetAddsToEveryChildEachTime()
        {
            World(out var go);
            var a = Child(go, "a", 1);
            // b holds the renderer of grandchild c, whose parent b sits under go, so the check
            // also covers objects below the first level of children.
            var b = Child(Child(go, "b").gameObject, "c", 5);
            var set = go.AddComponent<SpriteRendererSortingOrderSet>();
            set.Set();
            set.Set();
            // Each Set adds 10 to every order: 1 + 10 + 10 = 21 and 5 + 10 + 10 = 25.
            Assert.Equal(new[] { 21, 25 }, new[] { a.sortingOrder, b.sortingOrder });
        }

        [Fact]
        public void TestScriptsGivesEachChildItsOwnMaterial()
        {
            World(out var go);
            var shared = new Material { name = "m" };
            var a = Child(go, "a"); var b = Child(go, "b");
            a.sharedMaterial = b.sharedMaterial = shared;
            // No frame is run: adding the component alone is expected to swap the materials.
            go.AddComponent<TestScripts>();
            Assert.NotSame(shared, a.sharedMaterial);
            // The children get not only a copy of the shared material but a separate copy each.
            Assert.NotSame(a.sharedMaterial, b.sharedMaterial);
        }

        [Fact]
        public void TestSpriteRendererWidensChildBoundsTenfold()
        {
            World(out var go);
            var r = Child(go, "a");
            r.transform.position = new Vector3(2, 3, 0);
            go.AddComponent<TestSpriteRenderer>();
            Engine.Frame();
            // Bounds are 10 on every axis after one frame whatever the sprite, and stay centred on
            // the child's position (2, 3, 0).
            Assert.Equal(new Vector3(10, 10, 10), r.bounds.size);
            Assert.Equal(new Vector3(2, 3, 0), r.bounds.center);
        }

        [Fact]
        public void ParticleAttractorPullsParticlesTowardItsTarget()
        {
            World(out var go);
            var ps = go.AddComponent<ParticleSystem>();
            var pull = go.AddComponent<particleAttractorLinear>();
            pull.target = new GameObject("Target").transform;
            pull.target.position = new Vector3(6, 0, 0);
            // Two default particles, both starting at the origin.
            ps.SetParticles(new ParticleSystem.Particle[2], 2);
            Engine.Frame();
            var got = new ParticleSystem.Particle[2];
            Assert.Equal(2, ps.GetParticles(got));
            Near(6 * 5 / 60f, got[1].position.x); // speed 5 at 60 frames a second: a twelfth of the way
            // Three more seconds at speed 5 would cover 15 units, yet particle 0 reads 6, so the
            // motion stops at the target instead of overshooting.
            Engine.Run(3);
            ps.GetParticles(got);
            Near(6, got[0].position.x);
        }

        [Fact]
        public void TestMakesAnObjectThroughThePoolThatHandsItBackWhenRecycled()
        {
            var log = World(out var go);
            GameObject prefab = null;
            // The prefab is made through BuildAssets, so it is an asset and not a live object, and
            // only the clone counts as made by Test.
            Engine.BuildAssets(() => prefab = new GameObject("Pea"));
            go.AddComponent<Test>().testObj = prefab;
            Engine.Frame();
            // Test reports the clone's name through the error log.
            Assert.Contains("Error: test Pea(Clone)", log);
            var made = Engine.Objects().First(o => o.name == "Pea(Clone)");
            // With a delay of 0 the object is deactivated at once, not destroyed.
            ObjectPool.Recycle(made, 0f);
            Assert.False(made.activeSelf);
            // The pool returns the same instance it took back and makes it active again.
            Assert.Same(made, ObjectPool.Instantiate(prefab));
            Assert.True(made.activeSelf);
        }

        [Fact]
        public void TtestLaysPrefabsOnACircleFacingOut()
        {
            World(out var go);
            GameObject prefab = null;
            Engine.BuildAssets(() => prefab = new GameObject("Dot"));
            var t = go.AddComponent<TTEST>();
            t.prefab = prefab; t.objectCount = 4; t.radius = 2;
            Engine.Frame();
            var dots = Engine.Objects().Where(o => o.name == "Dot(Clone)").Select(o => o.transform).ToList();
            Assert.Equal(4, dots.Count);
            // Four objects on radius 2 sit a quarter turn apart: dots[1] at y 2 and dots[2] at x
            // -2, assuming creation order.
            Near(2, dots[1].position.y);
            Near(-2, dots[2].position.x);
            // position * 0.5 is the unit direction outward (radius 2), so a dot product of 1 means
            // each object's rotated up axis points straight away from the centre.
            foreach (var d in dots) Near(1, Vector3.Dot(Quaternion.Rotate(d.rotation, Vector3.up), d.position * 0.5f));
        }

        [Fact]
        public void DropdownSampleShowsTheChosenValuesOrAnError()
        {
            World(out var go);
            var sample = go.AddComponent<DropdownSample>();
            var text = new GameObject("Text").AddComponent<TextMeshProUGUI>();
            var plain = new GameObject("D1").AddComponent<TMP_Dropdown>();
            var withPlaceholder = new GameObject("D2").AddComponent<TMP_Dropdown>();
            // These fields are private instance fields, so they are set through reflection.
            foreach (var (field, value) in new (string, object)[] { ("text", text), ("dropdownWithoutPlaceholder", plain), ("dropdownWithPlaceholder", withPlaceholder) })
                typeof(DropdownSample).GetField(field, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(sample, value);
            plain.value = 2; withPlaceholder.value = 1;
            sample.OnButtonClick();
            // The text lists the value of the dropdown without a placeholder first, then the one
            // with it.
            Assert.Equal("Selected values:\n2 - 1", text.text);
            // A value of -1 on the dropdown with a placeholder means nothing is chosen, and the
            // button shows the error instead.
            withPlaceholder.value = -1;
            sample.OnButtonClick();
            Assert.Equal("Error: Please make a selection", text.text);
        }

        [Fact]
        public void DigitValidatorKeepsDigitsAndDropsLetters()
        {
            var v = new TMP_DigitValidator();
            string text = "12"; int pos = 2;
            // A rejected character comes back as (char)0 and leaves both text and pos unchanged.
            Assert.Equal((char)0, v.Validate(ref text, ref pos, 'a'));
            Assert.Equal('3', v.Validate(ref text, ref pos, '3'));
            Assert.Equal(("123", 3), (text, pos));
        }

        [Fact]
        public void PhoneValidatorFormatsTenDigitsAndStopsAtFourteenCharacters()
        {
            var v = new TMP_PhoneNumberValidator();
            string text = ""; int pos = 0;
            Assert.Equal((char)0, v.Validate(ref text, ref pos, 'x'));
            // Eleven digits are fed; the last one is dropped once the text reaches 14 characters.
            foreach (char c in "55512345678") v.Validate(ref text, ref pos, c);
            Assert.Equal(("(555) 123-4567", 14), (text, pos));
        }
    }
}
