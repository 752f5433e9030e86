/*
 * Turns the inherited database forecast selection dialog into a delete dialog: its ordinary, admin
 * and support button groups are hidden, OK runs the inherited deletion, and cancel does nothing.
 */
using Microsoft.Win32;
using System.Windows;

using Dalrilia.Model;
using Dalrilia.DataAccessLayer;
using Dalrilia.Common;

namespace Dalrilia.ViewModel
{
	public class DeleteForecastViewModel : SelectDatabaseForecastViewModel
	{
		public override string EnglishName
		{
			get { return "Delete Forecast"; }
		}
		public override bool AreButtonsVisible
		{
			get { return false; }
		}
		public override bool AdminButtonsVisible
		{
			get { return false; }
		}
		public override bool SupportButtonsVisible
		{
			get { return false; }
		}

		protected override void OnClosingOk()
		{
			DeleteForecast();
		}

		protected override void OnClosingCancel()
		{
		}
	}
}
