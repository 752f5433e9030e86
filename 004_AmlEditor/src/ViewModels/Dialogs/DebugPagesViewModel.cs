using Aml.Editor.ViewModels.CAEXEditors;

namespace Aml.Editor.ViewModels.Dialogs
{
    /// <summary>
    /// The view model of the debug pages dialog, which only confirms or cancels.
    /// </summary>
    public class DebugPagesViewModel : DialogViewModel
    {
    }

    /// <summary>
    /// The view model of the library exchange dialog; the dialog closes when Result changes.
    /// </summary>
    public class LibraryExchangeViewModel : DialogViewModel
    {
    }
}
