// The start: what Unity does when it loads a scene the editor saved. It creates the scene's objects by path, attaches
// their components, and gives the scripts' serialized fields the values Unity's deserializer gives a field the
// inspector left empty (an empty string, an empty array or list, a new instance of a [Serializable] class).
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Start
{
    public sealed class SceneBuilder
    {
        readonly Dictionary<string, GameObject> built = new Dictionary<string, GameObject>();

        // The object at path "a/b/c", created with its parents if not yet there.
        public GameObject Obj(string path)
        {
            GameObject go;
            if (built.TryGetValue(path, out go)) return go;
            int slash = path.LastIndexOf('/');
            go = new GameObject(path.Substring(slash + 1));
            if (slash > 0) go.transform.SetParent(Obj(path.Substring(0, slash)).transform, false);
            built[path] = go;
            return go;
        }

        // The object at path, inactive in the saved scene.
        public GameObject Hidden(string path)
        {
            GameObject go = Obj(path);
            go.SetActive(false);
            return go;
        }

        // The component T on the object at path (an engine or widget type), added if not yet there.
        public T Add<T>(string path) where T : Component
        {
            GameObject go = Obj(path);
            T c = go.GetComponent<T>();
            return c != null ? c : go.AddComponent<T>();
        }

        // A game script on the object at path, with its serialized fields as Unity loads them.
        public T Script<T>(string path) where T : MonoBehaviour
        {
            return (T)Script(typeof(T), path);
        }

        public MonoBehaviour Script(Type type, string path)
        {
            MonoBehaviour c = (MonoBehaviour)Obj(path).AddComponent(type);
            Deserialize(c, 0);
            return c;
        }

        // A button: the object takes clicks through its UIButton (ZALLARELButtonUI looks it up on the root object).
        public GameObject Button(string path)
        {
            Add<UIButton>(path);
            return Obj(path);
        }

        // A toggle button: its UIToggle on the object with the UIButton, as the scene holds it (ahead of the click listener
        // the code adds, so a click flips the toggle before the handler reads it).
        public GameObject Toggle(string path)
        {
            GameObject go = Button(path);
            Add<UIToggle>(path);
            return go;
        }

        // ---- Unity's defaults for serialized fields ----

        static void Deserialize(object obj, int depth)
        {
            for (Type t = obj.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || f.IsLiteral || (f.Attributes & FieldAttributes.NotSerialized) != 0) continue;
                    if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), true)) continue;
                    Type ft = f.FieldType;
                    if (!Serializable(ft, false)) continue;
                    object v = f.GetValue(obj);
                    if (v == null)
                    {
                        if (ft == typeof(string)) v = string.Empty;
                        else if (ft.IsArray) v = System.Array.CreateInstance(ft.GetElementType(), 0);
                        else if (ft.IsGenericType) v = Activator.CreateInstance(ft);
                        else if (GameClass(ft) && depth < 7 && ft.GetConstructor(Type.EmptyTypes) != null) v = Activator.CreateInstance(ft);
                        if (v != null) f.SetValue(obj, v);
                    }
                    if (v != null && GameClass(ft) && depth < 7) Deserialize(v, depth + 1);
                }
            }
        }

        static bool Serializable(Type t, bool inCollection)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string)) return true;
            if (typeof(Object).IsAssignableFrom(t)) return true;
            if (t.IsArray) return !inCollection && t.GetArrayRank() == 1 && Serializable(t.GetElementType(), true);
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
                return !inCollection && Serializable(t.GetGenericArguments()[0], true);
            if (t.IsValueType) return t.Namespace == "UnityEngine" || t.IsDefined(typeof(SerializableAttribute), false);
            return GameClass(t);
        }

        // A [Serializable] class of the game's own scripts.
        static bool GameClass(Type t)
        {
            return t.IsClass && !t.IsAbstract && t.Assembly == typeof(load).Assembly && t.IsDefined(typeof(SerializableAttribute), false)
                && !typeof(Object).IsAssignableFrom(t);
        }
    }
}
