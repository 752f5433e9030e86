using Aml.Editor.MVVMBase;

namespace Aml.Editor.ViewModels
{
    /// <summary>
    /// Represents an AML Document.
    /// </summary>
    public class AMLDocumentViewModel : ViewModelBase
    {
        #region Fields

        /// <summary>
        /// Backing field for IsExternal; Set raises the change notification.
        /// </summary>
        private bool _isExternal;
        #endregion Fields

        #region Properties

        /// <summary>
        /// Checks if the AML file is an external one or located in the current directory. External files may not change since they belong to other AML documents.
        /// </summary>
        public bool IsExternal
        {
            get => _isExternal;
            set => Set(ref _isExternal, value);
        }
        #endregion Properties
    }
}
