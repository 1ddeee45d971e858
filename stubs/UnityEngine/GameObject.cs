// Stand-in for the Unity engine (UnityEngine), written for this project: GameObject (name, tag, layer, active flags,
// components, SendMessage, Find with blank placeholders for what no scene created).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal bool m_ActiveSelf = true;
        internal bool m_KeepOnLoad;
        internal readonly bool m_IsAsset;           // a prefab/asset (Resources, AssetBundle): not in the scene, no lifecycle
        internal readonly List<Component> m_Components = new List<Component>();
        readonly Transform m_Transform;
        string m_Tag = "Untagged";

        public int layer;

        // True for an object the stand-in created because the code looked up something no scene created.
        public bool IsPlaceholder { get; internal set; }

        public GameObject() : this("New Game Object", false)
        {
        }

        public GameObject(string name) : this(name, false)
        {
        }

        public GameObject(string name, params Type[] components) : this(name, false)
        {
            foreach (Type t in components) AddComponent(t);
        }

        internal GameObject(string name, bool asset)
        {
            this.name = name;
            m_IsAsset = asset;
            m_Transform = new Transform();
            m_Transform.m_GameObject = this;
            m_Components.Add(m_Transform);
            if (!asset) Engine.s_Objects.Add(this);
        }

        public Transform transform
        {
            get { return m_Transform; }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public string tag
        {
            get { return m_Tag; }
            // Any string is accepted here. Unity instead throws when the tag is not one defined
            // for the project.
            set { m_Tag = value; }
        }

        public bool activeSelf
        {
            get { return m_ActiveSelf; }
        }

        public bool activeInHierarchy
        {
            get
            {
                if (m_Destroyed || !m_ActiveSelf) return false;
                Transform p = m_Transform.m_Parent;
                return p == null || p.gameObject.activeInHierarchy;
            }
        }

        public void SetActive(bool value)
        {
            if (m_ActiveSelf == value || m_Destroyed) return;
            Engine.ChangeHierarchy(this, () => m_ActiveSelf = value);
        }

        // ---- components ----

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type componentType)
        {
            if (componentType == null || !typeof(Component).IsAssignableFrom(componentType) || componentType.IsAbstract)
                throw new ArgumentException("AddComponent: " + componentType + " is not a concrete Component type");
            if (componentType == typeof(Transform)) return m_Transform;
            return AddComponentInternal(componentType);
        }

        internal Component AddComponentInternal(Type componentType)
        {
            Component c = (Component)Activator.CreateInstance(componentType, true);
            c.m_GameObject = this;
            m_Components.Add(c);
            Engine.ComponentAdded(c);
            return c;
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in m_Components)
                if (!c.m_Destroyed && type.IsInstanceOfType(c)) return c;
            // On a placeholder object, a missing component of a type that Engine.IsBlankable
            // allows is created, attached and returned. Unity returns null when no such component
            // is attached.
            if (IsPlaceholder && Engine.IsBlankable(type)) return AddComponentInternal(type);
            return null;
        }

        public T GetComponent<T>()
        {
            return GetComponent(typeof(T)) is T t ? t : default(T);
        }

        // By class name, e.g. GetComponent("UIButton").
        public Component GetComponent(string type)
        {
            foreach (Component c in m_Components)
                for (Type t = c.GetType(); t != null && !c.m_Destroyed; t = t.BaseType)
                    if (t.Name == type) return c;
            // The same applies to lookups by class name on a placeholder. Unity returns null when
            // no attached component has that type name.
            if (IsPlaceholder)
            {
                Type t = Engine.FindStubType(type);
                if (t != null && Engine.IsBlankable(t)) return AddComponentInternal(t);
            }
            return null;
        }

        public T[] GetComponents<T>()
        {
            var list = new List<T>();
            foreach (Component c in m_Components)
                if (!c.m_Destroyed && c is T t) list.Add(t);
            return list.ToArray();
        }

        public T[] GetComponentsInChildren<T>()
        {
            return GetComponentsInChildren<T>(false);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            var list = new List<T>();
            CollectInChildren(this, includeInactive, list);
            return list.ToArray();
        }

        static void CollectInChildren<T>(GameObject go, bool includeInactive, List<T> list)
        {
            if (go.m_Destroyed || (!includeInactive && !go.activeInHierarchy)) return;
            foreach (Component c in go.m_Components)
                if (!c.m_Destroyed && c is T t) list.Add(t);
            foreach (Transform child in go.m_Transform.m_Children.ToArray())
                CollectInChildren(child.gameObject, includeInactive, list);
        }

        // ---- messages ----

        public void SendMessage(string methodName)
        {
            SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
        }

        public void SendMessage(string methodName, object value)
        {
            SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
        }

        public void SendMessage(string methodName, SendMessageOptions options)
        {
            SendMessage(methodName, null, options);
        }

        // Calls the method of that name (any access level, no parameter or one) on every script of this object.
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool received = false;
            foreach (Component c in m_Components.ToArray())
            {
                if (c.m_Destroyed || !(c is MonoBehaviour)) continue;
                MethodInfo m = Engine.FindMessageMethod(c.GetType(), methodName, value);
                if (m == null) continue;
                received = true;
                Engine.Invoke(c, m, m.GetParameters().Length == 0 ? null : new object[] { value });
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        // ---- lookup ----

        // By name, or by path "a/b/c" ("/a/b" starts at a root). Active objects first; then an inactive one of that
        // name; else a blank placeholder is created at that path (IsPlaceholder == true).
        public static GameObject Find(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            bool rootOnly = name.StartsWith("/");
            string[] parts = (rootOnly ? name.Substring(1) : name).Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 0) return null;
            GameObject found = FindPath(parts, rootOnly, true) ?? FindPath(parts, rootOnly, false);
            if (found != null) return found;

            // If no object matches, Unity's Find returns null. Here the code reuses an object
            // whose name equals the first path part, or creates a new placeholder with that name,
            // and hands the rest of the path to its Transform.Find.
            GameObject head = null;
            foreach (GameObject go in Engine.s_Objects)
                if (!go.m_Destroyed && go.name == parts[0] && (!rootOnly || go.transform.m_Parent == null)) { head = go; break; }
            if (head == null) head = new GameObject(parts[0]) { IsPlaceholder = true };
            return parts.Length == 1 ? head : head.transform.Find(string.Join("/", parts, 1, parts.Length - 1)).gameObject;
        }

        static GameObject FindPath(string[] parts, bool rootOnly, bool activeOnly)
        {
            foreach (GameObject go in Engine.s_Objects)
            {
                if (go.m_Destroyed || go.name != parts[0]) continue;
                if (rootOnly && go.transform.m_Parent != null) continue;
                if (activeOnly && !go.activeInHierarchy) continue;
                Transform cur = go.transform;
                for (int i = 1; i < parts.Length && cur != null; i++)
                {
                    cur = cur.ChildNamed(parts[i]);
                    if (cur != null && activeOnly && !cur.gameObject.activeInHierarchy) cur = null;
                }
                if (cur != null) return cur.gameObject;
            }
            return null;
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            var list = new List<GameObject>();
            foreach (GameObject go in Engine.s_Objects)
                if (!go.m_Destroyed && go.m_Tag == tag && go.activeInHierarchy) list.Add(go);
            return list.ToArray();
        }
    }
}
