// The stand-in's Object.Instantiate: not the engine's code. It copies a hierarchy with its components'
// serialized fields (public or [SerializeField]; for the stand-in's own components, their kept state),
// points references inside the copy at the copy, names the copy "(Clone)", then wakes it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace StandIn
{
    internal static class Cloner
    {
        const BindingFlags Inst = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        static readonly Assembly stubs = typeof(Cloner).Assembly;

        internal static UnityEngine.Object Clone(UnityEngine.Object original, Transform parent, Vector3? position, Quaternion? rotation)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject source = original is Component comp ? comp.gameObject : original as GameObject;
            if (source == null) return CloneAsset(original);

            var map = new Dictionary<UnityEngine.Object, UnityEngine.Object>();
            GameObject copy;
            var world = Engine.world;
            bool wasAssets = world.buildingAssets, wasDefer = world.deferLifecycle;
            world.buildingAssets = false;
            world.deferLifecycle = true;
            try
            {
                copy = CopyTree(source, map);
                foreach (var kv in map)
                    if (kv.Key is Component from && !(from is Transform)) CopyFields(from, (Component)kv.Value, map);
            }
            finally { world.buildingAssets = wasAssets; world.deferLifecycle = wasDefer; }

            copy.name = source.name + "(Clone)";
            Transform t = copy.transform;
            if (parent != null) t.SetParent(parent, false);
            if (position.HasValue) t.position = position.Value;
            if (rotation.HasValue) t.rotation = rotation.Value;
            if (!wasDefer) world.ActiveChanged(copy);
            return original is Component c ? map[c] : copy;
        }

        static GameObject CopyTree(GameObject src, Dictionary<UnityEngine.Object, UnityEngine.Object> map)
        {
            var go = new GameObject(src.name, false) { tag = src.tagName, layerValue = src.layerValue, active = src.active };
            map[src] = go;
            foreach (var c in src.components.Where(c => !c.destroyed))
            {
                var n = (Component)Activator.CreateInstance(c.GetType(), true);
                go.AddInternal(n);
                map[c] = n;
            }
            var st = src.transform; var dt = go.transform;
            dt.localPos = st.localPos; dt.localRot = st.localRot; dt.localScl = st.localScl;
            foreach (var ch in st.children.Where(c => !c.destroyed))
            {
                var childCopy = CopyTree(ch.gameObject, map);
                childCopy.transform.parentT = dt;
                dt.children.Add(childCopy.transform);
            }
            return go;
        }

        static bool Serialized(FieldInfo f) =>
            !f.IsStatic && !f.IsNotSerialized && !f.IsLiteral &&
            (f.DeclaringType.Assembly == stubs || f.IsPublic || f.IsDefined(typeof(SerializeField)));

        static void CopyFields(object from, object to, Dictionary<UnityEngine.Object, UnityEngine.Object> map)
        {
            for (Type t = from.GetType(); t != null && t != typeof(object); t = t.BaseType)
                foreach (var f in t.GetFields(Inst).Where(Serialized))
                {
                    if (f.IsInitOnly && t.Assembly != stubs) continue;
                    object v = f.GetValue(from);
                    if (Copy(v, t.Assembly == stubs, map, out object c)) f.SetValue(to, c);
                }
        }

        // A field's value in the copy: references into the copied hierarchy remapped, containers copied.
        static bool Copy(object v, bool engineField, Dictionary<UnityEngine.Object, UnityEngine.Object> map, out object result)
        {
            result = v;
            switch (v)
            {
                // A null field stays null in the copy, whereas Unity serializes a null array, list
                // or string as an empty one and a null serializable class as a new instance, so
                // its clones get those instead.
                case null: return true;
                case UnityEngine.Object o: result = map.TryGetValue(o, out var m) ? m : o; return true;
                case string _: return true;
                case Array a:
                    var arr = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                    for (int i = 0; i < a.Length; i++)
                        if (Copy(a.GetValue(i), engineField, map, out var e)) arr.SetValue(e, i);
                    result = arr;
                    return true;
                case IList list when v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>):
                    var nl = (IList)Activator.CreateInstance(v.GetType());
                    foreach (var x in list) { Copy(x, engineField, map, out var e2); nl.Add(e2); }
                    result = nl;
                    return true;
            }
            Type vt = v.GetType();
            if (vt.IsPrimitive || vt.IsEnum) return true;
            if (vt.IsValueType) return true;
            // A UnityEvent field gets a fresh, empty event, so listeners set in the Inspector are
            // lost in the copy; Unity's Instantiate keeps those persistent listeners.
            if (v is UnityEngine.Events.UnityEventBase) { result = Activator.CreateInstance(vt, true); return true; }
            if (v is IDictionary && engineField) { result = Activator.CreateInstance(vt, v); return true; }
            if (vt.IsSerializable && !(vt.Namespace ?? "").StartsWith("System") && !typeof(Delegate).IsAssignableFrom(vt))
            {
                var copy = Activator.CreateInstance(vt, true);
                CopyFields(v, copy, map);
                result = copy;
                return true;
            }
            return false;
        }

        static UnityEngine.Object CloneAsset(UnityEngine.Object original)
        {
            if (original is Material m) return new Material(m) { name = m.name + "(Clone)" };
            var copy = (UnityEngine.Object)Activator.CreateInstance(original.GetType(), true);
            CopyFields(original, copy, new Dictionary<UnityEngine.Object, UnityEngine.Object>());
            copy.name = original.name + "(Clone)";
            return copy;
        }
    }
}
