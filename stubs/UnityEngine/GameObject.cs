// Stand-in for the Unity engine (UnityEngine): GameObject and Component, the object tree with its components,
// active flags, tags, component searches and SendMessage by name.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_components = new List<Component>();
        internal bool m_activeSelf = true, m_placeholder, m_inScene;
        internal string m_tag = "Untagged";
        Transform m_transform;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, true) { }
        public GameObject(string name, params Type[] components) : this(name, true)
        {
            foreach (Type t in components) AddComponent(t);
        }
        internal GameObject(string name, bool inScene)
        {
            m_name = name ?? "";
            m_transform = new Transform();
            m_transform.m_go = this;
            m_components.Add(m_transform);
            if (inScene) { m_inScene = true; Engine.sceneObjects.Add(this); }
        }
        /// <summary>A blank stand-in object for art that isn't shipped (not in the scene, like a prefab).</summary>
        internal static GameObject Placeholder(string name)
        {
            return new GameObject(name, false) { m_placeholder = true };
        }

        public Transform transform { get { return m_transform; } }
        public GameObject gameObject { get { return this; } }
        /// <summary>
        /// Any int is kept here; Unity accepts only layers 0 to 31 and reports an error for others.
        /// </summary>
        public int layer { get; set; }
        /// <summary>
        /// Any string is stored here; Unity's setter rejects a tag that is not defined in the
        /// project's tag list.
        /// </summary>
        public string tag { get { return m_tag; } set { m_tag = value; } }
        /// <summary>
        /// A plain string comparison, so an undefined tag just gives false here, where Unity
        /// reports an error.
        /// </summary>
        public bool CompareTag(string t) { return m_tag == t; }
        public bool activeSelf { get { return m_activeSelf; } }
        public bool active { get { return activeInHierarchy; } set { SetActive(value); } }
        public bool activeInHierarchy
        {
            get
            {
                for (Transform t = m_transform; t != null; t = t.m_parent)
                    if (!t.m_go.m_activeSelf) return false;
                return true;
            }
        }
        public void SetActive(bool value)
        {
            if (m_activeSelf == value || m_destroyed) return;
            m_activeSelf = value;
            RefreshTree();
        }
        public void SetActiveRecursively(bool state)
        {
            foreach (Transform t in m_transform.m_children.ToArray()) t.m_go.SetActiveRecursively(state);
            SetActive(state);
        }

        // Sends Awake/OnEnable/OnDisable to the tree's behaviours as their state requires.
        internal void RefreshTree()
        {
            if (m_destroyed) return;
            foreach (Component c in m_components.ToArray())
                if (c is Behaviour b && !c.m_destroyed && c.m_go == this) b.RefreshState();
            foreach (Transform ch in m_transform.m_children.ToArray()) ch.m_go.RefreshTree();
        }
        internal IEnumerable<GameObject> Tree()
        {
            yield return this;
            foreach (Transform ch in m_transform.m_children.ToArray())
                foreach (GameObject g in ch.m_go.Tree()) yield return g;
        }
        internal void GoLive()
        {
            foreach (GameObject g in Tree())
                if (!g.m_inScene) { g.m_inScene = true; Engine.sceneObjects.Add(g); }
            RefreshTree();
        }
        internal void DestroyTree()
        {
            if (m_destroyed) return;
            GameObject[] tree = Tree().ToArray();
            foreach (GameObject g in tree)
                foreach (Component c in g.m_components.ToArray())
                    if (c is Behaviour b) b.Shutdown();
            if (m_transform.m_parent != null) m_transform.m_parent.m_children.Remove(m_transform);
            m_transform.m_parent = null;
            foreach (GameObject g in tree)
            {
                g.m_destroyed = true;
                foreach (Component c in g.m_components) c.m_destroyed = true;
                Engine.sceneObjects.Remove(g);
            }
        }

        // ---- components ----
        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type)
        {
            if (type == typeof(Transform)) return m_transform;
            foreach (RequireComponent rc in type.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (Type rt in rc.m_Types)
                    if (rt != null && FindComponent(rt) == null) AddComponent(rt);
            var c = (Component)Activator.CreateInstance(type, true);
            c.m_go = this;
            m_components.Add(c);
            if (c is Behaviour b) b.RefreshState();
            return c;
        }
        public Component AddComponent(string className) { return AddComponent(Engine.FindType(className)); }

        internal Component FindComponent(Type type)
        {
            foreach (Component c in m_components) if (!c.m_destroyed && type.IsInstanceOfType(c)) return c;
            return null;
        }
        // A placeholder holds whatever its prefab would hold: a component that is asked for and missing is added.
        internal Component FindOrPlaceholder(Type type)
        {
            Component c = FindComponent(type);
            if (c == null && m_placeholder && typeof(Component).IsAssignableFrom(type) && !type.IsAbstract && !type.IsInterface)
                c = AddComponent(type);
            return c;
        }
        /// <summary>
        /// On a placeholder this can add a component. Unity's GetComponent never adds one and gives
        /// null when the component is missing.
        /// </summary>
        public T GetComponent<T>() { return (T)(object)FindOrPlaceholder(typeof(T)); }
        public Component GetComponent(Type type) { return FindOrPlaceholder(type); }
        public Component GetComponent(string type) { Type t = Engine.FindType(type); return t == null ? null : FindOrPlaceholder(t); }
        public T[] GetComponents<T>() { return GetComponents(typeof(T)).Cast<T>().ToArray(); }
        public Component[] GetComponents(Type type) { return m_components.Where(c => !c.m_destroyed && type.IsInstanceOfType(c)).ToArray(); }
        public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }
        public T GetComponentInChildren<T>(bool includeInactive) { return (T)(object)GetComponentInChildren(typeof(T), includeInactive); }
        public Component GetComponentInChildren(Type type) { return GetComponentInChildren(type, false); }
        public Component GetComponentInChildren(Type type, bool includeInactive)
        {
            Component c = ComponentsInChildren(type, includeInactive).FirstOrDefault();
            // Only a placeholder falls back to making the component; a real object gives null, as
            // in Unity.
            return c ?? (m_placeholder ? FindOrPlaceholder(type) : null);
        }
        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return GetComponentsInChildren(typeof(T), includeInactive).Cast<T>().ToArray(); }
        // On a placeholder that holds none, its placeholder children (the items of a container), or else
        // the placeholder itself, get the component, as the prefab would hold it.
        public Component[] GetComponentsInChildren(Type type, bool includeInactive = false)
        {
            Component[] found = ComponentsInChildren(type, includeInactive).ToArray();
            // When nothing is found, Unity gives the empty array; only a placeholder goes on past
            // this line to make components.
            if (found.Length > 0 || !m_placeholder || !typeof(Component).IsAssignableFrom(type) || type.IsAbstract || type.IsInterface) return found;
            var items = m_transform.m_children.Select(t => t.m_go).Where(g => g.m_placeholder && (includeInactive || g.activeSelf)).ToList();
            if (items.Count == 0) items.Add(this);
            return items.Select(g => g.FindOrPlaceholder(type)).ToArray();
        }
        internal IEnumerable<Component> ComponentsInChildren(Type type, bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy) yield break;
            foreach (GameObject g in Tree())
            {
                if (!includeInactive && !g.activeInHierarchy) continue;
                foreach (Component c in g.m_components.ToArray()) if (!c.m_destroyed && type.IsInstanceOfType(c)) yield return c;
            }
        }
        public T GetComponentInParent<T>() { return (T)(object)GetComponentInParent(typeof(T)); }
        public Component GetComponentInParent(Type type) { return GetComponentsInParent(type).FirstOrDefault(); }
        public T[] GetComponentsInParent<T>(bool includeInactive = false) { return GetComponentsInParent(typeof(T), includeInactive).Cast<T>().ToArray(); }
        public Component[] GetComponentsInParent(Type type, bool includeInactive = false)
        {
            var list = new List<Component>();
            for (Transform t = m_transform; t != null; t = t.m_parent)
                if (includeInactive || t.m_go.activeInHierarchy)
                    list.AddRange(t.m_go.m_components.Where(c => !c.m_destroyed && type.IsInstanceOfType(c)));
            return list.ToArray();
        }

        // ---- messages ----
        public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            if (!Deliver(methodName, value) && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }
        public void BroadcastMessage(string methodName) { BroadcastMessage(methodName, null, SendMessageOptions.RequireReceiver); }
        public void BroadcastMessage(string methodName, object parameter) { BroadcastMessage(methodName, parameter, SendMessageOptions.RequireReceiver); }
        public void BroadcastMessage(string methodName, SendMessageOptions options) { BroadcastMessage(methodName, null, options); }
        public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options)
        {
            bool any = false;
            foreach (GameObject g in Tree().ToArray()) any |= g.Deliver(methodName, parameter);
            if (!any && options == SendMessageOptions.RequireReceiver) Debug.LogError("BroadcastMessage " + methodName + " has no receiver!");
        }
        public void SendMessageUpwards(string methodName) { SendMessageUpwards(methodName, null, SendMessageOptions.RequireReceiver); }
        public void SendMessageUpwards(string methodName, object value) { SendMessageUpwards(methodName, value, SendMessageOptions.RequireReceiver); }
        public void SendMessageUpwards(string methodName, SendMessageOptions options) { SendMessageUpwards(methodName, null, options); }
        public void SendMessageUpwards(string methodName, object value, SendMessageOptions options)
        {
            bool any = false;
            for (Transform t = m_transform; t != null; t = t.m_parent) any |= t.m_go.Deliver(methodName, value);
            if (!any && options == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessageUpwards " + methodName + " has no receiver!");
        }
        // Messages go to every MonoBehaviour of an active object that has a method of that name.
        bool Deliver(string methodName, object value)
        {
            if (m_destroyed || !activeInHierarchy) return false;
            bool any = false;
            foreach (Component c in m_components.ToArray())
                if (c is MonoBehaviour mb && !c.m_destroyed && Engine.CallMessage(mb, methodName, value, true)) any = true;
            return any;
        }

        // ---- finding ----
        public static GameObject Find(string name)
        {
            if (name == null) return null;
            if (name.Contains("/"))
            {
                bool fromRoot = name.StartsWith("/");
                string[] parts = name.TrimStart('/').Split(new[] { '/' }, 2);
                foreach (GameObject g in Engine.sceneObjects.ToArray())
                {
                    if (g.m_destroyed || g.m_transform.m_parent != null || g.m_name != parts[0] || !g.activeInHierarchy) continue;
                    Transform t = parts.Length > 1 ? g.m_transform.FindPath(parts[1], false) : g.m_transform;
                    if (t != null && t.m_go.activeInHierarchy) return t.m_go;
                }
                if (fromRoot) return null;
                // A path that starts below the roots is looked for at any depth; below a placeholder, as with
                // Transform.Find, the missing rest is made (what its prefab would hold).
                foreach (GameObject g in Engine.sceneObjects.ToArray())
                {
                    if (g.m_destroyed || !g.activeInHierarchy || g.m_name != parts[0]) continue;
                    // A root is searched without making anything, while an object below a root may
                    // get the missing rest of the path as its prefab would hold it. Unity never
                    // creates objects in Find.
                    Transform t = parts.Length > 1 ? g.m_transform.FindPath(parts[1], g.m_transform.m_parent != null) : g.m_transform;
                    if (t != null && t.m_go.activeInHierarchy) return t.m_go;
                }
                return null;
            }
            return Engine.sceneObjects.FirstOrDefault(g => !g.m_destroyed && g.m_name == name && g.activeInHierarchy);
        }
    }

    public class Component : Object
    {
        internal GameObject m_go;
        public GameObject gameObject { get { return m_go; } }
        public Transform transform { get { return m_go?.transform; } }
        public string tag { get { return m_go.tag; } set { m_go.tag = value; } }
        public bool CompareTag(string t) { return m_go.CompareTag(t); }

        public T GetComponent<T>() { return m_go.GetComponent<T>(); }
        public Component GetComponent(Type type) { return m_go.GetComponent(type); }
        public Component GetComponent(string type) { return m_go.GetComponent(type); }
        public T[] GetComponents<T>() { return m_go.GetComponents<T>(); }
        public Component[] GetComponents(Type type) { return m_go.GetComponents(type); }
        public T GetComponentInChildren<T>() { return m_go.GetComponentInChildren<T>(); }
        public T GetComponentInChildren<T>(bool includeInactive) { return m_go.GetComponentInChildren<T>(includeInactive); }
        public Component GetComponentInChildren(Type type) { return m_go.GetComponentInChildren(type); }
        public T[] GetComponentsInChildren<T>() { return m_go.GetComponentsInChildren<T>(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return m_go.GetComponentsInChildren<T>(includeInactive); }
        public Component[] GetComponentsInChildren(Type type, bool includeInactive = false) { return m_go.GetComponentsInChildren(type, includeInactive); }
        public T GetComponentInParent<T>() { return m_go.GetComponentInParent<T>(); }
        public Component GetComponentInParent(Type type) { return m_go.GetComponentInParent(type); }
        public T[] GetComponentsInParent<T>(bool includeInactive = false) { return m_go.GetComponentsInParent<T>(includeInactive); }

        public void SendMessage(string methodName) { m_go.SendMessage(methodName); }
        public void SendMessage(string methodName, object value) { m_go.SendMessage(methodName, value); }
        public void SendMessage(string methodName, SendMessageOptions options) { m_go.SendMessage(methodName, options); }
        public void SendMessage(string methodName, object value, SendMessageOptions options) { m_go.SendMessage(methodName, value, options); }
        public void BroadcastMessage(string methodName) { m_go.BroadcastMessage(methodName); }
        public void BroadcastMessage(string methodName, object parameter) { m_go.BroadcastMessage(methodName, parameter); }
        public void BroadcastMessage(string methodName, SendMessageOptions options) { m_go.BroadcastMessage(methodName, options); }
        public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options) { m_go.BroadcastMessage(methodName, parameter, options); }
        public void SendMessageUpwards(string methodName) { m_go.SendMessageUpwards(methodName); }
        public void SendMessageUpwards(string methodName, object value) { m_go.SendMessageUpwards(methodName, value); }
        public void SendMessageUpwards(string methodName, object value, SendMessageOptions options) { m_go.SendMessageUpwards(methodName, value, options); }

        internal void DestroyComponent()
        {
            if (this is Transform) { Debug.LogError("Destroying the transform component is not permitted."); return; }
            if (this is Behaviour b) b.Shutdown();
            m_go?.m_components.Remove(this);
            m_destroyed = true;
        }
    }

    public class Behaviour : Component
    {
        internal bool m_enabled = true, m_awoken, m_enabledState;
        public bool enabled
        {
            get { return m_enabled; }
            set { if (m_enabled == value) return; m_enabled = value; RefreshState(); }
        }

        // Awake once the object is active in the scene; OnEnable/OnDisable as enabled && active changes.
        internal void RefreshState()
        {
            if (m_destroyed || m_go == null || !m_go.m_inScene) return;
            bool active = m_go.activeInHierarchy;
            if (active && !m_awoken) { m_awoken = true; Message("Awake"); if (m_destroyed || m_go.m_destroyed) return; active = m_go.activeInHierarchy; }
            bool want = active && m_enabled && m_awoken;
            if (want && !m_enabledState) { m_enabledState = true; Engine.Register(this); Message("OnEnable"); }
            else if (!want && m_enabledState) { m_enabledState = false; Message("OnDisable"); }
            if (!m_go.activeInHierarchy && this is MonoBehaviour mb) mb.StopAllCoroutines();
        }
        internal void Shutdown()
        {
            if (m_destroyed) return;
            if (m_enabledState) { m_enabledState = false; Message("OnDisable"); }
            if (m_awoken) Message("OnDestroy");
            if (this is MonoBehaviour mb) { mb.StopAllCoroutines(); mb.CancelInvoke(); }
            m_destroyed = true;
        }
        void Message(string name) { if (this is MonoBehaviour mb) Engine.CallMessage(mb, name, null, false); }
    }
}
