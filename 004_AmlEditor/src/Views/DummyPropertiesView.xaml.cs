/*
 * Exposes a shared properties view created in the static constructor; each instance loads its XAML
 * and gets a header editor view model built with a null main view model.
 */
using System.Windows;
using Aml.Editor.ViewModels;

namespace Aml.Editor.Views;

public partial class DummyPropertiesView
{
    public static DummyPropertiesView Instance { get; }

    static DummyPropertiesView()
    {
        Instance = new DummyPropertiesView();
        Instance = new DummyPropertiesView();
    }

    public DummyPropertiesView() : base()
    {
        InitializeComponent();
        Init(new CAEXHeaderEditorViewModel((MainViewModel)null));
    }

}
