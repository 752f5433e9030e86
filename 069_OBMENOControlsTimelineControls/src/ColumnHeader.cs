using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace OBMENO.Controls.TimelineControls
{
	/// <summary>
	/// Header of one table column in the HeaderPanel, or, with IsFieldChooser, the button that
	/// opens the field chooser. A click on a column header sorts by that column, and a second
	/// click reverses the order; a click on the field chooser opens or closes it.
	/// </summary>
	public class ColumnHeader : Control
	{
		public static readonly DependencyProperty ColumnProperty = DependencyProperty.Register("Column",
			typeof(DataColumn), typeof(ColumnHeader), new PropertyMetadata(null));
		public static readonly DependencyProperty IsFieldChooserProperty = DependencyProperty.Register("IsFieldChooser",
			typeof(bool), typeof(ColumnHeader), new PropertyMetadata(false));
		public static readonly DependencyProperty IsFieldChooserOpenProperty = DependencyProperty.Register("IsFieldChooserOpen",
			typeof(bool), typeof(ColumnHeader), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

		static ColumnHeader()
		{
			DefaultStyleKeyProperty.OverrideMetadata(typeof(ColumnHeader), new FrameworkPropertyMetadata(typeof(ColumnHeader)));
		}

		public DataColumn Column
		{
			get { return (DataColumn)GetValue(ColumnProperty); }
			set { SetValue(ColumnProperty, value); }
		}

		public bool IsFieldChooser
		{
			get { return (bool)GetValue(IsFieldChooserProperty); }
			set { SetValue(IsFieldChooserProperty, value); }
		}

		public bool IsFieldChooserOpen
		{
			get { return (bool)GetValue(IsFieldChooserOpenProperty); }
			set { SetValue(IsFieldChooserOpenProperty, value); }
		}

		protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
		{
			base.OnMouseLeftButtonUp(e);
			if (IsFieldChooser)
			{
				IsFieldChooserOpen = !IsFieldChooserOpen;
			}
			else if (Column != null && Column.CanSort)
			{
				if (Column.Sort)
					Column.SortDescending = !Column.SortDescending;
				else
					Column.Sort = true;
			}
			e.Handled = true;
		}
	}
}
