// Stand-in for the Aml.Engine library (not served): the change notification of CAEX elements.
using System;
using System.Xml.Linq;

namespace Aml.Engine.CAEX.Commands
{
    /// <summary>How a CAEX element changed.</summary>
    [Flags]
    public enum ChangeModes
    {
        None = 0,
        Appended = 1,
        Deleted = 2,
        VariableChange = 4,
        Overridden = 8
    }

    /// <summary>Tells of a changed CAEX element.</summary>
    public class CAEXElementChangeEventArgs : EventArgs
    {
        public CAEXElementChangeEventArgs(XElement element, ChangeModes changeMode)
        {
            CAEXElement = element;
            ChangeMode = changeMode;
        }

        /// <summary>The changed element.</summary>
        public XElement CAEXElement { get; }

        /// <summary>How it changed.</summary>
        public ChangeModes ChangeMode { get; }
    }
}
