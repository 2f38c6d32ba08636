// Stand-in for the game's plug-in loader LyokoPluginLoader.PluginLoader: loads the plug-in assemblies of a folder
// (types deriving LyokoAPI.Plugin.LyokoAPIPlugin), enables them; an absent or empty folder gives no plug-ins.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using LyokoAPI.Plugin;

namespace LyokoPluginLoader
{
    public class PluginLoader
    {
        readonly List<LyokoAPIPlugin> m_plugins = new List<LyokoAPIPlugin>();

        public string Directory { get; }
        public IReadOnlyList<LyokoAPIPlugin> Plugins => m_plugins;

        public PluginLoader(string directory)
        {
            Directory = directory;
        }

        /// <summary>Loads and enables every plug-in of the folder; returns how many are enabled.</summary>
        public int LoadPlugins()
        {
            if (string.IsNullOrEmpty(Directory) || !System.IO.Directory.Exists(Directory))
            {
                UnityEngine.Debug.Log("LyokoPluginLoader: no plug-in folder at " + Directory);
                return 0;
            }
            foreach (string file in System.IO.Directory.GetFiles(Directory, "*.dll"))
            {
                Type[] types;
                try
                {
                    types = Assembly.LoadFrom(file).GetTypes();
                }
                catch (Exception e)
                {
                    UnityEngine.Debug.LogWarning("LyokoPluginLoader: cannot load " + Path.GetFileName(file) + ": " + e.Message);
                    continue;
                }
                foreach (Type t in types)
                {
                    if (!t.IsAbstract && typeof(LyokoAPIPlugin).IsAssignableFrom(t) && t.GetConstructor(Type.EmptyTypes) != null)
                    {
                        var plugin = (LyokoAPIPlugin)Activator.CreateInstance(t);
                        if (plugin.Enable())
                        {
                            m_plugins.Add(plugin);
                            UnityEngine.Debug.Log("LyokoPluginLoader: enabled " + plugin.Name + " " + plugin.Version + " by " + plugin.Author);
                        }
                    }
                }
            }
            return m_plugins.Count;
        }

        public void DisablePlugins()
        {
            foreach (LyokoAPIPlugin plugin in m_plugins)
            {
                plugin.Disable();
            }
            m_plugins.Clear();
        }
    }
}
