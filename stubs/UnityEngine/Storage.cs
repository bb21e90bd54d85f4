/*
 * Stand-in for Unity's PlayerPrefs, JsonUtility and Android bridge (not Unity's code).
 * PlayerPrefs persist to a JSON file between runs, as on a phone: $PLAYERPREFS_FILE, else
 * ~/.local/share/escape-rooms/playerprefs.json. The Android bridge's currentActivity hands the
 * payment library a handle whose first word is a function that sends a message to a named
 * GameObject's method on the next frame, as Unity's UnitySendMessage does.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static Dictionary<string, JsonElement> s_Values;
        static string s_FilePath;

        public static string FilePath
        {
            get
            {
                return s_FilePath ?? Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? Path.Combine(
                    Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".local", "share", "escape-rooms", "playerprefs.json");
            }
            set { s_FilePath = value; s_Values = null; }
        }

        static Dictionary<string, JsonElement> Values
        {
            get
            {
                if (s_Values == null)
                    s_Values = File.Exists(FilePath)
                        ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(FilePath))
                        : new Dictionary<string, JsonElement>();
                return s_Values;
            }
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            JsonElement v;
            return Values.TryGetValue(key, out v) && v.ValueKind == JsonValueKind.Number ? v.GetInt32() : defaultValue;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            JsonElement v;
            return Values.TryGetValue(key, out v) && v.ValueKind == JsonValueKind.String ? v.GetString() : defaultValue;
        }

        /// <summary>
        /// Each set and delete writes the whole file at once in this stub, while Unity keeps
        /// changes in memory until Save or the app quits.
        /// </summary>
        public static void SetInt(string key, int value) { Set(key, value); }
        public static void SetString(string key, string value) { Set(key, value); }
        public static void DeleteKey(string key) { Values.Remove(key); Save(); }
        public static void DeleteAll() { Values.Clear(); Save(); }

        static void Set(string key, object value)
        {
            Values[key] = JsonSerializer.SerializeToElement(value);
            Save();
        }

        public static void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(FilePath)));
            File.WriteAllText(FilePath, JsonSerializer.Serialize(Values));
        }
    }

    public static class JsonUtility
    {
        static readonly JsonSerializerOptions s_Options = new JsonSerializerOptions { IncludeFields = true };

        public static T FromJson<T>(string json) { return JsonSerializer.Deserialize<T>(json, s_Options); }
    }

    public class AndroidJavaObject : IDisposable
    {
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        delegate void SendMessageFunction([MarshalAs(UnmanagedType.LPUTF8Str)] string gameObject,
            [MarshalAs(UnmanagedType.LPUTF8Str)] string method, [MarshalAs(UnmanagedType.LPUTF8Str)] string message);

        static readonly SendMessageFunction s_SendMessage = UnitySendMessage;
        static IntPtr s_Activity;

        readonly IntPtr m_Raw;

        internal AndroidJavaObject(IntPtr raw) { m_Raw = raw; }

        public IntPtr GetRawObject() { return m_Raw; }

        /// <summary>
        /// Only currentActivity is answered in this stub, with an ArgumentException for any other
        /// name, where Unity reads the named static Java field.
        /// </summary>
        public T GetStatic<T>(string fieldName)
        {
            if (fieldName != "currentActivity") throw new ArgumentException("no static field " + fieldName);
            if (s_Activity == IntPtr.Zero)
            {
                s_Activity = Marshal.AllocHGlobal(IntPtr.Size);
                Marshal.WriteIntPtr(s_Activity, Marshal.GetFunctionPointerForDelegate(s_SendMessage));
            }
            return (T)(object)new AndroidJavaObject(s_Activity);
        }

        static void UnitySendMessage(string gameObject, string method, string message)
        {
            PlayerLoop.Post(() =>
            {
                GameObject target = GameObject.Find(gameObject);
                if (target == null) Debug.LogError("UnitySendMessage: no GameObject " + gameObject);
                else target.SendMessage(method, message);
            });
        }

        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        /// <summary>
        /// The class name is ignored in this stub, which loads no Java class, while Unity's
        /// constructor finds the named Java class.
        /// </summary>
        public AndroidJavaClass(string className) : base(IntPtr.Zero) { }
    }
}
