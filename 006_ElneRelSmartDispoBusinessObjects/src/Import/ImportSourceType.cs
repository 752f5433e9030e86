#region Using Directives
#endregion

namespace ElneRel.SmartDispo.BusinessObjects.Import
{
    /// <summary>
    /// Die Datenquelle eines Imports.
    /// </summary>
    public enum ImportSourceType
    {
        /// <summary>
        /// Die Datenquelle ist eine CSV-Datei.
        /// </summary>
        CSV,

        /// <summary>
        /// Die Datenquelle ist eine SQLServer-Datenbank.
        /// </summary>
        SQLServer,

        /// <summary>
        /// Die Datenquelle ist eine MySQL-Datenbank.
        /// </summary>
        MySQL,

        /// <summary>
        /// Die Datenquelle ist eine ODBC-Quelle.
        /// </summary>
        ODBC,

        /// <summary>
        /// Die Datenquelle ist eine MTSSMART-Datenbank.
        /// </summary>
        MTSSMART,

        /// <summary>
        /// Values are implicit and follow declaration order, so new sources belong at the end.
        /// Inserting one earlier would shift the numbers of every source after it.
        /// </summary>
        Oracle
    }
}
