// Stand-in for the Unity engine's Transform: the hierarchy (parent, children, Find/FindChild by
// path), local position/rotation/scale and a world position. No prefabs exist here, so a path that
// Find/FindChild cannot follow is created as blank child objects.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal Transform m_parent;
        internal readonly List<Transform> m_children = new List<Transform>();
        internal Vector3 m_localPosition;
        internal Quaternion m_localRotation = Quaternion.identity;
        internal Vector3 m_localScale = Vector3.one;

        public Vector3 localPosition { get { return m_localPosition; } set { m_localPosition = value; } }
        public Quaternion localRotation { get { return m_localRotation; } set { m_localRotation = value; } }
        public Vector3 localScale { get { return m_localScale; } set { m_localScale = value; } }

        /// <summary>World position: the local positions of this transform and its parents added up
        /// (rotation and scale are not applied).</summary>
        public Vector3 position
        {
            get { return m_parent != null ? m_parent.position + m_localPosition : m_localPosition; }
            set { m_localPosition = m_parent != null ? value - m_parent.position : value; }
        }

        /// <summary>Setting the parent keeps the world position, like SetParent(p, true).</summary>
        public Transform parent
        {
            get { return m_parent; }
            set { SetParent(value, true); }
        }

        public Transform root
        {
            get
            {
                Transform t = this;
                while (t.m_parent != null) t = t.m_parent;
                return t;
            }
        }

        public int childCount { get { return m_children.Count; } }
        public Transform GetChild(int index) { return m_children[index]; }

        public void SetParent(Transform p) { SetParent(p, true); }

        /// <summary>Moves this transform under p (null: to the root), last among p's children.</summary>
        public void SetParent(Transform p, bool worldPositionStays)
        {
            lock (Engine.Sync)
            {
                if (ReferenceEquals(p, m_parent)) return;
                for (Transform t = p; t != null; t = t.m_parent)
                    if (ReferenceEquals(t, this)) return; // would make a cycle
                Vector3 world = position;
                if (m_parent != null) m_parent.m_children.Remove(this);
                m_parent = null;
                if (p != null) Attach(p);
                if (worldPositionStays) position = world;
                Engine.RefreshTree(gameObject);
            }
        }

        internal void Attach(Transform p)
        {
            m_parent = p;
            p.m_children.Add(this);
        }

        /// <summary>The descendant at a '/'-separated path of child names; any missing object along the
        /// path is created as a blank, active child (the placeholder for the prefab's object).</summary>
        public Transform Find(string path)
        {
            if (path == null) return null;
            lock (Engine.Sync)
            {
                Transform t = this;
                foreach (string part in path.Split('/'))
                {
                    if (part.Length == 0) continue;
                    Transform next = null;
                    foreach (Transform c in t.m_children)
                        if (c.name == part) { next = c; break; }
                    if (next == null)
                    {
                        GameObject go = new GameObject(part);
                        go.layer = t.gameObject.layer;
                        go.transform.Attach(t);
                        next = go.transform;
                    }
                    t = next;
                }
                return t;
            }
        }

        /// <summary>The old name of Find.</summary>
        public Transform FindChild(string path) { return Find(path); }
    }
}
