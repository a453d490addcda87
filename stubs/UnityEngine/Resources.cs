// Stand-in for UnityEngine.Resources and UnityEngine.PlayerPrefs.
// Resources: assets the host registered (EngineHost.RegisterResource; for a prefab and a component type, its
// component) and ScriptableObjects made from the JSON data files <output>/Resources/<path>.json (fields by
// serialized name; art stays null; name = file name), made once and returned again each time.
// PlayerPrefs: ints, floats and strings kept in Application.persistentDataPath/playerprefs.json, read at first use
// and written on each change.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    public static class Resources
    {
        internal static readonly List<KeyValuePair<string, Object>> s_Registered = new List<KeyValuePair<string, Object>>();
        static readonly Dictionary<string, Object> s_Loaded = new Dictionary<string, Object>();

        static string Root => Path.Combine(AppContext.BaseDirectory, "Resources");

        public static T Load<T>(string path) where T : Object
        {
            foreach (KeyValuePair<string, Object> r in s_Registered)
            {
                if (r.Key == path && As<T>(r.Value) is T t)
                {
                    return t;
                }
            }
            string file = Path.Combine(Root, path + ".json");
            return File.Exists(file) ? FromJson(file, typeof(T)) as T : null;
        }

        public static T[] LoadAll<T>(string path) where T : Object
        {
            var list = new List<T>();
            string prefix = path.Length == 0 ? "" : path.TrimEnd('/') + "/";
            foreach (KeyValuePair<string, Object> r in s_Registered)
            {
                if (r.Key.StartsWith(prefix, StringComparison.Ordinal) && As<T>(r.Value) is T t)
                {
                    list.Add(t);
                }
            }
            string dir = Path.Combine(Root, path);
            if (Directory.Exists(dir))
            {
                string[] files = Directory.GetFiles(dir, "*.json", SearchOption.AllDirectories);
                Array.Sort(files, StringComparer.Ordinal);
                foreach (string f in files)
                {
                    if (FromJson(f, typeof(T)) is T t)
                    {
                        list.Add(t);
                    }
                }
            }
            return list.ToArray();
        }

        static T As<T>(Object o) where T : Object
        {
            if (Object.IsNull(o))
            {
                return null;
            }
            return o as T ?? (o is GameObject go ? go.GetComponent<T>() : null);
        }

        static Object FromJson(string file, Type type)
        {
            if (s_Loaded.TryGetValue(file, out Object o))
            {
                return o;
            }
            if (type.IsAbstract || !typeof(ScriptableObject).IsAssignableFrom(type))
            {
                return null;
            }
            using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(file),
                new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip, AllowTrailingCommas = true }))
            {
                // The JSON holds no type, so the object takes the T of the first Load or LoadAll
                // that reads this file and stays cached as that. In Unity the asset's own type is
                // fixed, and T only filters it.
                ScriptableObject so = ScriptableObject.CreateInstance(type);
                Fill(so, doc.RootElement);
                so.name = Path.GetFileNameWithoutExtension(file);
                return s_Loaded[file] = so;
            }
        }

        static void Fill(object target, JsonElement e)
        {
            if (e.ValueKind != JsonValueKind.Object)
            {
                return;
            }
            foreach (JsonProperty p in e.EnumerateObject())
            {
                if (p.Name == "name" && target is Object named)
                {
                    named.name = p.Value.GetString();
                    continue;
                }
                for (Type t = target.GetType(); t != null; t = t.BaseType)
                {
                    FieldInfo f = t.GetField(p.Name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic |
                        BindingFlags.DeclaredOnly);
                    if (f != null && Cloner.IsSerialized(f))
                    {
                        f.SetValue(target, Read(p.Value, f.FieldType));
                        break;
                    }
                }
            }
        }

        static object Read(JsonElement v, Type t)
        {
            if (v.ValueKind == JsonValueKind.Null)
            {
                return t.IsValueType ? Activator.CreateInstance(t) : null;
            }
            if (t == typeof(string))
            {
                return v.ValueKind == JsonValueKind.String ? v.GetString() : v.GetRawText();
            }
            if (t == typeof(bool))
            {
                return v.ValueKind == JsonValueKind.True || v.ValueKind == JsonValueKind.Number && v.GetDouble() != 0;
            }
            if (t.IsEnum)
            {
                return v.ValueKind == JsonValueKind.String ? Enum.Parse(t, v.GetString(), true) : Enum.ToObject(t, v.GetInt64());
            }
            if (t.IsPrimitive)
            {
                double d = v.ValueKind == JsonValueKind.String ? double.Parse(v.GetString(), CultureInfo.InvariantCulture)
                    : v.GetDouble();
                return Convert.ChangeType(d, t, CultureInfo.InvariantCulture);
            }
            if (typeof(Object).IsAssignableFrom(t))
            {
                // A nested ScriptableObject field is built fresh from its inline JSON object, so
                // two fields never share one instance, unlike a Unity asset reference. Any other
                // Object field stays null.
                if (!typeof(ScriptableObject).IsAssignableFrom(t) || t.IsAbstract)
                {
                    return null;
                }
                ScriptableObject so = ScriptableObject.CreateInstance(t);
                Fill(so, v);
                return so;
            }
            if (t.IsArray || t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                Type et = t.IsArray ? t.GetElementType() : t.GetGenericArguments()[0];
                var items = new List<object>();
                foreach (JsonElement item in v.EnumerateArray())
                {
                    items.Add(Read(item, et));
                }
                IList list = t.IsArray ? Array.CreateInstance(et, items.Count) : (IList)Activator.CreateInstance(t);
                for (int i = 0; i < items.Count; i++)
                {
                    if (t.IsArray)
                    {
                        list[i] = items[i];
                    }
                    else
                    {
                        list.Add(items[i]);
                    }
                }
                return list;
            }
            object o = Activator.CreateInstance(t, true);
            Fill(o, v);
            return o;
        }

        internal static void Clear()
        {
            foreach (Object o in s_Loaded.Values)
            {
                o.m_Destroyed = true;
            }
            s_Loaded.Clear();
            s_Registered.Clear();
        }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, object> s_Data;

        static string FilePath => Path.Combine(Application.persistentDataPath, "playerprefs.json");

        static Dictionary<string, object> Data
        {
            get
            {
                if (s_Data == null)
                {
                    s_Data = new Dictionary<string, object>();
                    if (File.Exists(FilePath))
                    {
                        using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(FilePath)))
                        {
                            foreach (JsonProperty p in doc.RootElement.EnumerateObject())
                            {
                                foreach (JsonProperty v in p.Value.EnumerateObject())
                                {
                                    s_Data[p.Name] = v.Name == "i" ? v.Value.GetInt32()
                                        : v.Name == "f" ? v.Value.GetSingle() : (object)v.Value.GetString();
                                }
                            }
                        }
                    }
                }
                return s_Data;
            }
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return Data.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
        }

        public static float GetFloat(string key, float defaultValue = 0f)
        {
            return Data.TryGetValue(key, out object v) && v is float f ? f : defaultValue;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return Data.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Set(key, value);
        }

        public static void SetFloat(string key, float value)
        {
            Set(key, value);
        }

        public static void SetString(string key, string value)
        {
            Set(key, value ?? "");
        }

        static void Set(string key, object value)
        {
            Data[key] = value;
            // Every set, and DeleteKey and DeleteAll too, writes the whole file at once, whereas
            // Unity keeps changes in memory until PlayerPrefs.Save or application quit.
            Save();
        }

        public static bool HasKey(string key)
        {
            return Data.ContainsKey(key);
        }

        public static void DeleteKey(string key)
        {
            if (Data.Remove(key))
            {
                Save();
            }
        }

        // What was saved is read again from the file at the next use, as when the player starts.
        internal static void Reload()
        {
            s_Data = null;
        }

        public static void DeleteAll()
        {
            s_Data = new Dictionary<string, object>();
            Save();
        }

        public static void Save()
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            using (var stream = new MemoryStream())
            {
                using (var w = new Utf8JsonWriter(stream, new JsonWriterOptions { Indented = true }))
                {
                    w.WriteStartObject();
                    foreach (KeyValuePair<string, object> kv in Data)
                    {
                        w.WriteStartObject(kv.Key);
                        if (kv.Value is int i)
                        {
                            w.WriteNumber("i", i);
                        }
                        else if (kv.Value is float f)
                        {
                            w.WriteNumber("f", f);
                        }
                        else
                        {
                            w.WriteString("s", (string)kv.Value);
                        }
                        w.WriteEndObject();
                    }
                    w.WriteEndObject();
                }
                File.WriteAllBytes(FilePath, stream.ToArray());
            }
        }
    }
}
