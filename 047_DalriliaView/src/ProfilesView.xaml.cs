using System.Windows;
using System.Windows.Controls;

namespace Dalrilia.View
{
    /// <summary>
    /// Interaction logic for ProfilesView.xaml
    /// </summary>
    public partial class ProfilesView : UserControl
    {
        /// <summary>
        /// Builds the controls declared in the XAML; this view adds no code-behind behaviour.
        /// </summary>
        public ProfilesView()
        {
            this.InitializeComponent();
        }
    }
}
