namespace Melrilix.Pfx.OfficeAddin
{
    /// <summary>
    /// This interface exposes the elements needed to identify the office module
    /// </summary>
    public interface IPfxOfficeModule
    {
        /// <summary>
        /// Gets the display name.
        /// </summary>
        /// <value>
        /// The display name.
        /// </value>
        string DisplayName { get; }

        /// <summary>
        /// Gets the key.
        /// </summary>
        /// <value>
        /// The key.
        /// </value>
        string Key { get; }

        /// <summary>
        /// Gets a value indicating whether this instance requires suite authentication.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance requires suite authentication; otherwise, <c>false</c>.
        /// </value>
        bool IsSuiteAuthenticationRequired { get; }
    }
}
