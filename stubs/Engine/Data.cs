// Stand-in for Unity's PlayerPrefs (a text file), Resources.Load of GameData CSV tables, and the Social API's platform hook.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    // One line a key: key TAB value. Only SetInt is called, so only ints are kept (GetFloat gives its default, as Unity does for an int key).
    public static class PlayerPrefs
    {
        static string path;
        static Dictionary<string, int> values;

        internal static string Path
        {
            get { Load(); return path; }
            set { path = value; values = null; Load(); }
        }

        static void Load()
        {
            if (values != null) return;
            if (path == null) path = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? System.IO.Path.Combine(Directory.GetCurrentDirectory(), "PlayerPrefs.txt");
            values = new Dictionary<string, int>();
            if (!File.Exists(path)) return;
            foreach (var line in File.ReadAllLines(path))
            {
                var p = line.Split('\t');
                if (p.Length == 2) values[p[0]] = int.Parse(p[1], CultureInfo.InvariantCulture);
            }
        }

        static void Save()
        {
            File.WriteAllLines(path, values.Select(kv => kv.Key + "\t" + kv.Value.ToString(CultureInfo.InvariantCulture)));
        }

        public static int GetInt(string key, int defaultValue = 0) { Load(); return values.TryGetValue(key, out var v) ? v : defaultValue; }
        /// <summary>
        /// Writes the whole file on every call; Unity keeps changes in memory and writes them on
        /// PlayerPrefs.Save or when the application quits.
        /// </summary>
        public static void SetInt(string key, int value) { Load(); values[key] = value; Save(); }
        public static float GetFloat(string key, float defaultValue = 0f) { return defaultValue; }
        internal static void DeleteAll() { Load(); values.Clear(); Save(); }
    }

    public static class Resources
    {
        // "GameData/X" -> GameData/X.csv beside the assembly, read into a new X (a ScriptableObject) with one X.Attribute a row in X.list.
        public static Object Load(string path)
        {
            string file = System.IO.Path.Combine(AppContext.BaseDirectory, path + ".csv");
            string typeName = System.IO.Path.GetFileName(path);
            if (!File.Exists(file)) return null;
            var type = AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => SafeTypes(a))
                .FirstOrDefault(t => t.Name == typeName && typeof(ScriptableObject).IsAssignableFrom(t));
            if (type == null) return null;
            var asset = (ScriptableObject)Activator.CreateInstance(type);
            asset.name = typeName;
            var rowType = type.GetNestedType("Attribute");
            var list = (IList)type.GetField("list").GetValue(asset);
            var lines = File.ReadAllLines(file).Where(l => l.Trim().Length > 0).ToList();
            if (lines.Count == 0) return asset;
            var header = SplitCsv(lines[0]).Select(h => h.Trim()).ToList();
            foreach (var line in lines.Skip(1))
            {
                var cells = SplitCsv(line);
                var row = Activator.CreateInstance(rowType);
                for (int i = 0; i < header.Count && i < cells.Count; i++)
                {
                    var f = rowType.GetField(header[i]);
                    if (f == null) continue;
                    string c = cells[i];
                    object v = f.FieldType == typeof(int) ? (c.Trim() == "" ? 0 : int.Parse(c, CultureInfo.InvariantCulture))
                        : f.FieldType == typeof(float) ? (c.Trim() == "" ? 0f : float.Parse(c, CultureInfo.InvariantCulture))
                        : f.FieldType.IsEnum ? Enum.Parse(f.FieldType, c.Trim())
                        : c;
                    f.SetValue(row, v);
                }
                list.Add(row);
            }
            return asset;
        }

        static IEnumerable<Type> SafeTypes(Assembly a)
        {
            try { return a.GetTypes(); } catch (ReflectionTypeLoadException e) { return e.Types.Where(t => t != null); }
        }

        static List<string> SplitCsv(string line)
        {
            var cells = new List<string>();
            var sb = new StringBuilder();
            bool quoted = false;
            for (int i = 0; i < line.Length; i++)
            {
                char c = line[i];
                if (quoted)
                {
                    if (c == '"' && i + 1 < line.Length && line[i + 1] == '"') { sb.Append('"'); i++; }
                    else if (c == '"') quoted = false;
                    else sb.Append(c);
                }
                else if (c == '"') quoted = true;
                else if (c == ',') { cells.Add(sb.ToString()); sb.Clear(); }
                else sb.Append(c);
            }
            cells.Add(sb.ToString());
            return cells;
        }

        /// <summary>
        /// Does nothing and returns nothing here; Unity's version unloads assets that nothing
        /// references and returns an AsyncOperation.
        /// </summary>
        public static void UnloadUnusedAssets() { }
    }

    public static class Social
    {
        // The platform that answers Social calls; Play Games' Activate replaces it.
        public static ISocialPlatform Active { get; set; } = new LocalPlatform();
        public static ILocalUser localUser { get { return Active.localUser; } }

        class LocalPlatform : ISocialPlatform, ILocalUser
        {
            public ILocalUser localUser { get { return this; } }
            public void Authenticate(Action<bool> callback) { callback(false); }
        }
    }
}

namespace UnityEngine.SocialPlatforms
{
    /// <summary>
    /// Declares only localUser here; Unity's ISocialPlatform also has members for reporting scores
    /// and achievement progress and for showing their UIs.
    /// </summary>
    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }
    }

    public interface ILocalUser
    {
        void Authenticate(System.Action<bool> callback);
    }
}
