namespace PELLERIX.InstallerUX
{
    /// <summary>
    /// These are the states that this UX uses to track which view should be shown and which command buttons
    /// should be made available.
    /// </summary>
    public enum InstallationState
    {
        /// <summary>
        /// Starting state before detection has reported whether the product is absent, present or
        /// newer.
        /// </summary>
        Initializing,
        DetectedAbsent, 
        DetectedPresent,
        DetectedNewer,
        Applying,
        Applied,
        Failed 
    }
}
