using MELRILIX.CommonUIFramework.Controls;

namespace Melrilix.Pfx.NGDeploy.Client.Preferences.Views
{
    /// <summary>
    /// The Preferences tab's "check updates" of the deployment assistant (ADI): asks the model whether
    /// the installed assistant differs from the version the product list names, and tells the user.
    /// </summary>
    public static class ADICheckUpdates
    {
        public static void ShowADICheckUpdates(IPreferencesPresentationModel model)
        {
            var product = model.CheckforADISyncUpdate();
            if (product == null)
            {
                PFXMessageBox.Show("The deployment assistant is up to date.", PFXMessageBoxType.InformationOk);
            }
            else
            {
                PFXMessageBox.Show(product.ShortName + " " + product.ProductVersion + " is available; install it from the Install tab.", PFXMessageBoxType.InformationOk);
            }
        }
    }
}
