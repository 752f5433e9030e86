using Infragistics.Windows.DataPresenter;
using System;
using System.Windows.Input;
using Microsoft.Practices.Composite.Presentation.Events;

namespace RallaVel
{
	class XamDataGridResetLayout : XamDataGrid
	{
		public XamDataGridResetLayout()
		{
			// Every grid subscribes to one shared reset event; the delivery runs on the UI thread
			// with a weak reference, so a grid is not kept alive by the subscription.
			ResetLayoutGlobalEvent.Instance.Subscribe(
				s =>
				{
					try
					{
						ClearCustomizations
						(
							CustomizationType.FieldExtent
							| CustomizationType.FieldPosition
							| CustomizationType.GroupingAndSorting
							| CustomizationType.RecordFilters
							| CustomizationType.Summaries
						);
					}
					catch (Exception)
					{
						// nothing to do here, in the case where the user has closed the grid window and thus UI access is gone, the assertion is innocuous so suppress
					}
				}
				, ThreadOption.UIThread
				, false
				);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			// Only plain Ctrl+S is swallowed; Ctrl+Shift+S still reaches the grid.
			if (Keyboard.Modifiers == ModifierKeys.Control && e.Key == Key.S)
			{
				// these keys may trigger settings writes, which may cause assertions if the grid has been shut down, so ignore those events, and decide whether to allow the UI to close in a separate event elsewhere
				return;
			}
			base.OnKeyDown(e);
		}
	}
}
