using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Aml.Editor.Plugin.Contracts;
using Aml.Editor.ViewModels;
using Aml.Engine.CAEX;

namespace Aml.Editor.PluginManager
{
    /// <summary>
    /// The editor as its plug-ins see it: the open document, the plug-in folders and the loaded
    /// plug-ins, active in the main window or in floating windows.
    /// </summary>
    public class PluginHost
    {
        private readonly MainViewModel _editor;

        public PluginHost(MainViewModel editor)
        {
            _editor = editor;
        }

        public CAEXDocument CurrentCaexDocument => _editor.CAEXDocument;

        public PluginLoader PluginManager { get; } = new PluginLoader();

        /// <summary>The loaded plug-ins that are active.</summary>
        public IEnumerable<PluginInfo> ActivePlugins => PlugInManager.ViewModels.PluginManagerViewModel.Instance.Plugins.Where(p => p.Plugin.IsActive);

        /// <summary>The plug-ins shown in a window of their own.</summary>
        public List<IAMLEditorPlugin> FloatingWindowPlugins { get; } = new List<IAMLEditorPlugin>();

        /// <summary>
        /// Loads the plug-ins of the plug-in folders and connects their events to the editor.
        /// </summary>
        public void LoadPlugins(Action<IAMLEditorPlugin> connect)
        {
            foreach (var plugin in PluginManager.Load())
            {
                PlugInManager.ViewModels.PluginManagerViewModel.Instance.Plugins.Add(new PluginInfo(plugin));
                connect(plugin);
            }
        }
    }

    /// <summary>
    /// Finds the plug-ins: the public classes implementing IAMLEditorPlugin in the assemblies of
    /// the plug-in folders.
    /// </summary>
    public class PluginLoader
    {
        /// <summary>The plug-in folders: the one for all users, then the user's own.</summary>
        public List<string> PluginPaths { get; } = new List<string>
        {
            Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PlugIns"),
            Path.Combine(Util.AMLUtils.AutomationMLEditorLocalApplicationFolder, "PlugIns"),
        };

        internal IEnumerable<IAMLEditorPlugin> Load()
        {
            foreach (var file in PluginPaths.Where(Directory.Exists).SelectMany(p => Directory.GetFiles(p, "*.dll")))
            {
                Type[] types;
                try
                {
                    types = Assembly.LoadFrom(file).GetExportedTypes();
                }
                catch (Exception ex) when (ex is BadImageFormatException || ex is FileLoadException || ex is ReflectionTypeLoadException)
                {
                    continue;
                }

                foreach (var type in types.Where(t => typeof(IAMLEditorPlugin).IsAssignableFrom(t) && !t.IsAbstract && t.GetConstructor(Type.EmptyTypes) != null))
                {
                    yield return (IAMLEditorPlugin)Activator.CreateInstance(type);
                }
            }
        }
    }

    /// <summary>A loaded plug-in.</summary>
    public class PluginInfo
    {
        public PluginInfo(IAMLEditorPlugin plugin)
        {
            Plugin = plugin;
        }

        public IAMLEditorPlugin Plugin { get; }

        public object Instance => Plugin;

        /// <summary>An active plug-in takes every CAEX document.</summary>
        public bool InputTypeMatches(CAEXDocument document) => document != null && Plugin.IsActive;
    }
}

namespace Aml.Editor.PlugInManager.ViewModels
{
    using System.Collections.ObjectModel;
    using Aml.Editor.PluginManager;

    /// <summary>The list of loaded plug-ins.</summary>
    public class PluginManagerViewModel
    {
        public static PluginManagerViewModel Instance { get; } = new PluginManagerViewModel();

        public ObservableCollection<PluginInfo> Plugins { get; } = new ObservableCollection<PluginInfo>();
    }
}
