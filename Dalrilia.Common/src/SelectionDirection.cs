namespace Dalrilia.Common
{
    using System;
    using System.Collections.Generic;

    public enum SelectionDirection
    {
        SelectionDown,
        SelectionLeft,
        SelectionRight,
        SelectionUp,
        Vertical
    }
}
