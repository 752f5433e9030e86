// Stand-in for the Infragistics description layer (Infragistics.Controls.Description), which no served package
// provides. AnnotationLayerDescriptionMetadata: the property-name to type-name entries of the base
// AnnotationLayerDescription, which the derived layers' metadata starts from.
using System.Collections.Generic;

namespace Infragistics.Controls.Description
{
    public class AnnotationLayerDescriptionMetadata
    {
        public static void FillMetadata(Dictionary<string, string> metadata)
        {
            metadata["Type"] = "String";
        }
    }
}
