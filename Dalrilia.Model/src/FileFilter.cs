namespace Dalrilia.Model
{
    /// <summary>The file kinds the open and save dialogs offer, as dialog filters.</summary>
    public partial class FileFilter
    {
        public FileFilter(params object[] args)
        {
        }

        public static string EXCEL { get; set; } = "Excel files (*.xlsx;*.xls)|*.xlsx;*.xls|All files (*.*)|*.*";

        public static string XML { get; set; } = "XML files (*.xml)|*.xml|All files (*.*)|*.*";
    }
}
