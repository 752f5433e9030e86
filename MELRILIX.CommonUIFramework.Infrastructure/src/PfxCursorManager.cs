using System;
using System.Windows.Input;

namespace MELRILIX.CommonUIFramework.Infrastructure.Library.PfxCursors
{
    /// <summary>Shows the wait cursor while it lives: <c>using (new PfxCursorManager()) { … }</c>.</summary>
    public sealed class PfxCursorManager : IDisposable
    {
        private readonly Cursor _previous;

        public PfxCursorManager()
        {
            _previous = Mouse.OverrideCursor;
            Mouse.OverrideCursor = Cursors.Wait;
        }

        public void Dispose()
        {
            Mouse.OverrideCursor = _previous;
        }
    }
}
