using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using Infragistics.Windows.DockManager;

namespace Aml.Editor.Util
{
    /// <summary>
    /// The editor's folders, the window layout of its dock manager (default, saved, maximized
    /// pane) and the saved login credentials.
    /// </summary>
    internal static class AMLUtils
    {
        private static string _defaultLayout;
        private static string _normalLayout;

        /// <summary>
        /// The editor's folder in the user's local application data.
        /// </summary>
        internal static string AutomationMLEditorLocalApplicationFolder =>
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "AutomationML Editor");

        /// <summary>
        /// The folder of the user's licence files.
        /// </summary>
        internal static string UserLicenseFolder => Licensing.LicenseFolder;

        private static string CredentialsFolder => Path.Combine(AutomationMLEditorLocalApplicationFolder, "Credentials");

        /// <summary>
        /// The main window's dock manager; its layout at the start is the default layout.
        /// </summary>
        internal static XamDockManager DockManager
        {
            get => _dockManager;
            set
            {
                _dockManager = value;
                _defaultLayout = value?.SaveLayout();
            }
        }

        private static XamDockManager _dockManager;

        /// <summary>
        /// True while one pane is shown maximized.
        /// </summary>
        internal static bool WindowIsMaximized => _normalLayout != null;

        /// <summary>
        /// Shows only the focused pane; the other panes are hidden until the layout is restored.
        /// </summary>
        internal static void MaximizeCurrentFocusedView()
        {
            if (DockManager == null)
            {
                return;
            }

            var panes = DockManager.GetPanes(PaneNavigationOrder.VisibleOrder).ToList();
            var focused = panes.FirstOrDefault(p => p.IsKeyboardFocusWithin);
            if (focused == null)
            {
                return;
            }

            _normalLayout = DockManager.SaveLayout();
            foreach (var pane in panes.Where(p => p != focused))
            {
                pane.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Restores the layout from before the pane was maximized.
        /// </summary>
        internal static void RestoreNormalWindowLayout()
        {
            if (_normalLayout == null)
            {
                return;
            }

            DockManager?.LoadLayout(_normalLayout);
            _normalLayout = null;
        }

        /// <summary>
        /// Restores the layout the window had at the start.
        /// </summary>
        internal static void RestoreDefaultWindowLayout()
        {
            if (_defaultLayout != null)
            {
                DockManager?.LoadLayout(_defaultLayout);
            }

            _normalLayout = null;
        }

        /// <summary>
        /// Writes the current layout to the file.
        /// </summary>
        internal static void SaveCustomLayout(string fileName)
        {
            if (DockManager != null)
            {
                File.WriteAllText(fileName, DockManager.SaveLayout());
            }
        }

        /// <summary>
        /// Reads the protected password saved for the user; false when none is saved.
        /// </summary>
        internal static bool GetCredentials(string userName, out byte[] encryptedPassword)
        {
            var file = CredentialsFile(userName);
            encryptedPassword = File.Exists(file) ? File.ReadAllBytes(file) : null;
            return encryptedPassword != null;
        }

        /// <summary>
        /// Saves the protected password of the user.
        /// </summary>
        internal static void SaveCredentials(string userName, byte[] encryptedPassword)
        {
            Directory.CreateDirectory(CredentialsFolder);
            File.WriteAllBytes(CredentialsFile(userName), encryptedPassword);
        }

        private static string CredentialsFile(string userName) =>
            Path.Combine(CredentialsFolder, Uri.EscapeDataString(userName.ToLowerInvariant()));
    }
}
