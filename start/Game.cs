// The start: the host's (Unity's) part, as an API that the console program and the tests share. Boot starts the game
// as a fresh process would (the loader scene, the scenes registered, the URL fields set to the server stand-in);
// Frames/Settle run the engine's frame loop; Click, Type and Show stand for the screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;

namespace Start
{
    public sealed class Game
    {
        // Frames Settle runs after each input: 3 s of game time, long enough for a chain of server requests (a WWW
        // takes a frame, see Engine) and a scene load, short of the game's own timers repeating forever.
        public const int SettleFrames = 90;

        static List<KeyValuePair<FieldInfo, object>> s_Statics;

        public string Server { get; private set; }

        // The loader scene's load script (the logon screen's logic).
        public load Loader { get; private set; }

        Game(string server)
        {
            Server = server;
        }

        // Starts the game against the server stand-in at server ("http://127.0.0.1:8080/"), with PlayerPrefs kept in
        // prefsFile (null: the engine's default), and runs frames until it settles.
        public static Game Boot(string server, string prefsFile)
        {
            if (!server.EndsWith("/")) server += "/";
            ResetStatics();
            if (prefsFile != null) Engine.PrefsFile = prefsFile;
            Engine.Reset();
            var game = new Game(server);
            Engine.RegisterScene(Scenes.Loader, () => Scenes.BuildLoader(server));
            Engine.RegisterScene(Scenes.Game, () => Scenes.BuildGame(server));
            Application.LoadLevel(Scenes.Loader);
            game.Loader = Find("Load").GetComponent<load>();
            game.Settle();
            return game;
        }

        // A new process starts with the game's static fields at their initial values: the first boot notes them, a later
        // boot in the same process puts them back (core's name, password and logon state among them).
        static void ResetStatics()
        {
            if (s_Statics != null)
            {
                foreach (var f in s_Statics) f.Key.SetValue(null, f.Value);
                return;
            }
            s_Statics = new List<KeyValuePair<FieldInfo, object>>();
            foreach (Type t in typeof(load).Assembly.GetTypes())
            {
                if (t.ContainsGenericParameters) continue;
                foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsLiteral || f.IsInitOnly) continue;
                    try { s_Statics.Add(new KeyValuePair<FieldInfo, object>(f, f.GetValue(null))); }
                    catch (TypeInitializationException) { }
                }
            }
        }

        // ---- the frame loop ----

        public void Frames(int n)
        {
            Engine.Run(n);
        }

        public void Settle()
        {
            Engine.Run(SettleFrames);
        }

        public bool RunUntil(Func<bool> done, int maxFrames)
        {
            return Engine.RunUntil(done, maxFrames);
        }

        // ---- the screen ----

        // The object at the exact path "Root/Child/..." (active or not), or null; creates no placeholder.
        public static GameObject Find(string path)
        {
            string[] parts = path.Split('/');
            foreach (GameObject root in Roots())
            {
                if (root.name != parts[0]) continue;
                Transform cur = root.transform;
                for (int i = 1; i < parts.Length && cur != null; i++) cur = Child(cur, parts[i]);
                if (cur != null) return cur.gameObject;
            }
            return null;
        }

        // A click on the object at path: NGUI sends it OnClick (its UIEventListener hands it to the game's handler). A
        // disabled button takes none (the screen shows it greyed): the start prints "disabled: PATH" for it.
        public void Click(string path)
        {
            GameObject go = Shown(path);
            if (Array.Exists(go.GetComponents<UIButton>(), b => !b.isEnabled)) Console.WriteLine("disabled: " + path);
            else go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
            Settle();
        }

        // A drag of the object at path released on toPath's place, as NGUI does it: OnPress, the object moved there (its
        // UIDragObject), OnDrag, OnPress false on the release.
        public void Drag(string path, string toPath)
        {
            GameObject go = Shown(path);
            Vector3 from = go.transform.position;
            go.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
            go.transform.position = Shown(toPath).transform.position;
            go.SendMessage("OnDrag", (Vector2)(go.transform.position - from), SendMessageOptions.DontRequireReceiver);
            go.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
            Settle();
        }

        // Text typed into the input at path (its UIInput, whose label shows it), or into the label there; a slider at path
        // takes the text as its value (0 to 1). The slider is looked up first: a placeholder's GetComponent adds the type.
        public void Type(string path, string text)
        {
            GameObject go = Shown(path);
            UISlider[] slider = go.GetComponents<UISlider>();
            UIInput input = slider.Length > 0 ? null : go.GetComponent<UIInput>();
            UILabel label = slider.Length > 0 ? null : go.GetComponent<UILabel>();
            if (slider.Length > 0) slider[0].value = float.Parse(text, CultureInfo.InvariantCulture);
            else if (input != null) input.value = text;
            else if (label != null) label.text = text;
            else throw new ArgumentException("no input or label at " + path);
            Settle();
        }

        // A key pressed for one frame ("Escape": Android's back key), then frames until it settles.
        public void Key(string name)
        {
            Engine.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), name, true));
            Settle();
        }

        // Each shown label: its path and text (labels with no text only when all is true); each shown slider: its value.
        public List<KeyValuePair<string, string>> Show(bool all)
        {
            var list = new List<KeyValuePair<string, string>>();
            foreach (GameObject root in Roots())
            {
                foreach (UILabel label in root.GetComponentsInChildren<UILabel>())
                    if (all || !string.IsNullOrEmpty(label.text)) list.Add(new KeyValuePair<string, string>(PathOf(label.gameObject), label.text));
                foreach (UISlider slider in root.GetComponentsInChildren<UISlider>())
                    list.Add(new KeyValuePair<string, string>(PathOf(slider.gameObject), slider.value.ToString(CultureInfo.InvariantCulture)));
            }
            return list;
        }

        // The text of the label at path.
        public string Text(string path)
        {
            GameObject go = Find(path);
            UILabel label = go == null ? null : go.GetComponent<UILabel>();
            if (label == null) throw new ArgumentException("no label at " + path);
            return label.text;
        }

        public static string PathOf(GameObject go)
        {
            string path = go.name;
            for (Transform p = go.transform.parent; p != null; p = p.parent) path = p.name + "/" + path;
            return path;
        }

        static GameObject Shown(string path)
        {
            GameObject go = Find(path);
            if (go == null) throw new ArgumentException("no object " + path);
            if (!go.activeInHierarchy) throw new InvalidOperationException(path + " is not shown");
            return go;
        }

        static Transform Child(Transform t, string name)
        {
            for (int i = 0; i < t.childCount; i++)
                if (t.GetChild(i).name == name && t.GetChild(i)) return t.GetChild(i);
            return null;
        }

        // The scene's root objects. The engine stand-in keeps its objects to itself (it has no FindObjectsOfType,
        // which the game never calls), so the host reads its list.
        static IEnumerable<GameObject> Roots()
        {
            FieldInfo f = typeof(Engine).GetField("s_Objects", BindingFlags.Static | BindingFlags.NonPublic);
            foreach (GameObject go in ((List<GameObject>)f.GetValue(null)).ToArray())
                if (go && go.transform.parent == null) yield return go;
        }
    }
}
