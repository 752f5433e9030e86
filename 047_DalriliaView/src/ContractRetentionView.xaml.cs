/*
 * Code-behind that only builds the control from its XAML and has no handlers.
 */
using System.Windows;
using System.Windows.Controls;

namespace Dalrilia.View
{
	public partial class ContractRetentionView : UserControl
	{
		public ContractRetentionView()
		{
			this.InitializeComponent();
		}
	}
}
