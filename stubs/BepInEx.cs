// Stand-in for the BepInEx IL2CPP loader, which does not run here: the plug-in attribute and base class,
// a config file reader and a console log source. The host creates the plug-in and calls its Load.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using BepInEx.Configuration;

namespace BepInEx
{
    [AttributeUsage(AttributeTargets.Class)]
    public class BepInPlugin : Attribute
    {
        public string GUID { get; }

        /// <summary>
        /// This stub drops Name and Version, whereas BepInEx keeps them as properties of the
        /// attribute.
        /// </summary>
        public BepInPlugin(string GUID, string Name, string Version)
        {
            this.GUID = GUID;
        }
    }
}

namespace BepInEx.IL2CPP
{
    public abstract class BasePlugin
    {
        // As BepInEx does: BepInEx/config/<GUID>.cfg under the game's folder (here the program's).
        public ConfigFile Config { get; }

        protected BasePlugin()
        {
            string guid = GetType().GetCustomAttribute<BepInPlugin>().GUID;
            Config = new ConfigFile(Path.Combine(AppContext.BaseDirectory, "BepInEx", "config", guid + ".cfg"));
        }

        public abstract void Load();

        public T AddComponent<T>() where T : UnityEngine.MonoBehaviour, new()
        {
            return new UnityEngine.GameObject(typeof(T).FullName).AddComponent<T>();
        }
    }
}

namespace BepInEx.Configuration
{
    public class ConfigFile
    {
        private readonly Dictionary<string, string> m_values = new Dictionary<string, string>();

        public ConfigFile(string path)
        {
            if (!File.Exists(path)) return;

            string section = "";
            foreach (string rawLine in File.ReadAllLines(path))
            {
                string line = rawLine.Trim();
                if (line.StartsWith('[') && line.EndsWith(']'))
                {
                    section = line[1..^1].Trim();
                }
                else if (!line.StartsWith('#') && line.Contains('='))
                {
                    string[] pair = line.Split('=', 2);
                    m_values[section + "." + pair[0].Trim()] = pair[1].Trim();
                }
            }
        }

        /// <summary>
        /// Unlike BepInEx, Bind here ignores the description and never writes the file, so a
        /// missing config file is not created with its defaults.
        /// </summary>
        public ConfigEntry<T> Bind<T>(string section, string key, T defaultValue, string description)
        {
            var entry = new ConfigEntry<T> { Value = defaultValue };
            if (m_values.TryGetValue(section + "." + key, out string text))
            {
                entry.Value = typeof(T).IsEnum ? (T)Enum.Parse(typeof(T), text, true) : (T)Convert.ChangeType(text, typeof(T));
            }
            return entry;
        }
    }

    public class ConfigEntry<T>
    {
        public T Value { get; set; }
    }
}

namespace BepInEx.Logging
{
    public class ManualLogSource
    {
        public string SourceName { get; }

        public ManualLogSource(string sourceName)
        {
            SourceName = sourceName;
        }

        public void LogDebug(object data) => Log("Debug", data);

        public void LogMessage(object data) => Log("Message", data);

        public void LogWarning(object data) => Log("Warning", data);

        public void LogError(object data) => Log("Error", data);

        private void Log(string level, object data)
        {
            Console.WriteLine($"[{level}:{SourceName}] {data}");
        }
    }

    public static class Logger
    {
        public static readonly List<ManualLogSource> Sources = new List<ManualLogSource>();
    }
}
