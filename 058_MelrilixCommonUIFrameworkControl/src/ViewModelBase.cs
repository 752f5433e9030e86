/*
 * Base for view models: it raises PropertyChanged after checking, in debug builds, that the name
 * matches a real property, and Dispose drops all PropertyChanged subscribers.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;

namespace Melrilix.CommonUIFramework.Controls.Interface
{
    /// <summary>
    /// ViewModelBase.
    /// </summary>
    public abstract class ViewModelBase : INotifyPropertyChanged, IDisposable
    {
        /// <summary>
        /// PropertyChanged event.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// OnPropertyChanged method
        /// </summary>
        /// <param name="propertyName">propertyName.</param>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Debug.Assert is compiled only into DEBUG builds, so a misspelled name fails visibly
            // during development but passes unchecked in release builds.
            this.VerifyPropertyName(propertyName);

            // Copying the delegate first means a handler removed between the null check and the
            // call cannot cause a NullReferenceException.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                PropertyChangedEventArgs e = new PropertyChangedEventArgs(propertyName);
                handler(this, e);
            }
        }

        /// <summary>
        /// VerifyPropertyName.
        /// </summary>
        public void VerifyPropertyName(string propertyName)
        {
            Debug.Assert(TypeDescriptor.GetProperties(this)[propertyName] != null, "Invalid property name: " + propertyName);
        }

        /// <summary>
        /// Dispose
        /// </summary>
        public virtual void Dispose(bool disposing)
        {
            PropertyChanged = null;
        }

        /// <summary>
        /// Dispose
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
        }
    }
}
