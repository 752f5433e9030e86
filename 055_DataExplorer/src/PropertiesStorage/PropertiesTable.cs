/*
 * Stores one row of report display settings: visibility flags, the title text, three optional
 * comments and three optional images. InitializeProperties runs a parameterless first query and
 * then writes all seventeen values. UpdateProperties writes the same seventeen values in one
 * command and then marks the PropertiesRow as unchanged. GetProperties reads the first row into a
 * new PropertiesRow, or returns null when there is none. A null comment or image is written as
 * database NULL, and reading back treats them differently: comments become empty strings, while
 * images stay null. Every command shares the caller's open connection and runs without a
 * transaction.
 */
using System;
using System.Data.SqlServerCe;

namespace PropertiesStorage
{
    // Handles the database interaction with Properties.
    internal class PropertiesTable
    {
        /// <summary>
        /// The caller supplies this connection; every command here uses it, and none opens, closes
        /// or disposes it.
        /// </summary>
        private readonly SqlCeConnection connection;

        
        internal PropertiesTable(SqlCeConnection c)
        {
            connection = c;
        }

        // Initialize and write the report properties in the DB.
        internal void InitializeProperties(DataExplorer.DAL.PropertiesRow properties)
        {
            // Initialize the table first.
            string query = TDXX.UDXD.zDXx(575332074 ^ 575275490);
            SqlCeCommand sqlCommand = new SqlCeCommand(query, connection);
            // This runs as its own command with no transaction, so its effect stays if the
            // parameterized command below throws.
            sqlCommand.ExecuteNonQuery();

            // Now populate it.
            query = TDXX.UDXD.zDXx(-573548915 ^ -573524635);
            SqlCeCommand command = new SqlCeCommand(query, connection);
            // Flags are sent as Bit, the title as NVarChar, comments as NText and pictures as
            // Image. The same seventeen values, with the same types, are written in
            // UpdateProperties and read in GetProperties, so a new property has to be added in all
            // three places.
            command.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(-1966692219 ^ -1966709687), System.Data.SqlDbType.Bit)).Value = properties.ReportTitleVisible;
            command.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(unchecked(1398401786 - 963052231) ^ 435299557), System.Data.SqlDbType.NVarChar)).Value = properties.ReportTitle;
            command.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(unchecked(-1665160283 - -1525589108) ^ -139551495), System.Data.SqlDbType.Bit)).Value = properties.StartEndDateVisible;
            command.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(~1141422680 ^ -1141405363), System.Data.SqlDbType.Bit)).Value = properties.ReportFirstPageCommentVisible;
            // ?? maps a null comment to DBNull.Value so the column receives database NULL. The
            // cast to object lets the string and DBNull operands share one type.
            command.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(837037513 ^ 660665798 ^ 377750153), System.Data.SqlDbType.NText)).Value = properties.ReportFirstPageComment ?? (object)DBNull.Value;
            command.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(177663112 << 3 ^ 1421328080), System.Data.SqlDbType.Bit)).Value = properties.ConfigurationVisible;
            command.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(-1371843466 ^ -1371828500), System.Data.SqlDbType.Bit)).Value = properties.ReportBodyCommentVisible;
            command.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(1259247475 << 2 ^ 742033256), System.Data.SqlDbType.NText)).Value = properties.ReportBodyComment ?? (object)DBNull.Value;
            command.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(-1226478106 ^ -1226459320), System.Data.SqlDbType.Bit)).Value = properties.ReportResultsVisible;
            command.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(304160524 ^ 1012000238 ^ 779100250), System.Data.SqlDbType.Bit)).Value = properties.ReportLastPageCommentVisible;
            command.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(-1000691919 >> 5 ^ -31323807), System.Data.SqlDbType.NText)).Value = properties.ReportLastPageComment ?? (object)DBNull.Value;
            command.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(944966980 ^ 945017120), System.Data.SqlDbType.Bit)).Value = properties.LogoVisible;
            // The byte array is passed as given; null becomes database NULL in the same way as the
            // comments.
            command.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(568416891 >> 5 ^ 17820937), System.Data.SqlDbType.Image)).Value = properties.Logo ?? (object)DBNull.Value;
            command.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(862028365 ^ 862021035), System.Data.SqlDbType.Bit)).Value = properties.SignatureVisible;
            command.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(-2112961735 ^ -2113002293), System.Data.SqlDbType.Image)).Value = properties.Signature ?? (object)DBNull.Value;
            command.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(177663112 << 3 ^ 1421312958), System.Data.SqlDbType.Bit)).Value = properties.ReportImageVisible;
            command.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(1495006206 ^ 1494946804), System.Data.SqlDbType.Image)).Value = properties.ReportImage ?? (object)DBNull.Value;
            // If this throws, the first query's effect remains, because the two commands are not
            // grouped in a transaction.
            command.ExecuteNonQuery();
        }

        // Update the report properties in the DB.
        internal void UpdateProperties(DataExplorer.DAL.PropertiesRow properties)
        {
            // Now populate it.
            var query = TDXX.UDXD.zDXx(-2112961735 ^ -2113000657);
            SqlCeCommand command = new SqlCeCommand(query, connection);
            // The parameter list is built afresh here with the same value types and null handling
            // as in InitializeProperties.
            command.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(-804847297 ^ -804794893), System.Data.SqlDbType.Bit)).Value = properties.ReportTitleVisible;
            command.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(-534055625 >> 4 ^ -33397883), System.Data.SqlDbType.NVarChar)).Value = properties.ReportTitle;
            command.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(~-1740683877 ^ 1740666500), System.Data.SqlDbType.Bit)).Value = properties.StartEndDateVisible;
            command.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(-1165403790 ^ -1165388392), System.Data.SqlDbType.Bit)).Value = properties.ReportFirstPageCommentVisible;

            // A null comment again becomes DBNull.Value, so clearing a comment writes NULL rather
            // than an empty string.
            command.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(~-1915131793 ^ 1915112726), System.Data.SqlDbType.NText)).Value = properties.ReportFirstPageComment ?? (object)DBNull.Value;
            command.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(-1586906765 ^ -1586928669), System.Data.SqlDbType.Bit)).Value = properties.ConfigurationVisible;
            command.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(-569979121 >> 5 ^ -17765150), System.Data.SqlDbType.Bit)).Value = properties.ReportBodyCommentVisible;
            command.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(-1049961732 >> 5 ^ -32797581), System.Data.SqlDbType.NText)).Value = properties.ReportBodyComment ?? (object)DBNull.Value;
            command.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(unchecked(-(900927989)) ^ -900975451), System.Data.SqlDbType.Bit)).Value = properties.ReportResultsVisible;
            command.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(865883812 ^ 865897500), System.Data.SqlDbType.Bit)).Value = properties.ReportLastPageCommentVisible;
            command.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(1259247475 << 2 ^ 742031764), System.Data.SqlDbType.NText)).Value = properties.ReportLastPageComment ?? (object)DBNull.Value;
            command.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(985107022 ^ -250549991 ^ -878198989), System.Data.SqlDbType.Bit)).Value = properties.LogoVisible;
            // A null image is written as NULL, which GetProperties later returns as null.
            command.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(unchecked(-1576032735 - 1798352483) ^ 920522852), System.Data.SqlDbType.Image)).Value = properties.Logo ?? (object)DBNull.Value;
            command.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(unchecked(1398401786 - 963052231) ^ 435294165), System.Data.SqlDbType.Bit)).Value = properties.SignatureVisible;
            command.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(-1420189363 ^ -1420212545), System.Data.SqlDbType.Image)).Value = properties.Signature ?? (object)DBNull.Value;
            command.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(-1165403790 ^ -1165377908), System.Data.SqlDbType.Bit)).Value = properties.ReportImageVisible;
            command.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(-2014799148 ^ -2014809378), System.Data.SqlDbType.Image)).Value = properties.ReportImage ?? (object)DBNull.Value;
            command.ExecuteNonQuery();

            // This line is reached only if ExecuteNonQuery returned without throwing, so a failed
            // save leaves HasChanged as it was and the row still counts as changed.
            properties.HasChanged = false;
        }

        internal DataExplorer.DAL.PropertiesRow GetProperties()
        {
            // Only the first row the query returns is used.
            string query = TDXX.UDXD.zDXx(208424703 ^ 208446769);
            SqlCeCommand command = new SqlCeCommand(query, connection);
            using (SqlCeDataReader rdr = command.ExecuteReader())
            {
                // When there is no row, control goes to the else branch and the method returns
                // null, so callers have to check for null before use.
                if (rdr.Read())
                {
                    // Flag columns are unboxed straight to bool, so a NULL in any of them throws
                    // InvalidCastException.
                    bool ReportTitleVisible = (bool)rdr[TDXX.UDXD.zDXx(1835810751 ^ 1835805581)];
                    // The title is cast with no DBNull check, so a NULL title also throws here.
                    string ReportTitle = (string)rdr[TDXX.UDXD.zDXx(1649277276 ^ 957083459 ^ 1531314757)];
                    bool StartEndDateVisible = (bool)rdr[TDXX.UDXD.zDXx(568416891 >> 5 ^ 17818657)];

                    bool ReportFirstPageCommentVisible = (bool)rdr[TDXX.UDXD.zDXx(2077556884 ^ 2077561866)];
                    // Each nullable column is read twice, once for the DBNull test and once for
                    // the value. A comment written as null by InitializeProperties or
                    // UpdateProperties comes back here as string.Empty, so a save-then-load round
                    // trip turns null into "".
                    string ReportFirstPageComment = rdr[TDXX.UDXD.zDXx(-1507395832 ^ -1507400748)] is DBNull ? string.Empty : (string)rdr[TDXX.UDXD.zDXx(unchecked(1200346110 + 208231933) ^ 1408574759)];
                    bool ConfigurationVisible = (bool)rdr[TDXX.UDXD.zDXx(568416891 >> 5 ^ 17768237)];
                    bool ReportBodyCommentVisible = (bool)rdr[TDXX.UDXD.zDXx(837037513 ^ 660665798 ^ 377802277)];
                    string ReportBodyComment = rdr[TDXX.UDXD.zDXx(-1543712430 ^ -1543715060)] is DBNull ? string.Empty : (string)rdr[TDXX.UDXD.zDXx(-1966692219 ^ -1966686501)];
                    bool ReportResultsVisible = (bool)rdr[TDXX.UDXD.zDXx(unchecked(-233359390 + -2095907023) ^ 1965695581)];
                    bool ReportLastPageCommentVisible = (bool)rdr[TDXX.UDXD.zDXx(1835810751 ^ 1835805381)];
                    string ReportLastPageComment = rdr[TDXX.UDXD.zDXx(204331556 >> 4 ^ 12765204)] is DBNull ? string.Empty : (string)rdr[TDXX.UDXD.zDXx(unchecked(1442292642 + -512317359) ^ 929979973)];
                    bool LogoVisible = (bool)rdr[TDXX.UDXD.zDXx(~1693607984 ^ -1693613525)];
                    // Unlike comments, a NULL image comes back as null rather than an empty array,
                    // so a round trip keeps null as null.
                    byte[] Logo = rdr[TDXX.UDXD.zDXx(177663112 << 3 ^ 1421308006)] is DBNull ? null : (byte[])rdr[TDXX.UDXD.zDXx(-323622529 ^ -323617447)];
                    bool SignatureVisible = (bool)rdr[TDXX.UDXD.zDXx(1346382162 ^ 1346387926)];
                    byte[] Signature = rdr[TDXX.UDXD.zDXx(1673994187 ^ 1673988451)] is DBNull ? null : (byte[])rdr[TDXX.UDXD.zDXx(-164791913 ^ -164794561)];
                    bool ReportImageVisible = (bool)rdr[TDXX.UDXD.zDXx(unchecked(-199532788 - 1367501838) ^ -1567037454)];
                    byte[] ReportImage = rdr[TDXX.UDXD.zDXx(unchecked(-1847070606 - 1801674773) ^ 646219113)] is DBNull ? null : (byte[])rdr[TDXX.UDXD.zDXx(-2115639502 ^ -2115636730)];

                    // The arguments are positional and must follow the order of the constructor's
                    // parameters, which matches the order of the writes above.
                    return new DataExplorer.DAL.PropertiesRow(
                      ReportTitleVisible,
                      ReportTitle,
                      StartEndDateVisible,
                      ReportFirstPageCommentVisible,
                      ReportFirstPageComment,
                      ConfigurationVisible,
                      ReportBodyCommentVisible,
                      ReportBodyComment,
                      ReportResultsVisible,
                      ReportLastPageCommentVisible,
                      ReportLastPageComment,
                      LogoVisible,
                      Logo,
                      SignatureVisible,
                      Signature,
                      ReportImageVisible,
                      ReportImage
                    );
                }
                else
                {
                    // Leaving the using block by either return disposes the reader.
                    return null;
                }
            }
        }
    }
}
