namespace Dalrilia.DataAccessLayer
{
    using System.Collections.Generic;
    using System.Data;

    /// <summary>The GL account to forecast section mapping of an accounting-system integration.</summary>
    public static partial class DalriliaDb
    {
        private const string MappingColumns = "GLAccountID, GLAccountCode, GLAccountName, ParentCode, Level, Postable, ForecastSectionType";

        /// <summary>The mapping's rows: GLAccountID, GLAccountCode, GLAccountName, ParentCode, Level, Postable, ForecastSectionType.</summary>
        public static DataTable GetGLAccountSectionMappings(int mappingId)
        {
            return Query("SELECT " + MappingColumns + " FROM GLAccountSectionMapping WHERE IntegrationMappingID = @id", "@id", mappingId);
        }

        /// <summary>Replaces the mapping's rows (each in the column order GetGLAccountSectionMappings gives).</summary>
        public static void SaveGLAccountSectionMappings(int mappingId, IEnumerable<object[]> rows)
        {
            Execute("DELETE FROM GLAccountSectionMapping WHERE IntegrationMappingID = @id", "@id", mappingId);
            foreach (object[] row in rows)
            {
                Execute("INSERT INTO GLAccountSectionMapping (IntegrationMappingID, " + MappingColumns + ") VALUES (@id, @a, @code, @name, @parent, @level, @postable, @section)",
                    "@id", mappingId, "@a", row[0], "@code", row[1], "@name", row[2], "@parent", row[3], "@level", row[4], "@postable", row[5], "@section", row[6]);
            }
        }
    }
}
