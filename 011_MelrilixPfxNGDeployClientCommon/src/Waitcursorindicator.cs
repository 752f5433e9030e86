using System;
using System.Windows;
using System.Windows.Input;

namespace Melrilix.Pfx.NGDeploy.Client.Common
{
    /// <summary>
    /// Indicates to user that some window is busy processing so that request cannot be handled at this moment. 
    /// User must wait.
    /// </summary>
    public class WaitCursorIndicator : IDisposable
    {
        readonly FrameworkElement Owner;
        readonly Cursor Previous;

        public WaitCursorIndicator(FrameworkElement owner)
        {
            Owner = owner;
            // A null owner makes the object do nothing, both here and in Dispose.
            if (owner == null)
                return;
            // The previous cursor is kept so that nested indicators restore in reverse order when
            // disposed in reverse.
            Previous = owner.Cursor;
            owner.Cursor = Cursors.Wait;
        }

        void IDisposable.Dispose()
        {
            if (Owner == null)
                return;
            Owner.Cursor = Previous;
        }
    }
}
