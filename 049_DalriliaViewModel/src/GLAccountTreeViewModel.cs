using Dalrilia.Common;
using System.Collections.ObjectModel;

namespace Dalrilia.ViewModel
{
    
    /// <summary>
    /// Class used to provide model for a GL account tree record. 
    /// </summary>
    public class GLAccountTreeViewModel : System.ComponentModel.INotifyPropertyChanged
    {
        #region Member
        private ObservableCollection<GLAccountTreeViewModel> _child;

        #endregion Member

        #region Properties
        /// <summary>
        /// Gets or sets GLAccountCode
        /// </summary>
        public string GLAccountCode
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets GLAccount name
        /// </summary>
        public string GLAccount
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets Postable
        /// </summary>
        public string Postable
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets Level
        /// </summary>
        public string Level
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets ParentCode
        /// </summary>
        public string ParentCode
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets ForecastSectionNodeType
        /// </summary>
        public NodeType ForecastSectionNodeType
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets IsEnabled
        /// </summary>
        public bool IsEnabled
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets GLAccountID
        /// </summary>
        public string GLAccountID
        {
            get;
            set;
        }

        /// <summary>
        /// Gets DisplayName
        /// </summary>
        public string DisplayName
        {
            get
            {
                // Example: code "4000" and account "Sales" give "4000 - Sales"; a null part
                // becomes an empty string.
                return this.GLAccountCode + " - " + this.GLAccount;
            }
        }

        /// <summary>
        /// Gets IsExpanded, always true
        /// </summary>
        public bool IsExpanded
        {
            get
            {
                return true;
            }
            set
            {
            }
        }

        /// <summary>
        /// Gets or sets ChildGLAccount
        /// </summary>
        public ObservableCollection<GLAccountTreeViewModel> ChildGLAccount
        {
            get
            {
                return this._child;
            }

            // Replacing the whole collection raises a notification; changes inside it are reported
            // by the collection itself.
            set
            {
                this._child = value;
                this.RaisePropertyChanged("ChildGLAccount");
            }
        }

        #endregion properties

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the GLAccountTreeViewModel class.
        /// </summary>
        public GLAccountTreeViewModel()
        {
        }
        #endregion Constructor

        #region PropertyChanged

        /// <summary>
        /// PropertyChanged event -- used by WPF to observe changes to Model objects
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises our PropertyChanged event.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        protected void RaisePropertyChanged(string propertyName)
        {
            // The handler is copied to a local first, so a subscriber removed on another thread
            // cannot leave a null between the check and the call.
            System.ComponentModel.PropertyChangedEventHandler handler = this.PropertyChanged;

            if (handler != null)
            {
                handler(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
    }
}
