/*
 * Code-behind for a view with two XamDataTree controls. When each tree loads, its handler expands
 * the first two node levels, so those levels show without clicks.
 */
using System.Windows;
using System.Windows.Controls;

namespace Dalrilia.View
{
    /// <summary>
    /// Interaction logic for MappingGLAccountSectionsView.xaml
    /// </summary>
    public partial class MappingGLAccountSectionsView : UserControl
    {
        public MappingGLAccountSectionsView()
        {
            InitializeComponent();
        }

        private void DataTree1_Loaded(object sender, RoutedEventArgs e)
        {
            // Only top-level nodes and their direct children are opened. For root A, child B and
            // grandchild C, A and B expand so C shows, but C's own children stay collapsed.
            foreach (var item in DataTree1.Nodes)
            {
                item.IsExpanded = true;
                if (item.HasChildren)
                {
                    foreach (var subitem in item.Nodes)
                    {
                        subitem.IsExpanded = true;
                    }
                }
            }

        }
        private void DataTree2_Loaded(object sender, RoutedEventArgs e)
        {
            foreach (var item in DataTree2.Nodes)
            {
                item.IsExpanded = true;
                if (item.HasChildren)
                {
                    foreach (var subitem in item.Nodes)
                    {
                        subitem.IsExpanded = true;
                    }
                }
            }
        }
    }
}
