/*
 * Declares a SurfaceViewer subclass that uses its own default style and looks up the AmlTree part
 * once its template is applied.
 */
using Infragistics.Controls;
using System.Windows;

namespace Aml.Editor.CustomControls
{
    public class AMLTreeViewSurface : SurfaceViewer
    {
        static AMLTreeViewSurface()
        {
            // Without this override the control would keep the base SurfaceViewer style instead of
            // one keyed to this type.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(AMLTreeViewSurface), new FrameworkPropertyMetadata(typeof(AMLTreeViewSurface)));
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            GetTemplateChild("AmlTree");
        }
    }
}
