// The host's scene-building helpers: what the engine's editor would hold in scene and prefab files,
// made in code with blank art.
using System;
using StandIn;
using TMPro;
using UnityEngine;

namespace Host
{
    internal static class Build
    {
        /// <summary>A new object, under a parent if one is given, at a local position.</summary>
        internal static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0, string tag = null)
        {
            var go = new GameObject(name);
            if (parent != null) go.transform.SetParent(parent.transform, false);
            go.transform.localPosition = new Vector3(x, y, z);
            if (tag != null) go.tag = tag;
            return go;
        }

        internal static T With<T>(this GameObject go, Action<T> set = null) where T : Component
        {
            var c = go.GetComponent<T>() ?? go.AddComponent<T>();
            set?.Invoke(c);
            return c;
        }

        /// <summary>A clickable box (a BoxCollider of the given size), deep enough to stand in front of the lawn.</summary>
        internal static GameObject Box(this GameObject go, float w = 1, float h = 1)
        {
            go.With<BoxCollider>(b => b.size = new Vector3(w, h, 3));
            return go;
        }

        internal static TMP_Text Text(this GameObject go, string text = "")
        {
            var t = go.With<TextMeshProUGUI>();
            t.text = text;
            return t;
        }

        internal static GameObject Sprite(this GameObject go)
        {
            go.With<SpriteRenderer>(r => r.sprite = Blank<Sprite>(go.name));
            return go;
        }

        internal static GameObject Inactive(this GameObject go)
        {
            go.SetActive(false);
            return go;
        }

        /// <summary>A private [SerializeField] field, as the engine's inspector sets it.</summary>
        internal static void Set(object target, string field, object value) =>
            target.GetType().GetField(field, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .SetValue(target, value);

        internal static T Blank<T>(string name) where T : UnityEngine.Object, new() => new T { name = name };

        /// <summary>An anniuClick button: its label child, and the six pressed-look pieces some ids swap.</summary>
        internal static anniuClick Anniu(string name, GameObject parent, int id, float x, float y, string label, GameObject caidan = null)
        {
            var go = Obj(name, parent, x, y).Box(2, 0.6f).Sprite();
            go.With<AudioSource>();
            var a = go.With<anniuClick>();
            a.anniuId = id;
            a.caidan = caidan;
            a.text = Obj(name + "Text", go).Text(label);
            a.anYj1 = Obj("anYj1", go).Sprite(); a.anYj2 = Obj("anYj2", go).Sprite(); a.anYj3 = Obj("anYj3", go).Sprite();
            a.anYj4 = Obj("anYj4", go).Sprite(); a.anYj5 = Obj("anYj5", go).Sprite(); a.anYj6 = Obj("anYj6", go).Sprite();
            a.sp1 = Blank<Sprite>("sp1"); a.sp2 = Blank<Sprite>("sp2"); a.sp3 = Blank<Sprite>("sp3");
            a.sp4 = Blank<Sprite>("sp4"); a.sp5 = Blank<Sprite>("sp5"); a.sp6 = Blank<Sprite>("sp6");
            return a;
        }

        /// <summary>A kaishimaoxian button that opens a scene or a level page.</summary>
        internal static kaishimaoxian Kaishi(string name, GameObject parent, int id, float x, float y, GameObject caidan = null)
        {
            var go = Obj(name, parent, x, y).Box(2, 0.8f).Sprite();
            go.With<AudioSource>();
            var k = go.With<kaishimaoxian>();
            k.ID = id;
            k.caidan = caidan;
            k.meijin = Blank<Sprite>(name);
            k.jinle = Blank<Sprite>(name + " hover");
            return k;
        }

        /// <summary>A label: a text object that a script writes.</summary>
        internal static TMP_Text Label(string name, GameObject parent, float x, float y, string text = "") =>
            Obj(name, parent, x, y).Text(text);

        internal static GameObject Camera(float orthographicSize = 5)
        {
            var cam = Obj("Main Camera", null, 0, 0, -10, "MainCamera");
            cam.With<Camera>(c => c.orthographicSize = orthographicSize);
            cam.With<AudioSource>();
            cam.With<suo169>();
            return cam;
        }
    }
}
