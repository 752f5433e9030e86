/*
 * WPF dialog that collects a Windows user name, password and domain, checks them and stores them
 * as preferences. The constructor localizes the labels. When the IUInsatllType app setting is
 * "OpServer" it prefills the fields from server preferences; otherwise it reads the client
 * preferences. Apply runs in order: mandatory-field check, domain validation plus a LogonUser
 * attempt through ManagedWrapper, an Administrators role check, then a server or client save that
 * closes the window. Static members (_isCancelClicked, changedUserName, changeUserNameEvent) let
 * other code learn the outcome after the window closes.
 */
using MELRILIX.CommonUIFramework.Controls;
using Melrilix.Pfx.NGDeploy.Client.Common;
using Melrilix.Pfx.NGDeploy.Shared.Helper;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Windows;
using System.Windows.Documents;


namespace Melrilix.Pfx.NgDeploy.Client.CommonServices.RunAs
{
  /// <summary>
  /// Interaction logic for UserCredential.xaml
  /// </summary>
  public partial class UserCredential : Window
  {
    /// <summary>
    /// One instance per window, used for the labels and every message box text.
    /// </summary>
    IULocalizationService localizationService = new IULocalizationService();
    #region Enums & Delegate
    public enum SECURITY_IMPERSONATION_LEVEL
    {
      SecurityAnonymous,
      SecurityIdentification,
      SecurityImpersonation,
      SecurityDelegation
    }

    /// <summary>
    /// Carries no arguments; subscribers read the new name from changedUserName.
    /// </summary>
    public delegate void ChangeUserName();
    #endregion Enums & Delegate

    #region Fields
    /// <summary>
    /// Static, so it is shared by all instances and keeps its last value after the window closes:
    /// Apply sets it false and Cancel sets it true.
    /// </summary>
    public static bool _isCancelClicked = false;
    public static event ChangeUserName changeUserNameEvent;
    public static string changedUserName = string.Empty;
    /// <summary>
    /// Read once, when the type is first used; if the key is missing, ToString on null makes the
    /// type initializer throw, so no UserCredential can be created.
    /// </summary>
    private static string _IUClientType = ConfigurationManager.AppSettings["IUInsatllType"].ToString();
    #endregion Fields

    #region ctor
    public UserCredential()
    {
      InitializeComponent();

      LocalizeControls();
      this.Title = IUManagerFields.IUM_ApplicationTitle; 
      // Only the exact, case-sensitive string "OpServer" selects server mode; any other value
      // takes the client path.
      if (_IUClientType == "OpServer")
      {
          OPPreferencesData optData = OPServerPreferenceManger.GetPreferencesData();
          // When there are no server preferences the text boxes stay empty.
          if (optData != null)
          {
             txtUserName.Text = optData.UserName;
             txtPassword.Password = optData.Password;
             txtDomainName.Text = optData.Domain;
          }            
      }
      else
      {
          PreferenceManager.ReadPreferences();
      }
    }
    #endregion ctor

    #region Events
    private void btnApply_Click(object sender, RoutedEventArgs e)
    {
      // Reset on every Apply, so a window that was cancelled earlier doesn't go on reporting a
      // cancel.
      _isCancelClicked = false;

      if (CheckMandatoryValue())
      {
        bool isValidUser = CheckCredential(txtUserName.Text, txtPassword.Password, txtDomainName.Text, this);
        if (isValidUser)
        {
          // Runs only after the logon succeeded; on failure the window stays open with focus on
          // the user name.
          if (!this.IsUserAdministrator(txtUserName.Text, txtDomainName.Text))
          {
            PFXMessageBoxN.Show(localizationService.GetString("PFXIUM_IsUserNotAdmin"), IUManagerFields.IUM_ApplicationTitle, PFXMessageBoxButtons.OK, PFXMessageBoxImage.Error);
            this.txtUserName.Focus();
            return;
          }
          
          // Both save methods close the window, so only a fully successful Apply ends the dialog.
          if (_IUClientType == "OpServer")
          {
             SaveServerPreferences();
          }
          else
          {
            SaveClientPreferences();
          }
        }
        else
        {
          // Shown for every false result from CheckCredential: empty domain, unknown domain or
          // failed logon.
          PFXMessageBoxN.Show(localizationService.GetString("PFXIUM_Invalid_Credentials"), IUManagerFields.IUM_ApplicationTitle, PFXMessageBoxButtons.OK, PFXMessageBoxImage.Error);
        }
      }
    }

