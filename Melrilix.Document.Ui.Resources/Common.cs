/*
 * Serves the shared Document UI texts: yes/no buttons, entity-type labels, and cancel and help
 * captions. Each key is read from the embedded Common resources through one ResourceManager, built
 * on first use of the class. Each property repeats the lookup on every read, in the current UI
 * culture.
 */
using System.Resources;

namespace Melrilix.Document.Ui.Resources
{
    /// <summary>
    /// Strongly typed access to the common Document UI texts in Common.resx.
    /// </summary>
    public static class Common
    {
        private static readonly ResourceManager ResourceManager =
            new ResourceManager("Melrilix.Document.Ui.Resources.Common", typeof(Common).Assembly);

        public static string Button_No => ResourceManager.GetString("Button_No");

        public static string Button_Yes => ResourceManager.GetString("Button_Yes");

        public static string Const_Entity_All => ResourceManager.GetString("Const_Entity_All");

        public static string Const_Entity_BU => ResourceManager.GetString("Const_Entity_BU");

        public static string Const_Entity_Client => ResourceManager.GetString("Const_Entity_Client");

        public static string Const_Entity_Firm => ResourceManager.GetString("Const_Entity_Firm");

        public static string Const_Entity_Nonclient => ResourceManager.GetString("Const_Entity_Nonclient");

        public static string Const_Entity_Office => ResourceManager.GetString("Const_Entity_Office");

        public static string Const_Entity_Other => ResourceManager.GetString("Const_Entity_Other");

        public static string Const_Entity_RecentEntities => ResourceManager.GetString("Const_Entity_RecentEntities");

        public static string Const_Entity_Staff => ResourceManager.GetString("Const_Entity_Staff");

        /// <summary>
        /// General_BtnCancel and General_BtnHelp are also handed out by the Resources class in the
        /// upper-case MELRILIX namespace, which forwards to these two, so renaming either affects
        /// both.
        /// </summary>
        public static string General_BtnCancel => ResourceManager.GetString("General_BtnCancel");

        public static string General_BtnHelp => ResourceManager.GetString("General_BtnHelp");
    }
}
