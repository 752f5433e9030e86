/*
 * View model for a login dialog. Setting a non-empty user name loads any stored encrypted password
 * for it, decrypts it with Windows DPAPI under the current user's scope, and fills in Password.
 * SavePassword runs the reverse path, encrypting Password and storing it under UserName, but only
 * when PWDSave is set.
 */
using System;
using Aml.Editor.ViewModels.CAEXEditors;
using Aml.Editor.Util;
using System.Text;
using System.Security.Cryptography;

namespace Aml.Editor.ViewModels.Dialogs
{
    public class LoginBoxViewModel : DialogViewModel
    {
        public LoginBoxViewModel()
        {
			base.HasCloseButton = true;
		}

		// Data entropy to increase the complexity of the encrypted binary.
		private static readonly byte[] s_additionalEntropy = { 0, 0, 0, 0, 0 };

		private string _password;

		public string UserName
		{
			get
			{
				return _userName;
			}
			set
			{
				// The stored-credential lookup runs only when Set returns true and the new name is
				// non-empty.
				if (Set(ref _userName, value) && !String.IsNullOrEmpty(value))
				{
					byte[] encryptedPassword;
					if (!AMLUtils.GetCredentials(UserName, out encryptedPassword))
						return;

					var decrypted = Unprotect(encryptedPassword);
					// If decryption fails, Password keeps whatever value it already had.
					if (decrypted != null)
						Password = Encoding.UTF8.GetString(decrypted);
				}
			}
		}

		public string Password
		{
			get
			{
				return _password;
			}
			set
			{
				Set(ref _password, value);
			}
		}

		private bool _pwdSave;
		public bool PWDSave
		{
			get
			{
				return _pwdSave;
			}
			set
			{
				Set(ref _pwdSave, value);
			}
		}

		private string _userName;
		
		internal void SavePassword()
		{
			// Without the user's opt-in, nothing is written.
			if (!PWDSave)
				return;

			var byteData = Encoding.UTF8.GetBytes(_password);
			var encrypted = Protect(byteData);
			AMLUtils.SaveCredentials(UserName, encrypted);
		}

		public static byte[] Protect(byte[] data)
		{
			try
			{
				// Encrypt the data using DataProtectionScope.CurrentUser. The result can be decrypted
				//  only by the same current user.
				return ProtectedData.Protect(data, s_additionalEntropy, DataProtectionScope.CurrentUser);
			}
			catch (CryptographicException e)
			{
				Console.WriteLine("Data was not encrypted. An error occurred.");
				Console.WriteLine(e.ToString());
				// Returns null instead of throwing, so callers must check for null.
				return null;
			}
		}

		public static byte[] Unprotect(byte[] data)
		{
			try
			{
				//Decrypt the data using DataProtectionScope.CurrentUser.
				return ProtectedData.Unprotect(data, s_additionalEntropy, DataProtectionScope.CurrentUser);
			}
			catch (CryptographicException e)
			{
				Console.WriteLine("Data was not decrypted. An error occurred.");
				Console.WriteLine(e.ToString());
				// UserName's setter reads null as "no usable password".
				return null;
			}
		}
	}
}
