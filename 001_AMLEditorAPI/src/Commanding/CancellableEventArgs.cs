/*
 * Base for event arguments that let handlers veto an action.
 */
using System;

namespace AML.Editor.API.Commanding
{
    public class CancellableEventArgs : EventArgs
    {
        public bool Cancel { get; set; }
    }
}
