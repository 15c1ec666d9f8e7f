// Stand-in for the Unity engine (UnityEngine): Object, the base of every engine object, with Unity's null rule,
// Instantiate (copy of an object tree), Destroy and the object searches.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public enum HideFlags { None = 0, HideInHierarchy = 1, HideInInspector = 2, DontSaveInEditor = 4, NotEditable = 8, DontSaveInBuild = 16, DontUnloadUnusedAsset = 32, DontSave = 52, HideAndDontSave = 61 }

    public class Object
    {
        static int s_nextId;
        internal bool m_destroyed;
        internal string m_name = "";
        readonly int m_id = ++s_nextId;

        public string name
        {
            get { return this is Component c && c.m_go != null ? c.m_go.m_name : m_name; }
            set { if (this is Component c && c.m_go != null) c.m_go.m_name = value; else m_name = value; }
        }
        public HideFlags hideFlags { get; set; }
        public override string ToString() { return name + " (" + GetType().FullName + ")"; }

        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.m_destroyed; }
        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !IsNull(o); }
        public override bool Equals(object o) { return o is Object ob ? this == ob : (o == null && IsNull(this)); }
        public override int GetHashCode() { return m_id; }

        // ---- Destroy ----
        public static void Destroy(Object obj) { Destroy(obj, 0f); }
        public static void Destroy(Object obj, float t)
        {
            if (IsNull(obj)) return;
            Engine.pendingDestroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
        }
        public static void DestroyImmediate(Object obj) { DestroyImmediate(obj, false); }
        /// <summary>
        /// allowDestroyingAssets is ignored here, unlike Unity, which refuses to destroy an asset
        /// unless it is true. A Transform passed in takes its whole GameObject tree with it,
        /// whereas Unity does not allow a Transform component to be destroyed and logs an error
        /// instead.
        /// </summary>
        public static void DestroyImmediate(Object obj, bool allowDestroyingAssets)
        {
            if (IsNull(obj)) return;
            if (obj is GameObject go) go.DestroyTree();
            else if (obj is Transform tr) tr.gameObject.DestroyTree();
            else if (obj is Component c) c.DestroyComponent();
            else obj.m_destroyed = true;
        }

        // ---- Find ----
        internal static T[] FindObjectsOfType<T>() where T : Object { return FindObjectsOfType(typeof(T)).Cast<T>().ToArray(); }
        /// <summary>
        /// In this stub FindObjectsOfType is internal, while in Unity it is public.
        /// </summary>
        internal static Object[] FindObjectsOfType(Type type)
        {
            var list = new List<Object>();
            foreach (GameObject go in Engine.sceneObjects.ToArray())
            {
                if (go.m_destroyed || !go.activeInHierarchy) continue;
                if (type.IsInstanceOfType(go)) list.Add(go);
                foreach (Component c in go.m_components)
                    if (type.IsInstanceOfType(c) && (!(c is Behaviour b) || b.enabled)) list.Add(c);
            }
            return list.ToArray();
        }

        // ---- Instantiate ----
        public static Object Instantiate(Object original) { return Clone(original, null, false, null, null); }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Clone(original, null, false, position, rotation); }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation, Transform parent) { return Clone(original, parent, false, position, rotation); }
        public static Object Instantiate(Object original, Transform parent) { return Clone(original, parent, false, null, null); }
        public static Object Instantiate(Object original, Transform parent, bool instantiateInWorldSpace) { return Clone(original, parent, instantiateInWorldSpace, null, null); }
        public static T Instantiate<T>(T original) where T : Object { return (T)Clone(original, null, false, null, null); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Clone(original, null, false, position, rotation); }
        public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Clone(original, parent, false, null, null); }
        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object { return (T)Clone(original, parent, worldPositionStays, null, null); }

        static Object Clone(Object original, Transform parent, bool worldStays, Vector3? pos, Quaternion? rot)
        {
            if (IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject srcGo = original as GameObject ?? (original as Component)?.gameObject;
            if (srcGo == null)
            {
                var copy = (Object)New(original.GetType());
                CopyFields(original, copy, new Dictionary<Object, Object>());
                copy.m_name = original.m_name + "(Clone)";
                return copy;
            }
            var map = new Dictionary<Object, Object>();
            GameObject root = CopyTree(srcGo, map);
            root.m_name = srcGo.m_name + "(Clone)";
            foreach (var kv in map)
                if (kv.Key is Component sc && !(sc is Transform)) CopyFields(sc, kv.Value, map);
            Transform rt = root.transform, st = srcGo.transform;
            if (parent != null)
            {
                rt.m_parent = parent; parent.m_children.Add(rt);
                if (worldStays) { rt.position = st.position; rt.rotation = st.rotation; }
            }
            if (pos.HasValue) rt.position = pos.Value;
            if (rot.HasValue) rt.rotation = rot.Value;
            root.GoLive();
            return original is GameObject ? root : map[original];
        }

        static GameObject CopyTree(GameObject src, Dictionary<Object, Object> map)
        {
            var go = new GameObject(src.m_name, false);
            go.m_activeSelf = src.m_activeSelf; go.m_tag = src.m_tag; go.layer = src.layer;
            go.m_placeholder = src.m_placeholder; go.hideFlags = src.hideFlags;
            map[src] = go;
            Transform t = go.transform, s = src.transform;
            t.m_localPosition = s.m_localPosition; t.m_localRotation = s.m_localRotation; t.m_localScale = s.m_localScale;
            map[s] = t;
            foreach (Component c in src.m_components)
            {
                if (c is Transform) continue;
                var nc = (Component)Activator.CreateInstance(c.GetType(), true);
                nc.m_go = go; go.m_components.Add(nc);
                if (c is Behaviour b) ((Behaviour)nc).m_enabled = b.m_enabled;
                map[c] = nc;
            }
            foreach (Transform ch in s.m_children.ToArray())
            {
                GameObject cg = CopyTree(ch.gameObject, map);
                cg.transform.m_parent = t; t.m_children.Add(cg.transform);
            }
            return go;
        }

        static readonly Dictionary<Type, FieldInfo[]> s_fields = new Dictionary<Type, FieldInfo[]>();
        internal static FieldInfo[] CopyableFields(Type type)
        {
            lock (s_fields)
            {
                if (s_fields.TryGetValue(type, out var f)) return f;
                var list = new List<FieldInfo>();
                Assembly stubs = typeof(Object).Assembly;
                for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Object) && t != typeof(object); t = t.BaseType)
                    foreach (FieldInfo fi in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (fi.IsDefined(typeof(NonSerializedAttribute), false) || typeof(Delegate).IsAssignableFrom(fi.FieldType)) continue;
                        if (t.Assembly == stubs || (!fi.IsInitOnly && !typeof(IDictionary).IsAssignableFrom(fi.FieldType) && (fi.IsPublic || fi.IsDefined(typeof(SerializeField), true)))) list.Add(fi);
                    }
                return s_fields[type] = list.ToArray();
            }
        }
        internal static void CopyFields(object src, object dst, Dictionary<Object, Object> map)
        {
            foreach (FieldInfo fi in CopyableFields(src.GetType()))
            {
                object v = CopyValue(fi.GetValue(src), map, 0);
                if (v != Skip) fi.SetValue(dst, v);
            }
        }
        static readonly object Skip = new object();
        static object New(Type t)
        {
            return t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
                ? Activator.CreateInstance(t, true) : System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t);
        }
        static object CopyValue(object v, Dictionary<Object, Object> map, int depth)
        {
            if (v == null || v is string || v.GetType().IsValueType) return v;
            if (v is Object o) return map.TryGetValue(o, out var m) ? m : o;
            if (depth > 7) return Skip;
            if (v is Array a)
            {
                var na = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) { object e = CopyValue(a.GetValue(i), map, depth + 1); na.SetValue(e == Skip ? null : e, i); }
                return na;
            }
            Type t = v.GetType();
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                var nl = (IList)Activator.CreateInstance(t);
                foreach (object e in (IList)v) { object c = CopyValue(e, map, depth + 1); nl.Add(c == Skip ? null : c); }
                return nl;
            }
            if (v is IDictionary d && t.GetConstructor(Type.EmptyTypes) != null)
            {
                var nd = (IDictionary)Activator.CreateInstance(t);
                foreach (DictionaryEntry e in d)
                {
                    object k = CopyValue(e.Key, map, depth + 1), c = CopyValue(e.Value, map, depth + 1);
                    if (k != Skip && k != null) nd[k] = c == Skip ? null : c;
                }
                return nd;
            }
            // A [Serializable] class (or one of the stand-ins' own) is copied field by field, as Unity's serializer does.
            if ((t.IsDefined(typeof(SerializableAttribute), false) || t.Assembly == typeof(Object).Assembly) && !(v is IEnumerable) && !(v is Delegate))
            {
                object n = New(t);
                foreach (FieldInfo fi in CopyableFields(t))
                {
                    object c = CopyValue(fi.GetValue(v), map, depth + 1);
                    if (c != Skip) fi.SetValue(n, c);
                }
                return n;
            }
            return Skip;
        }
    }
}
