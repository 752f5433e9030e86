using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using RallaVel;

namespace Common
{
    /// <summary>
    /// The File menu's list of recently opened files, newest first, kept in the program's
    /// registry key; choosing one raises MenuClick with its path.
    /// </summary>
    public class RecentFileList : MenuItem
    {
        const int MaxFiles = 10;
        const string RegistryValue = "RecentFiles";

        public class MenuClickEventArgs : EventArgs
        {
            public MenuClickEventArgs(string filepath) { Filepath = filepath; }
            public string Filepath { get; }
        }

        public event EventHandler<MenuClickEventArgs> MenuClick;

        public RecentFileList()
        {
            Header = "Recent Files";
            Loaded += (s, e) => Fill(Load());
        }

        static string[] Load()
        {
            using (var key = Utils.GetRegistryKey())
            {
                return ((key.GetValue(RegistryValue) as string) ?? string.Empty).Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
            }
        }

        /// <summary>Puts the file at the top of the list (once), keeping the newest ten.</summary>
        public void InsertFile(string filepath)
        {
            var files = new[] { filepath }.Concat(Load().Where(f => !string.Equals(f, filepath, StringComparison.OrdinalIgnoreCase))).Take(MaxFiles).ToArray();
            Utils.WriteRegistryValue(RegistryValue, string.Join("|", files));
            Fill(files);
        }

        void Fill(string[] files)
        {
            Items.Clear();
            for (int i = 0; i < files.Length; i++)
            {
                var path = files[i];
                var item = new MenuItem { Header = $"_{i + 1} {Path.GetFileName(path)}", ToolTip = path };
                item.Click += (s, e) => MenuClick?.Invoke(this, new MenuClickEventArgs(path));
                Items.Add(item);
            }
            IsEnabled = files.Length > 0;
        }
    }
}
