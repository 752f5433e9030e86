// Stand-in for the Windows API Code Pack's shell dialogs (not served): the common open dialog
// hands on to WPF's OpenFileDialog, and as a folder picker to WinForms' FolderBrowserDialog.
// Custom controls added to the dialog are kept but not shown; they keep the values they were given.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Interop;
using Microsoft.WindowsAPICodePack.Dialogs.Controls;
using Microsoft.WindowsAPICodePack.Shell;

namespace Microsoft.WindowsAPICodePack.Dialogs
{
    public enum CommonFileDialogResult
    {
        None,
        Ok,
        Cancel
    }

    public class CommonFileDialogFilter
    {
        public CommonFileDialogFilter(string displayName, string extensionList)
        {
            DisplayName = displayName;
            Extensions = extensionList;
        }

        public string DisplayName { get; }

        public string Extensions { get; }

        /// <summary>
        /// Ignored in this stub: the filter string passed to OpenFileDialog is only the display
        /// name, while the Code Pack adds the extensions to it when this is true.
        /// </summary>
        public bool ShowExtensions { get; set; } = true;
    }

    public class CommonOpenFileDialog : IDisposable
    {
        private List<string> _fileNames = new List<string>();

        public bool IsFolderPicker { get; set; }

        public string InitialDirectory { get; set; }

        /// <summary>
        /// Ignored in this stub; the Code Pack uses it to keep the last folder apart for each
        /// identifier.
        /// </summary>
        public Guid CookieIdentifier { get; set; }

        public string Title { get; set; }

        public bool Multiselect { get; set; }

        public bool EnsureFileExists { get; set; }

        public Collection<CommonFileDialogFilter> Filters { get; } = new Collection<CommonFileDialogFilter>();

        public Collection<CommonFileDialogControl> Controls { get; } = new Collection<CommonFileDialogControl>();

        public IEnumerable<string> FileNames => _fileNames;

        /// <summary>
        /// Null when nothing has been chosen, where the Code Pack throws InvalidOperationException.
        /// </summary>
        public string FileName => _fileNames.FirstOrDefault();

        /// <summary>The chosen file or folder.</summary>
        public ShellObject FileAsShellObject => FileName == null ? null : ShellObject.FromParsingName(FileName);

        public CommonFileDialogResult ShowDialog(Window owner)
        {
            if (IsFolderPicker)
            {
                using (var dialog = new System.Windows.Forms.FolderBrowserDialog { SelectedPath = InitialDirectory ?? string.Empty, Description = Title ?? string.Empty })
                {
                    var handle = owner == null ? null : new Win32Window(new WindowInteropHelper(owner).Handle);
                    if (dialog.ShowDialog(handle) != System.Windows.Forms.DialogResult.OK)
                        return CommonFileDialogResult.Cancel;
                    _fileNames = new List<string> { dialog.SelectedPath };
                    return CommonFileDialogResult.Ok;
                }
            }
            var open = new Microsoft.Win32.OpenFileDialog
            {
                InitialDirectory = InitialDirectory ?? string.Empty,
                Title = Title ?? string.Empty,
                Multiselect = Multiselect,
                CheckFileExists = EnsureFileExists,
                Filter = string.Join("|", Filters.Select(f => f.DisplayName + "|" + f.Extensions))
            };
            if (open.ShowDialog(owner) != true)
                return CommonFileDialogResult.Cancel;
            _fileNames = open.FileNames.ToList();
            return CommonFileDialogResult.Ok;
        }

        /// <summary>
        /// Releases nothing, unlike the Code Pack, which releases its native dialog here.
        /// </summary>
        public void Dispose()
        {
        }

        private sealed class Win32Window : System.Windows.Forms.IWin32Window
        {
            public Win32Window(IntPtr handle) { Handle = handle; }

            public IntPtr Handle { get; }
        }
    }
}

namespace Microsoft.WindowsAPICodePack.Dialogs.Controls
{
    public abstract class CommonFileDialogControl
    {
        protected CommonFileDialogControl(string text)
        {
            Text = text;
        }

        public string Text { get; set; }
    }

    public class CommonFileDialogGroupBox : CommonFileDialogControl
    {
        public CommonFileDialogGroupBox(string text) : base(text)
        {
        }

        public Collection<CommonFileDialogControl> Items { get; } = new Collection<CommonFileDialogControl>();
    }

    public class CommonFileDialogRadioButtonListItem
    {
        public CommonFileDialogRadioButtonListItem(string text)
        {
            Text = text;
        }

        public string Text { get; set; }
    }

    public class CommonFileDialogRadioButtonList : CommonFileDialogControl
    {
        public CommonFileDialogRadioButtonList(string name) : base(name)
        {
        }

        public Collection<CommonFileDialogRadioButtonListItem> Items { get; } = new Collection<CommonFileDialogRadioButtonListItem>();

        public int SelectedIndex { get; set; }
    }
}

namespace Microsoft.WindowsAPICodePack.Shell
{
    /// <summary>A file-system item named by its path.</summary>
    public class ShellObject : IDisposable
    {
        private ShellObject(string parsingName)
        {
            ParsingName = parsingName;
        }

        public string ParsingName { get; }

        public static ShellObject FromParsingName(string parsingName) => new ShellObject(parsingName);

        public void Dispose()
        {
        }
    }
}
