using System;
using System.Runtime.InteropServices;

namespace Melrilix.Pfx.OfficeAddin.Types
{
    /// <summary>
    /// A wrapper class for holding Office Com objects. This will ensure that the objects
    /// are correctly released when it's lifetime is over.
    /// </summary>
    /// <typeparam name="ComType">Type of the object to wrap.</typeparam>
    public sealed class ComItem<ComType> : IDisposable
    {
        /// <summary>
        /// Owns one reference to the COM object and releases it on Dispose.
        /// </summary>
        private ComType _comItem;

        /// <summary>
        /// Constructor to create a wrapper default to value provided.
        /// </summary>
        /// <param name="comItem"></param>
        public ComItem(ComType comItem)
        {  
            _comItem = comItem;
        }

        /// <summary>
        /// Value of the object being wrapped.
        /// </summary>
        public ComType Value 
        { 
            get
            {
                return _comItem;
            }
        }

        private bool _isDisposed;

        /// <summary>
        /// Releases the wrapped COM object once.
        /// </summary>
        public void Dispose()
        {
            // The flag makes Dispose safe to call twice, so the reference is never released more
            // than once.
            if (_isDisposed)
                return;

            if (_comItem != null)
            {
                // This lowers the runtime wrapper's reference count by one; Value must not be used
                // after Dispose.
                Marshal.ReleaseComObject(_comItem);
            }
            _isDisposed = true;
        }

    }
}
