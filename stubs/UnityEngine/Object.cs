// Stand-in for the Unity engine (UnityEngine), written for this project: the base Object
// (name, destroyed-as-null equality, Destroy, Instantiate, DontDestroyOnLoad) and the attributes the scripts use.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// A destroyed Object reads as null through ==, !=, Equals and the bool conversion, while
    /// Destroy and Instantiate hand their work to Engine and Cloner. To clone a GameObject, Cloner
    /// first builds an empty clone of the tree, skipping destroyed components and children, and
    /// maps each original to its clone. It then places the root and copies each non-Transform
    /// component's serialized fields, where Remap points references inside the tree at their
    /// clones. All of this runs between Engine.BeginDefer and EndDefer.
    /// </summary>
    public class Object
    {
        internal bool m_Destroyed;
        string m_Name = "";

        public virtual string name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        // A destroyed object compares equal to null and converts to false, as in Unity.
        static bool IsNull(Object o)
        {
            return ReferenceEquals(o, null) || o.m_Destroyed;
        }

        public static implicit operator bool(Object o)
        {
            return !IsNull(o);
        }

        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            if (other == null) return IsNull(this);
            Object o = other as Object;
            return !ReferenceEquals(o, null) && this == o;
        }

        public override int GetHashCode()
        {
            return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
        }

        public override string ToString()
        {
            return name + " (" + GetType().FullName + ")";
        }

        // Destroys the object at the end of the current frame (or after t seconds of game time).
        public static void Destroy(Object obj)
        {
            Destroy(obj, 0f);
        }

        public static void Destroy(Object obj, float t)
        {
            if (IsNull(obj)) return;
            Engine.ScheduleDestroy(obj, t);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject;
            if (ReferenceEquals(go, null) && target is Component) go = ((Component)target).gameObject;
            if (IsNull(go)) return;
            go.transform.root.gameObject.m_KeepOnLoad = true;
        }

        public static Object Instantiate(Object original)
        {
            return Cloner.Clone(original, false, Vector3.zero, Quaternion.identity);
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            return Cloner.Clone(original, true, position, rotation);
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Cloner.Clone(original, false, Vector3.zero, Quaternion.identity);
        }

        internal Object ShallowCopy()
        {
            Object copy = (Object)MemberwiseClone();
            copy.m_Destroyed = false;
            return copy;
        }
    }

    // Instantiate: clones a GameObject hierarchy with its components. As Unity does, only serialized fields are copied
    // (public or [SerializeField], not [NonSerialized], of a type Unity serializes); the others keep their initial values.
    // References to objects inside the cloned hierarchy are remapped to the clones; arrays and lists are new copies;
    // the game's own [Serializable] classes are copied member by member.
    static class Cloner
    {
        internal static Object Clone(Object original, bool placed, Vector3 position, Quaternion rotation)
        {
            if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject srcGo = original as GameObject;
            Component srcComp = original as Component;
            if (srcComp != null) srcGo = srcComp.gameObject;
            if (srcGo == null)
            {
                // An object that is neither a GameObject nor a Component is copied by
                // MemberwiseClone, so its arrays, lists and nested objects stay shared with the
                // original, unlike Unity, which copies the serialized fields into a new instance.
                Object copy = original.ShallowCopy();
                copy.name = original.name + "(Clone)";
                return copy;
            }

            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject root;
            Engine.BeginDefer();
            try
            {
                root = CloneTree(srcGo, null, map);
                root.name = srcGo.name + "(Clone)";
                Transform t = root.transform;
                if (placed)
                {
                    t.position = position;
                    t.rotation = rotation;
                }
                else
                {
                    t.position = srcGo.transform.position;
                    t.rotation = srcGo.transform.rotation;
                }
                foreach (var pair in map)
                {
                    Component from = pair.Key as Component;
                    if (from == null || from is Transform) continue;
                    Component to = (Component)pair.Value;
                    if (from is Behaviour) ((Behaviour)to).m_Enabled = ((Behaviour)from).m_Enabled;
                    CopyFields(from, to, map, 0);
                }
            }
            finally
            {
                Engine.EndDefer();
            }
            return srcComp != null ? map[srcComp] : root;
        }

        static GameObject CloneTree(GameObject src, GameObject parent, Dictionary<Object, Object> map)
        {
            GameObject go = new GameObject(src.name);
            go.m_ActiveSelf = src.m_ActiveSelf;
            go.tag = src.tag;
            go.layer = src.layer;
            go.IsPlaceholder = src.IsPlaceholder;
            if (parent != null) go.transform.AttachRaw(parent.transform);
            Transform st = src.transform, gt = go.transform;
            gt.localPosition = st.localPosition;
            gt.localRotation = st.localRotation;
            gt.localScale = st.localScale;
            map[src] = go;
            map[st] = gt;
            foreach (Component c in src.m_Components.ToArray())
            {
                if (c is Transform || c.m_Destroyed) continue;
                map[c] = go.AddComponentInternal(c.GetType());
            }
            foreach (Transform child in st.m_Children.ToArray())
                if (!child.gameObject.m_Destroyed) CloneTree(child.gameObject, go, map);
            return go;
        }

        static readonly HashSet<Type> s_EngineBases = new HashSet<Type>
        {
            typeof(Object), typeof(Component), typeof(Behaviour), typeof(MonoBehaviour), typeof(object)
        };

        static void CopyFields(object from, object to, Dictionary<Object, Object> map, int depth)
        {
            for (Type t = from.GetType(); t != null && !s_EngineBases.Contains(t); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!IsSerializedField(f)) continue;
                    f.SetValue(to, Remap(f.GetValue(from), map, depth));
                }
            }
        }

        static bool IsSerializedField(FieldInfo f)
        {
            if (f.IsInitOnly || f.IsLiteral || (f.Attributes & FieldAttributes.NotSerialized) != 0) return false;
            if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), true)) return false;
            return IsSerializableType(f.FieldType, false);
        }

        static bool IsSerializableType(Type t, bool inCollection)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(decimal)) return true;
            if (typeof(Object).IsAssignableFrom(t)) return true;
            if (t.IsArray)
                return !inCollection && t.GetArrayRank() == 1 && IsSerializableType(t.GetElementType(), true);
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
                return !inCollection && IsSerializableType(t.GetGenericArguments()[0], true);
            if (t.IsValueType) return t.Namespace == "UnityEngine" || t.IsDefined(typeof(SerializableAttribute), false);
            if (typeof(Delegate).IsAssignableFrom(t) || t.IsAbstract || t.IsInterface || t == typeof(object)) return false;
            return IsGameSerializable(t);
        }

        // A [Serializable] class of the game's own code (not of the framework or of the stand-ins).
        static bool IsGameSerializable(Type t)
        {
            if (!t.IsClass || !t.IsDefined(typeof(SerializableAttribute), false)) return false;
            if (t.Assembly == typeof(Object).Assembly) return false;
            string an = t.Assembly.GetName().Name ?? "";
            return !(an.StartsWith("System") || an.StartsWith("Microsoft") || an == "mscorlib" || an == "netstandard" || an == "LitJson");
        }

        static object Remap(object value, Dictionary<Object, Object> map, int depth)
        {
            if (value == null) return null;
            Object o = value as Object;
            if (!ReferenceEquals(o, null))
            {
                Object mapped;
                return map.TryGetValue(o, out mapped) ? mapped : o;
            }
            Type t = value.GetType();
            if (t.IsArray)
            {
                Array src = (Array)value;
                Array dst = Array.CreateInstance(t.GetElementType(), src.Length);
                for (int i = 0; i < src.Length; i++) dst.SetValue(Remap(src.GetValue(i), map, depth), i);
                return dst;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList dst = (IList)Activator.CreateInstance(t);
                foreach (object item in (IList)value) dst.Add(Remap(item, map, depth));
                return dst;
            }
            if (IsGameSerializable(t) && depth < 7)
            {
                object copy;
                try { copy = Activator.CreateInstance(t, true); }
                catch (MissingMethodException) { copy = System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t); }
                CopyFields(value, copy, map, depth + 1);
                return copy;
            }
            return value;
        }
    }

    public enum SendMessageOptions
    {
        RequireReceiver = 0,
        DontRequireReceiver = 1
    }

    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public sealed class ContextMenu : Attribute
    {
        public readonly string menuItem;
        /// <summary>
        /// Only the one-argument constructor is given; Unity's ContextMenu also takes a validate
        /// flag and a priority.
        /// </summary>
        public ContextMenu(string itemName) { menuItem = itemName; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute
    {
    }
}
