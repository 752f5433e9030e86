// Stand-in for the Infragistics description layer (Infragistics.Controls.Description), which no served package
// provides. AnnotationLayerDescription: the base of the chart annotation-layer descriptions; it records which
// properties have been set (MarkDirty).
using System.Collections.Generic;

namespace Infragistics.Controls.Description
{
    public abstract class AnnotationLayerDescription
    {
        private readonly HashSet<string> _dirty = new HashSet<string>();

        public abstract string Type { get; }

        protected void MarkDirty(string propertyName)
        {
            _dirty.Add(propertyName);
        }

        public bool IsDirty(string propertyName)
        {
            return _dirty.Contains(propertyName);
        }
    }
}
