namespace Melrilix.Pfx.NgDeploy.Client.OPServerCommon
{
    using System;
    using Infrastructure;


    /// <summary>
    /// Presentation model for the update screen. View has no setter here, so the pair is linked
    /// through the view's settable Model. DownloadUpdate, Update and Refresh take no arguments and
    /// return void.
    /// </summary>
    public interface IOPUpdateUILayoutPresentationModel
    {
        /// <summary>
        /// IOPUpdateUILayout Interface instance
        /// </summary>
        IOPUpdateUILayout View { get; }

        /// <summary>
        /// Gets or sets the Sync data Object
        /// </summary>
        /// <value>
        /// The Sync data Object stored in a SyncManager class instance
        /// </value>
        SyncManager SyncManagerData { get; set; }

        /// <summary>
        /// Gets or sets the type of the IU
        /// </summary>
        /// <value>
        /// The type of the IU
        /// </value>
        IUType IUInstallType { get; set; }

        /// <summary>
        /// Downloads the update.
        /// </summary>
        void DownloadUpdate();

        /// <summary>
        /// Updates this instance.
        /// </summary>
        void Update();

        /// <summary>
        /// Refreshes this instance.
        /// </summary>
        void Refresh();
    }
}
