namespace Infrastructure.Interfaces
{
    /// <summary>
    /// Define Shell interface mandating bind attribute for Shellview tobe set in sync with the View.
    /// </summary>
    public interface IShell
    {
        /// <summary>
        /// Gets or sets shell ViewModel as the main datacontext. All underlying views must
        /// bind their attributes to properties of ShellModel
        /// </summary>
        ShellData ShellDataContext { get; set; }
    }
}
