namespace MELRILIX.Document.Ui.Resources
{
    /// <summary>
    /// The general button texts under the upper-case namespace that the ShareSafe window (032) names; they come from
    /// the Common texts.
    /// </summary>
    public static class Resources
    {
        public static string General_BtnCancel => Melrilix.Document.Ui.Resources.Common.General_BtnCancel;

        public static string General_BtnHelp => Melrilix.Document.Ui.Resources.Common.General_BtnHelp;
    }
}
