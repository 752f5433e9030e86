/*
 * Keeps a forecast's GL account to section mappings: the id constructor fills AccountMapping from
 * database rows, and SaveMapping writes the list back under Id, both only while
 * DalriliaDb.IsValid.
 */
namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using Dalrilia.Common;
    using Dalrilia.DataAccessLayer;

    /// <summary>
    /// A forecast's mapping of the accounting system's GL accounts to forecast sections, kept in the
    /// database under the forecast's id (an empty mapping while no database is reached).
    /// </summary>
    public partial class IntegrationMapping
    {
        public IntegrationMapping()
        {
            // Starts empty, so readers and SaveMapping get an empty list, not null, when nothing
            // is loaded.
            AccountMapping = new List<GLAccountSectionMapping>();
        }

        /// <summary>The forecast's mapping as last saved.</summary>
        public IntegrationMapping(int forecastId)
            : this()
        {
            // Set before the validity check, so a later SaveMapping still targets this forecast.
            Id = forecastId;
            if (DalriliaDb.IsValid)
            {
                // Text columns use as string, so DBNull becomes null; ForecastSectionType must
                // hold a boxed int or the cast throws.
                AccountMapping = DalriliaDb.GetGLAccountSectionMappings(forecastId).Rows.Cast<DataRow>().Select(r => new GLAccountSectionMapping
                {
                    IntegrationMappingId = forecastId,
                    GLAccountID = r["GLAccountID"] as string,
                    GLAccountCode = r["GLAccountCode"] as string,
                    GLAccountName = r["GLAccountName"] as string,
                    ParentCode = r["ParentCode"] as string,
                    Level = r["Level"] as string,
                    Postable = r["Postable"] as string,
                    ForecastSectionType = (NodeType)(int)r["ForecastSectionType"],
                }).ToList();
            }
        }

        public List<GLAccountSectionMapping> AccountMapping { get; set; }

        public int Id { get; set; }

        public void SaveMapping()
        {
            if (DalriliaDb.IsValid)
            {
                // Each row's values follow the order the constructor reads them, with the section
                // type turned back into an int.
                DalriliaDb.SaveGLAccountSectionMappings(Id, AccountMapping.Select(m => new object[] { Convert.ToString(m.GLAccountID), m.GLAccountCode, m.GLAccountName, m.ParentCode, m.Level, m.Postable, (int)m.ForecastSectionType }));
            }
        }
    }
}
