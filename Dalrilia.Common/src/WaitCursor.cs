namespace Dalrilia.Common
{
    using System;
    using System.Windows.Input;

    /// <summary>Shows the wait cursor until disposed, then restores the cursor it replaced.</summary>
    public class WaitCursor : IDisposable
    {
        private readonly Cursor previous;

        public WaitCursor()
        {
            previous = Mouse.OverrideCursor;
            Mouse.OverrideCursor = Cursors.Wait;
        }

        public void Dispose()
        {
            Mouse.OverrideCursor = previous;
        }
    }
}
