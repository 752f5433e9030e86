using System;



namespace MELRILIX.CommonUIFramework.Controls.MultiSelection
{
    #region Interface ILookupPersistenceService
    /// <summary>
    /// Interface for model to persist and retrieve LPD from either local storage or server
    /// </summary>
    public interface ILookupPersistenceService
    {
        /// <summary>
        /// String key used for saving in and retrieving from local storage
        /// </summary>
        String Key { get; set; }

        /// <summary>
        /// Retrieves the lookup persisted grid display and selections from its storage.
        /// </summary>
        /// <param name="Key">String key used for saving in and retrieving from local storage</param>
        /// <returns></returns>
        LPD Load(String Key);

        /// <summary>
        /// Saves the lookup grid display and selections to local storage.
        /// </summary>
        /// <param name="Key">String key used for saving in and retrieving from local storage</param>
        /// <param name="lookupPersistedData">in memory representation of the lookup grid</param>
        void Save(String Key, LPD lookupPersistedData);            
    }
    #endregion

    /// <summary>
    /// Location to save the lookup persisted data.
    /// </summary>
    internal enum SaveLocation
    {
        /// <summary>
        /// Local Storage setting
        /// </summary>
        Local,
        /// <summary>
        /// Server Save immediately to the server
        /// </summary>
        Server
    }
}