    private void btnCancel_Click(object sender, RoutedEventArgs e)
    {
      // Fields are cleared before the cancel flag is set and the window closes.
      txtDomainName.Text = string.Empty;
      txtUserName.Text = string.Empty;
      txtPassword.Password = string.Empty;
      _isCancelClicked = true;
      Close();
    }
    #endregion Events

    #region Methods
    /// <summary>
    /// Check for mandatory values
    /// </summary>
    /// <returns></returns>
    private bool CheckMandatoryValue()
    {

      // Trim makes a whitespace-only entry count as missing; checks run in order, so only the
      // first missing field is reported.
      if (string.IsNullOrEmpty(txtUserName.Text.Trim()))
      {
        PFXMessageBoxN.Show(localizationService.GetString("PFXIUM_UsernameMandatory"), IUManagerFields.IUM_ApplicationTitle, PFXMessageBoxButtons.OK, PFXMessageBoxImage.Error);
        this.txtUserName.Focus();
        return false;
      }

      // The password is trimmed only for this test and is stored as typed.
      if (string.IsNullOrEmpty(txtPassword.Password.Trim()))
      {
        PFXMessageBoxN.Show(localizationService.GetString("PFXIUM_PasswordMandatory"), IUManagerFields.IUM_ApplicationTitle, PFXMessageBoxButtons.OK, PFXMessageBoxImage.Error);
        this.txtPassword.Focus();
        return false;
      }
      return true;
    }



    /// <summary>
    /// Check if given credentials are correct
    /// </summary>
    /// <param name="userName"></param>
    /// <param name="password"></param>
    /// <param name="domain"></param>
    /// <returns></returns>
    public static bool CheckCredential(string userName, string password, string domain, UserCredential control)
    {
      //Check User Credential Using LogonUser Win32 API
      bool isValidUser = false;

      // The whole check, domain lookup and logon included, runs inside a WaitCursorIndicator scope
      // for the given window.
      using (new WaitCursorIndicator(control))
      {
        // A blank or whitespace domain fails at once, with no logon attempt, and is only logged.
        if (!string.IsNullOrWhiteSpace(domain))
        {
          if (ValidateDomain(domain))
          {
            // Interactive logon with the default provider.
            ManagedWrapper.LogonTypes logonType = ManagedWrapper.LogonTypes.Interactive;
            ManagedWrapper.LogonProviders logonProviders = ManagedWrapper.LogonProviders.Default;

            IntPtr admintoken = new IntPtr(0);

            bool returnValue = ManagedWrapper.ManagedWrapperInstance.ManagedLogonUser(userName, domain, password, logonType, logonProviders, out admintoken);

            if (returnValue)
            {
              isValidUser = true;
            }
            else
            {
              // Read straight after the failed call so that no later call replaces the error code.
              int ret = Marshal.GetLastWin32Error();

              string logMessage = "LogonUser() failed with error code: " + ret + "\r\n";

              //Log Error
              LogHelper.LogHelperInstance.WriteErrorLog("CheckCredential", logMessage);
              isValidUser = false;
            }
          }
          else
          {
            LogHelper.LogHelperInstance.WriteErrorLog("CheckCredential", "Invalid Domain is supplied by user - " + domain);
          }
        }
        else
        {
          LogHelper.LogHelperInstance.WriteErrorLog("CheckCredential", "Domain is empty");
        }
      }
      return isValidUser;
    }
    /// <summary>
    /// Accepts a domain that matches, case-insensitively under the invariant culture, any entry
    /// from UNCValidator.GetDomainList, the machine's NetBIOS domain or the local machine name. For
    /// example, "corp" passes if the list holds "CORP".
    /// </summary>
    private static bool ValidateDomain(string domain)
    {
      bool isValid = false;
      try
      {
        System.Collections.Specialized.StringCollection lstDomains = UNCValidator.GetDomainList();
        foreach (string strDomain in lstDomains)
        {
          if (strDomain.Equals(domain, StringComparison.InvariantCultureIgnoreCase))
          {
            isValid = true;
            break;
          }
        }
        // The NetBIOS domain is consulted only when no listed domain matched.
        if (!isValid)
        {
          if (ManagedWrapper.ManagedWrapperInstance.GetMachineNetBiosDomain().Equals(domain, StringComparison.InvariantCultureIgnoreCase))
          {
            isValid = true;
          }
        }

        // Last fallback: the local machine name, which lets local accounts through.
        if (!isValid)
        {
          if (domain.Equals(Environment.MachineName, StringComparison.InvariantCultureIgnoreCase))
          {
            isValid = true;
          }
          else
          {
            isValid = false;
          }
        }
      }
      catch (Exception ex)
      {
        // If the list or NetBIOS lookup throws, only the machine-name comparison decides, so a
        // machine-local account can still be accepted.
        LogHelper.LogHelperInstance.WriteErrorLog("ValidateDomain", ex.Message + ". Validated against machine name.");
        if (domain.Equals(Environment.MachineName, StringComparison.InvariantCultureIgnoreCase))
        {
          isValid = true;
        }
        else
        {
          isValid = false;
        }
      }
      return isValid;
    }

