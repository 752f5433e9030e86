namespace Dalrilia.Common
{
    using System;
    using System.Collections.Generic;

    /// <summary>SelectionDirection values, as the Dalrilia client uses them.</summary>
    public enum SelectionDirection
    {
        SelectionDown,
        SelectionLeft,
        SelectionRight,
        SelectionUp,
        Vertical
    }
}
