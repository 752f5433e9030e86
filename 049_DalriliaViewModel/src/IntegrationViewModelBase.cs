using System;
using System.ComponentModel;
using System.Diagnostics;

namespace Dalrilia.ViewModel
{
    /// <summary>
    /// Base class for all ViewModel classes displayed by TreeViewItems.  
    /// This acts as an adapter between a raw data object and a TreeViewItem.
    /// This is a partial replica of ViewModelBase but does not inherit from it because of its additional properties
    /// Do not modify this class without adding changes to the original ViewModelBase class.
    /// </summary>
    public abstract class IntegrationViewModelBase : INotifyPropertyChanged, IDisposable
    {
        #region IntegrationViewModelBase interface
        //show multiple horizontal and vertical scroll bar
        public virtual bool IsBaseVerticalScrollBarVisible { get { return true; } }
        public virtual bool IsBaseHorizontalScrollBarVisible { get { return true; } }


        /// <summary>
        /// Indicates whether the user can resize the contents
        /// </summary>
        public virtual bool IsResizable { get { return true; } }

        /// <summary>
        /// Refreshes the viewmodel
        /// </summary>
        public abstract void Refresh();
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        protected IntegrationViewModelBase()
        {
        }
        #endregion

        #region Name
        /// <summary>
        /// Returns the name of the ViewModel
        /// </summary>
        /// <returns>Name</returns>
        public virtual string Name { get; set; }
        #endregion // Name

        #region Debugging Aides

        /// <summary>
        /// Warns the developer if this object does not have a public property with 
        /// the specified name. This method does not exist in a Release build.
        /// </summary>
        [Conditional("DEBUG")]
        [DebuggerStepThrough]
        public void VerifyPropertyName(string propertyName)
        {
            // Verify that the property name matches a real, 
            // public, instance property on this object.
            if (TypeDescriptor.GetProperties(this)[propertyName] == null)
            {
                string msg = "Invalid property name: " + propertyName;

                // When it is false, an invalid name is ignored rather than reported.
                if (this.ThrowOnInvalidPropertyName)
                    throw new Exception(msg);
            }
        }

        /// <summary>
        /// Returns whether an exception is thrown, or if a Debug.Fail() is used
        /// when an invalid property name is passed to the VerifyPropertyName method.
        /// The default value is false, but subclasses used by unit tests might 
        /// override this property's getter to return true.
        /// </summary>
        protected virtual bool ThrowOnInvalidPropertyName { get; private set; }

        #endregion // Debugging Aides

        #region INotifyPropertyChanged Members

        /// <summary>
        /// Raised when a property on this object has a new value.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises this object's PropertyChanged event.
        /// </summary>
        /// <param name="propertyName">The property that has a new value.</param>
        internal virtual void OnPropertyChanged(string propertyName)
        {
            // Checked only in DEBUG builds, because VerifyPropertyName is conditional.
            this.VerifyPropertyName(propertyName);

            // The handler is copied to a local first so a subscriber removed on another thread
            // cannot leave a null delegate between the check and the call.
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
            {
                var e = new PropertyChangedEventArgs(propertyName);
                handler(this, e);
            }
        }
        #endregion // INotifyPropertyChanged Members

        #region IDisposable Members

        /// <summary>
        /// Resources cleanup
        /// </summary>
        public void Dispose()
        {
            // Dispose has no finalizer and no guard, so OnDispose runs each time Dispose is
            // called.
            this.OnDispose();
        }

        /// <summary>
        /// Child classes can override this method to perform clean-up logic, such as removing event handlers.
        /// </summary>
        protected virtual void OnDispose()
        {
        }

        #endregion // IDisposable Members
    }
}
