namespace Aml.Editor.ViewModels.CAEXEditors
{
    /// <summary>
    /// A dialog of paste options; the paste asks for it only where it has options.
    /// </summary>
    public abstract class OptionsDialogViewModel : DialogViewModel
    {
        public abstract bool HasOptions { get; }
    }
}
