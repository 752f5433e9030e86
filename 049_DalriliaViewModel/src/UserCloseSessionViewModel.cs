/*
 * Dialog that closes a user's session with the entered credentials, and OK and Cancel are always
 * enabled.
 */
using System;

using Dalrilia.Model;
using Dalrilia.DataAccessLayer;
using Dalrilia.Common;

namespace Dalrilia.ViewModel
{
	public class UserCloseSessionViewModel : UserLoginDialogViewModel
	{
		public override bool CanOk
		{
			get { return true; }
		}
		public override bool CanCancel
		{
			get { return true; }
		}

		public override string EnglishName
		{
			get
			{
				return "Close User Session";
			}
		}

		protected override void OnClosingOk()
		{
			try
			{
				UserMaintenance.UserCloseSession(this.UserName, this.UserPassword);
			}
			catch (InvalidUsernameOrPasswordException e)
			{
				DialogFactory.ShowMessageBoxOk(e.Message);
				// After bad credentials the message is shown and a new dialog opens so the user
				// can retry; other invalid-operation failures only show the message.
				DialogFactory.ShowDialog(new UserCloseSessionViewModel());
			}
			catch (InvalidOperationException e)
			{
				DialogFactory.ShowMessageBoxOk(e.Message);
			}
		}
	}
}
