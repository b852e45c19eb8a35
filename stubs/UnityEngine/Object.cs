// Stand-in for the Unity engine's object model: Object (null-on-destroy comparison, Destroy,
// Instantiate, DontDestroyOnLoad), GameObject, Component and Behaviour. Scenes and prefabs do not
// exist here: GetComponent of a missing component adds it, as the prefab would have carried it.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        string m_name = string.Empty;
        internal bool m_destroyed;
        internal bool m_dontDestroyOnLoad;

        public virtual string name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        internal static bool IsAlive(Object o) { return !ReferenceEquals(o, null) && !o.m_destroyed; }

        /// <summary>A destroyed object compares equal to null, as in Unity.</summary>
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = !IsAlive(a), bNull = !IsAlive(b);
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return IsAlive(o); }
        public override bool Equals(object other) { return ReferenceEquals(this, other); }
        public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
        public override string ToString() { return name + " (" + GetType().Name + ")"; }

        /// <summary>Destroys the object at the end of the current frame.</summary>
        public static void Destroy(Object obj) { Engine.ScheduleDestroy(obj, 0f); }

        /// <summary>Destroys the object at the end of the first frame at least t seconds (game time) later.</summary>
        public static void Destroy(Object obj, float t) { Engine.ScheduleDestroy(obj, t); }

        public static void DestroyImmediate(Object obj) { Engine.DestroyNow(obj); }

        /// <summary>The old name of Destroy.</summary>
        public static void DestroyObject(Object obj) { Destroy(obj); }

        /// <summary>Only recorded: scenes are never unloaded here.</summary>
        public static void DontDestroyOnLoad(Object target)
        {
            if (!IsAlive(target)) return;
            Component c = target as Component;
            GameObject go = c != null ? c.gameObject : target as GameObject;
            if (go != null) go.transform.root.gameObject.m_dontDestroyOnLoad = true;
            else target.m_dontDestroyOnLoad = true;
        }

        /// <summary>
        /// A copy of a GameObject (with its children, recursively, and new components of the same
        /// types carrying their value fields) or of a component's GameObject (returning the copy's
        /// matching component). The copy has no parent and is named "name(Clone)".
        /// </summary>
        public static Object Instantiate(Object original)
        {
            if (!IsAlive(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            lock (Engine.Sync)
            {
                Component comp = original as Component;
                GameObject srcGo = comp != null ? comp.gameObject : original as GameObject;
                if (srcGo == null)
                {
                    Object copy = (Object)Activator.CreateInstance(original.GetType(), true);
                    Engine.CopyFields(original, copy, true);
                    copy.name = original.name + "(Clone)";
                    return copy;
                }
                var map = new Dictionary<Component, Component>();
                GameObject clone = CloneTree(srcGo, null, map);
                clone.name = srcGo.name + "(Clone)";
                foreach (Component c in map.Values)
                {
                    MonoBehaviour mb = c as MonoBehaviour;
                    if (mb != null) Engine.Refresh(mb);
                }
                if (comp == null) return clone;
                Component result;
                return map.TryGetValue(comp, out result) ? result : clone.transform;
            }
        }

        public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }

        static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Component, Component> map)
        {
            var go = new GameObject(src.name);
            go.m_activeSelf = src.m_activeSelf;
            go.layer = src.layer;
            go.tag = src.tag;
            Transform st = src.transform, t = go.transform;
            t.m_localPosition = st.m_localPosition;
            t.m_localRotation = st.m_localRotation;
            t.m_localScale = st.m_localScale;
            if (parent != null) t.Attach(parent);
            map[st] = t;
            foreach (Component c in src.m_components.ToArray())
            {
                if (c is Transform) continue;
                Component copy = go.CreateComponent(c.GetType());
                Engine.CopyFields(c, copy, false);
                map[c] = copy;
            }
            for (int i = 0; i < st.childCount; i++) CloneTree(st.GetChild(i).gameObject, t, map);
            return go;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_components = new List<Component>();
        internal bool m_activeSelf = true;
        /// <summary>A loaded asset (prefab), not part of the scene: never active in the hierarchy.</summary>
        internal bool m_isAsset;
        readonly Transform m_transform;

        public int layer;
        public string tag = "Untagged";

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            this.name = name;
            lock (Engine.Sync)
            {
                m_transform = (Transform)CreateComponent(typeof(Transform));
                Engine.s_objects.Add(this);
            }
        }

        public Transform transform { get { return m_transform; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return m_activeSelf; } }

        public bool activeInHierarchy
        {
            get
            {
                for (Transform t = m_transform; t != null; t = t.m_parent)
                {
                    GameObject g = t.gameObject;
                    if (!g.m_activeSelf || g.m_isAsset || g.m_destroyed) return false;
                }
                return true;
            }
        }

        /// <summary>Activates or deactivates the object; its behaviours get OnEnable/OnDisable, and
        /// deactivation stops their coroutines.</summary>
        public void SetActive(bool value)
        {
            lock (Engine.Sync)
            {
                if (m_activeSelf == value || m_destroyed) return;
                m_activeSelf = value;
                Engine.RefreshTree(this);
            }
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        /// <summary>Adds a component; a MonoBehaviour gets Awake and OnEnable at once when the object is
        /// active in the hierarchy (else when it first becomes active).</summary>
        public Component AddComponent(Type componentType)
        {
            lock (Engine.Sync)
            {
                Component c = CreateComponent(componentType);
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb != null) Engine.Refresh(mb);
                return c;
            }
        }

        internal Component CreateComponent(Type type)
        {
            if (!typeof(Component).IsAssignableFrom(type) || type.IsAbstract)
                throw new ArgumentException("AddComponent: " + type + " is not a concrete component type");
            if (m_destroyed) throw new InvalidOperationException("The GameObject '" + name + "' has been destroyed.");
            if (type == typeof(Transform) && m_transform != null) return m_transform;
            Component c = (Component)Activator.CreateInstance(type, true);
            c.m_gameObject = this;
            m_components.Add(c);
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb != null) Engine.s_behaviours.Add(mb);
            return c;
        }

        internal Component FindComponent(Type type)
        {
            foreach (Component c in m_components)
                if (type.IsInstanceOfType(c) && !c.m_destroyed) return c;
            return null;
        }

        /// <summary>The component of that type; when the object has none it is added (the prefab would have
        /// carried it), except for abstract and interface types (and destroyed objects), which give null.</summary>
        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

        public Component GetComponent(Type type)
        {
            lock (Engine.Sync)
            {
                Component c = FindComponent(type);
                if (c != null || m_destroyed || type.IsAbstract || type.IsInterface || !typeof(Component).IsAssignableFrom(type)) return c;
                return AddComponent(type);
            }
        }

        /// <summary>The first T on this object or its children (depth first, active ones only unless
        /// includeInactive); when there is none, GetComponent&lt;T&gt;() of this object.</summary>
        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            T[] all = GetComponentsInChildren<T>(includeInactive);
            return all.Length > 0 ? all[0] : GetComponent<T>();
        }

        /// <summary>Every T on this object and its children, depth first; nothing is added.</summary>
        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var list = new List<T>();
            lock (Engine.Sync) Collect(m_transform, includeInactive, list);
            return list.ToArray();
        }

        static void Collect<T>(Transform t, bool includeInactive, List<T> list)
        {
            GameObject go = t.gameObject;
            if (!includeInactive && !go.activeInHierarchy) return;
            foreach (Component c in go.m_components)
                if (c is T && !c.m_destroyed) list.Add((T)(object)c);
            foreach (Transform child in t.m_children.ToArray()) Collect(child, includeInactive, list);
        }

        /// <summary>A live, active object with that name, or null.</summary>
        public static GameObject Find(string name)
        {
            lock (Engine.Sync)
            {
                foreach (GameObject go in Engine.s_objects)
                    if (go.name == name && !go.m_destroyed && go.activeInHierarchy) return go;
            }
            return null;
        }
    }

    public class Component : Object
    {
        internal GameObject m_gameObject;

        public GameObject gameObject { get { return m_gameObject; } }
        public Transform transform { get { return m_gameObject != null ? m_gameObject.transform : null; } }

        public override string name
        {
            get { return m_gameObject != null ? m_gameObject.name : base.name; }
            set { if (m_gameObject != null) m_gameObject.name = value; else base.name = value; }
        }

        public T GetComponent<T>() { return m_gameObject.GetComponent<T>(); }
        public Component GetComponent(Type type) { return m_gameObject.GetComponent(type); }
        public T GetComponentInChildren<T>(bool includeInactive = false) { return m_gameObject.GetComponentInChildren<T>(includeInactive); }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return m_gameObject.GetComponentsInChildren<T>(includeInactive); }
    }

    public class Behaviour : Component
    {
        internal bool m_enabled = true;

        /// <summary>A disabled behaviour gets no Update; changing this sends OnEnable/OnDisable.</summary>
        public bool enabled
        {
            get { return m_enabled; }
            set
            {
                lock (Engine.Sync)
                {
                    if (m_enabled == value) return;
                    m_enabled = value;
                    MonoBehaviour mb = this as MonoBehaviour;
                    if (mb != null) Engine.Refresh(mb);
                }
            }
        }

        public bool isActiveAndEnabled { get { return m_enabled && m_gameObject != null && m_gameObject.activeInHierarchy; } }
    }
}
