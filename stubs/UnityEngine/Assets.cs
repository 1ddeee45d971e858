// Stand-in for the Unity engine (UnityEngine), written for this project: assets and engine components without a
// renderer or sound (Texture2D, Material, Renderer, Camera, AudioSource, Animator, TextAsset... hold their values),
// Resources and AssetBundle, which give blank placeholders of the asked type.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Texture : Object
    {
        public int width;
        public int height;
    }

    public class Texture2D : Texture
    {
        Texture2D()
        {
        }

        /// <summary>
        /// Only width and height are stored and no pixel data is allocated, unlike Unity, whose
        /// constructor creates a texture of that size.
        /// </summary>
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }
    }

    public class Material : Object
    {
        public Texture mainTexture;
        readonly Dictionary<string, Vector2> m_Offsets = new Dictionary<string, Vector2>();
        readonly Dictionary<string, Vector2> m_Scales = new Dictionary<string, Vector2>();

        public Material()
        {
        }

        public Material(Material source)
        {
            name = source.name;
            mainTexture = source.mainTexture;
            m_Offsets = new Dictionary<string, Vector2>(source.m_Offsets);
            m_Scales = new Dictionary<string, Vector2>(source.m_Scales);
        }

        public void SetTextureOffset(string propertyName, Vector2 offset)
        {
            m_Offsets[propertyName] = offset;
        }

        public void SetTextureScale(string propertyName, Vector2 scale)
        {
            m_Scales[propertyName] = scale;
        }
    }

    // As in Unity, material/materials give this renderer's own copies of the shared materials (made on first use).
    public class Renderer : Component
    {
        public bool enabled = true;
        [SerializeField] Material[] m_Materials = new Material[0];
        [NonSerialized] bool m_Instanced;

        public Material sharedMaterial
        {
            get { return m_Materials.Length > 0 ? m_Materials[0] : null; }
            set { m_Materials = new[] { value }; m_Instanced = false; }
        }

        public Material[] sharedMaterials
        {
            get { return (Material[])m_Materials.Clone(); }
            set { m_Materials = (Material[])value.Clone(); m_Instanced = false; }
        }

        public Material material
        {
            get
            {
                Instance();
                return m_Materials[0];
            }
            set { m_Materials = new[] { value }; m_Instanced = true; }
        }

        public Material[] materials
        {
            get
            {
                Instance();
                return (Material[])m_Materials.Clone();
            }
            set { m_Materials = (Material[])value.Clone(); m_Instanced = true; }
        }

        void Instance()
        {
            if (m_Instanced && m_Materials.Length > 0) return;
            if (m_Materials.Length == 0) m_Materials = new[] { new Material() };
            for (int i = 0; i < m_Materials.Length; i++)
                m_Materials[i] = m_Materials[i] == null ? new Material() : new Material(m_Materials[i]);
            m_Instanced = true;
        }
    }

    public class Camera : Behaviour
    {
    }

    public class AudioListener : Behaviour
    {
    }

    public class AudioClip : Object
    {
    }

    // No sound: Play/Stop only set isPlaying.
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public float volume = 1f;
        public float time;
        [NonSerialized] bool m_Playing;

        public bool isPlaying
        {
            get { return m_Playing; }
        }

        public void Play()
        {
            // No clip is played: isPlaying stays true until Stop, even for a clip that does not
            // loop, and time stays 0, unlike Unity, which advances time during playback and stops
            // at the clip's end.
            m_Playing = true;
            time = 0f;
        }

        public void Stop()
        {
            m_Playing = false;
            time = 0f;
        }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> m_Bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value)
        {
            m_Bools[name] = value;
        }
    }

    public class TextAsset : Object
    {
        readonly string m_Text = "";

        public TextAsset()
        {
        }

        public TextAsset(string text)
        {
            m_Text = text ?? "";
        }

        public string text
        {
            get { return m_Text; }
        }
    }

    // Blank assets: a GameObject placeholder (not in the scene), a component on such a placeholder, or a blank
    // Texture2D/Material/TextAsset/AudioClip... named after the last part of the path. The same path and type give
    // the same asset.
    static class BlankAssets
    {
        internal static Object Make(string path, Type type)
        {
            string name = path == null ? "" : path.Substring(path.LastIndexOf('/') + 1);
            if (type == null || type == typeof(Object) || type == typeof(GameObject))
                return new GameObject(name, true) { IsPlaceholder = true };
            if (typeof(Component).IsAssignableFrom(type))
            {
                if (type.IsAbstract) return null;
                GameObject go = new GameObject(name, true) { IsPlaceholder = true };
                return go.AddComponent(type);
            }
            if (!typeof(Object).IsAssignableFrom(type) || type.IsAbstract) return null;
            Object o = (Object)Activator.CreateInstance(type, true);
            o.name = name;
            return o;
        }
    }

    public static class Resources
    {
        static readonly Dictionary<string, Object> s_Loaded = new Dictionary<string, Object>();

        public static Object Load(string path)
        {
            return Load(path, typeof(Object));
        }

        public static Object Load(string path, Type systemTypeInstance)
        {
            string key = systemTypeInstance.FullName + "|" + path;
            Object o;
            // Any path gives a blank placeholder of the asked type, unlike Unity, which returns
            // null when nothing is at the path.
            if (!s_Loaded.TryGetValue(key, out o) || !o) s_Loaded[key] = o = BlankAssets.Make(path, systemTypeInstance);
            return o;
        }

        public static AsyncOperation UnloadUnusedAssets()
        {
            var op = new AsyncOperation();
            // Completes at once and unloads nothing, unlike Unity, which frees unused assets in
            // the background.
            op.Complete();
            return op;
        }

        internal static void Clear()
        {
            s_Loaded.Clear();
        }
    }

    // A blank bundle: it has every name asked for, each a blank placeholder of the asked type.
    public class AssetBundle : Object
    {
        readonly Dictionary<string, Object> m_Loaded = new Dictionary<string, Object>();

        public bool Contains(string name)
        {
            // True for any name, unlike Unity, which checks the bundle's contents.
            return true;
        }

        public Object Load(string name)
        {
            return Load(name, typeof(Object));
        }

        public Object Load(string name, Type type)
        {
            string key = type.FullName + "|" + name;
            Object o;
            if (!m_Loaded.TryGetValue(key, out o) || !o) m_Loaded[key] = o = BlankAssets.Make(name, type);
            return o;
        }

        public void Unload(bool unloadAllLoadedObjects)
        {
            if (unloadAllLoadedObjects)
                foreach (Object o in m_Loaded.Values) if (o) Engine.DestroyNow(o is Component ? ((Component)o).gameObject : o, false);
            m_Loaded.Clear();
        }
    }
}
