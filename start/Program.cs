// The start: the console program. It boots the game against the server stand-in and reads the player's input as typed
// lines, since there is no screen:
//   click PATH         a click on the object at PATH ("Load UI Root/Login/Enter Button")
//   type PATH TEXT     TEXT typed into the input at PATH ("Load UI Root/Login/Input/Name Label"), or a slider's value
//   drag PATH TOPATH   the object at PATH dragged onto TOPATH's place and released
//   key NAME           the key NAME pressed ("key Escape": Android's back key)
//   show [all]         each shown label's path and text (all: the empty ones too), each shown slider's value
//   frames N           N more frames
//   quit
// A PATH with spaces may be quoted; unquoted, the longest prefix of the line that names an object is the path.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Start
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string server = Environment.GetEnvironmentVariable("GAME_SERVER") ?? "http://127.0.0.1:8080/";
            string prefs = Environment.GetEnvironmentVariable("GAME_PREFS");
            for (int i = 0; i < args.Length; i += 2)
            {
                if (args[i] == "--server" && i + 1 < args.Length) server = args[i + 1];
                else if (args[i] == "--prefs" && i + 1 < args.Length) prefs = args[i + 1];
                else if (args[i] == "--map" && i + 1 < args.Length) Scenes.MapMode = args[i + 1];
                else
                {
                    Console.Error.WriteLine("usage: Start [--server URL] [--prefs FILE] [--map stage|world|fight|world+fight]   (or GAME_SERVER, GAME_PREFS)");
                    return 2;
                }
            }

            Game game = Game.Boot(server, prefs);
            Console.WriteLine("game started against " + game.Server + "; commands: click PATH, type PATH TEXT, drag PATH TOPATH, key NAME, show [all], frames N, quit");
            while (!Engine.QuitRequested)
            {
                if (!Console.IsInputRedirected) Console.Write("> ");
                string line = Console.ReadLine();
                if (line == null || line.Trim() == "quit") break;
                line = line.Trim();
                try
                {
                    Run(game, line);
                }
                catch (Exception e) when (e is ArgumentException || e is InvalidOperationException || e is FormatException)
                {
                    Console.WriteLine("error: " + e.Message);
                }
            }
            return 0;
        }

        static void Run(Game game, string line)
        {
            int sp = line.IndexOf(' ');
            string cmd = sp < 0 ? line : line.Substring(0, sp);
            string rest = sp < 0 ? string.Empty : line.Substring(sp + 1).Trim();
            string text;
            switch (cmd)
            {
                case "":
                    break;
                case "click":
                    game.Click(SplitPath(rest, false, out text));
                    break;
                case "type":
                    game.Type(SplitPath(rest, true, out text), text);
                    break;
                case "drag":
                    game.Drag(SplitPath(rest, true, out text), SplitPath(text, false, out text));
                    break;
                case "key":
                    game.Key(rest);
                    break;
                case "show":
                    foreach (KeyValuePair<string, string> label in game.Show(rest == "all"))
                        Console.WriteLine(label.Key + ": " + label.Value.Replace("\n", "\\n"));
                    break;
                case "frames":
                    game.Frames(int.Parse(rest));
                    break;
                default:
                    throw new ArgumentException("unknown command " + cmd);
            }
        }

        // The path at the start of s, quoted or the longest prefix that names an object; the rest (after one space) is text.
        static string SplitPath(string s, bool withText, out string text)
        {
            text = string.Empty;
            if (s.StartsWith("\""))
            {
                int end = s.IndexOf('"', 1);
                if (end < 0) throw new ArgumentException("unclosed quote");
                text = s.Substring(end + 1).TrimStart();
                return s.Substring(1, end - 1);
            }
            if (!withText) return s;
            for (int end = s.Length; end > 0; end = s.LastIndexOf(' ', end - 1))
            {
                if (Game.Find(s.Substring(0, end)) == null) continue;
                text = end < s.Length ? s.Substring(end + 1) : string.Empty;
                return s.Substring(0, end);
            }
            throw new ArgumentException("no object at the start of: " + s);
        }
    }
}