    /// <summary>
    /// Check if User supplied has Administration access
    /// </summary>
    /// <returns></returns>
    internal bool IsUserAdministrator(string userName, string domain)
    {
      bool result = false;
      // The identity is built from the current text box values (user name and domain trimmed,
      // password as typed) through UNCValidator.GetWindowsIdentity.
      WindowsIdentity idnetity = UNCValidator.GetWindowsIdentity(txtUserName.Text.Trim(), txtDomainName.Text.Trim(), txtPassword.Password);
      WindowsPrincipal principal = new WindowsPrincipal(idnetity);
      // Tests that identity for membership in the built-in Administrators role.
      result = principal.IsInRole(WindowsBuiltInRole.Administrator);
      if (!result)
      {
        LogHelper.LogHelperInstance.WriteErrorLog("IsUserAdministrator", "User administrator check failed");
      }
      return result;
    }

    private static bool IsUserInAdminList(string userName, List<string> userList)
    {
      bool isUserAdmin = false;
      foreach (string user in userList)
      {
        if (string.Compare(user, userName,true)==0)
        {
          isUserAdmin = true;
          return isUserAdmin;
        }
        isUserAdmin = false;
      }
      return isUserAdmin;
    }
   
    private void SaveClientPreferences()
    {
        // Writes back the preferences as ReadPreferences returns them, then closes the window.
        PreferenceManager.SavePreferences(PreferenceManager.ReadPreferences());
        Close();
    }

    private void SaveServerPreferences()
    {
        // Reloads the stored server preferences; if none exist, nothing is saved but the window
        // still closes.
        OPPreferencesData optData = OPServerPreferenceManger.GetPreferencesData();
        if(optData != null)
        {
            optData.UserName = txtUserName.Text.Trim();
            optData.Password = txtPassword.Password;

            // An empty domain falls back to the local machine name, so the stored account is
            // machine-local.
            if (txtDomainName.Text.Trim()!= string.Empty)
            {
                optData.Domain = txtDomainName.Text.Trim();
            }
            else
            {
                optData.Domain = Environment.MachineName;
            }

            optData.IsElevatedCredentials = true;
            // changedUserName is set before the event fires so subscribers read the new name. With
            // no subscribers it stays unchanged, and the event always fires before the save.
            if (changeUserNameEvent != null)
            {
                changedUserName = optData.UserName;
                changeUserNameEvent();  //Event to Update Username in UI
            }
            OPServerPreferenceManger.SavePreferencesDataToLocal(optData);
        }
        Close();
    }

    /// <summary>
    /// Method to Localize strings
    /// </summary>
    private void LocalizeControls()
    {
      Inline selectAccountInline = new Run(localizationService.GetString("PFXIU_UI_UserCredential_Text"));
      // The leading space keeps the bold Apply word apart from the preceding instruction text.
      Inline boldApplyText = new Bold(new Run(" " + localizationService.GetString("PFXIU_UI_Apply")));

      // Clearing first means a repeated call replaces the text instead of appending a second copy.
      if (lblSelectAccount.Inlines.Count > 0)
      {
        lblSelectAccount.Inlines.Clear();
      }
      lblSelectAccount.Inlines.Add(selectAccountInline);
      lblSelectAccount.Inlines.Add(boldApplyText);

      lblDomain.Content = localizationService.GetString("PFXIU_UI_NetworkDomain");
      lblUserName.Content = localizationService.GetString("PFXIU_UI_WinUsername");
      lblPassword.Content = localizationService.GetString("PFXIU_UI_WinPassword");
      btnApply.Content = localizationService.GetString("PFXIU_UI_ApplyButton");
      btnCancel.Content = localizationService.GetString("PFXIUMCancel");
    }
    #endregion Methods
  }
}
