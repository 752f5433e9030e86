// Stand-in for the editor's plug-in contract assembly (Aml.Editor.Plugin.Contracts, not served): the
// interfaces that plug-ins implement and the editor calls, with the members the editor's code uses.
// Plug-ins themselves are loaded by the editor from its plug-in folders; none is here.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Media.Imaging;
using Aml.Engine.CAEX;

namespace Aml.Editor.Plugin.Contracts
{
    /// <summary>The themes the editor can apply.</summary>
    public enum ApplicationTheme
    {
        Default,
        IG,
        Metro,
        MetroDark,
        Office_2010BLUE,
        Office_2013,
        Royal,
        RoyalDark
    }

    /// <summary>Raised when a plug-in lies outside the plug-in folder for all users.</summary>
    public delegate void PluginWarningEventHandler(object sender, IAMLEditorPlugin plugin, string path);

    /// <summary>Raised when a plug-in made a CAEX object that the editor should select.</summary>
    public delegate void SelectGeneratedCAEXObjectEventHandler(object sender, IAMLEditorPlugin plugin, CAEXBasicObject caex);

    /// <summary>A plug-in of the editor.</summary>
    public interface IAMLEditorPlugin : INotifyPropertyChanged
    {
        string DisplayName { get; }
        bool IsActive { get; }
        void ClearPluginWarning();
        event PluginWarningEventHandler PluginWarningRaised;
        event SelectGeneratedCAEXObjectEventHandler SelectGeneratedCAEXObject;
    }

    /// <summary>A plug-in with a view that the editor places in a pane.</summary>
    public interface IAMLEditorView : IAMLEditorPlugin
    {
        BitmapImage PaneImage { get; }
    }

    /// <summary>A plug-in view with its own pane image.</summary>
    public interface IAMLPluginView : IAMLEditorView
    {
        new BitmapImage PaneImage { get; }
    }

    /// <summary>A plug-in that asks to be told when a document is loaded.</summary>
    public interface INotifyAMLDocumentLoad
    {
        event EventHandler<INotifyAMLDocumentLoad> AMLDocumentLoad;
    }

    /// <summary>A plug-in that wants the basic objects of the listed reference base classes.</summary>
    public interface INotifyAMLBasicObjectLoad
    {
        IList<string> ElementRefBaseClassPathList { get; }
        event EventHandler<INotifyAMLBasicObjectLoad> AMLBasicObjectLoad;
    }

    /// <summary>A plug-in that follows the editor's theme.</summary>
    public interface ISupportsThemes
    {
        void OnThemeChanged(ApplicationTheme theme);
    }
}
