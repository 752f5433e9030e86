/*
 * Lists an "All" entry followed by the forecast's bank accounts, preselects the first entry, and
 * on OK hands the selected item to the callback as a Node.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Dalrilia.Model;
using Dalrilia.DataAccessLayer;
using Dalrilia.Common;

namespace Dalrilia.ViewModel
{
	public class SelectBankAccountViewModel : SelectListViewModel
	{
		Action<Node> _okAction;

		public override string EnglishName
		{
			get { return "Select Bank Account"; }
		}
		protected override int InitialIndex
		{
			get { return 0; }
		}
		public override IEnumerable<object> Items
		{
			get
			{
				yield return "All";
				foreach (var bankAccount in Forecast.BankAccounts)
				{
					yield return bankAccount;
				}
			}
		}

		public SelectBankAccountViewModel(Action<Node> okAction)
			: base(null)
		{
			_okAction = okAction;
		}

		protected override void OnClosingOk()
		{
			// "All" is a string, not a Node, so choosing it passes null to the callback.
			_okAction(this.SelectedItem as Node);
		}

		protected override void OnClosingCancel()
		{
		}

		protected override void OnNext()
		{
		}
	}
}
