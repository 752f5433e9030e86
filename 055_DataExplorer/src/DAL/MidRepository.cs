/*
 * Writes and reads MidRow records over an already open SqlCeConnection supplied by the caller.
 * Each method builds a new SqlCeCommand and gets its SQL text and parameter names by calling
 * TDXX.UDXD.zDXx. Typed parameters are added and filled from the row in one step. Insert sends ten
 * fields, InsertWithDefaults adds two more Bit parameters fixed at false, Update sends eight
 * fields without MinValue and MaxValue, and Delete takes only a name. GetAll maps each result row
 * back to a MidRow, turning DBNull into null for Father, MinValue and MaxValue.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;

namespace DataExplorer.DAL
{
    class MidRepository
    {
        private readonly SqlCeConnection connection;

        internal MidRepository(SqlCeConnection connection)
        {
            this.connection = connection;
        }

        internal void DeleteAll()
        {
            // Runs with no parameters and ignores the return value of ExecuteNonQuery, so the
            // caller gets no count of affected rows.
            var command = new SqlCeCommand(TDXX.UDXD.zDXx(1495006206 ^ 1494953216), this.connection);
            command.ExecuteNonQuery();
        }

        internal void Insert(MidRow row)
        {
            var command = new SqlCeCommand(TDXX.UDXD.zDXx(1495006206 ^ 1494950620), this.connection);

            // Each parameter is declared and given its value in the same statement. NVarChar
            // parameters here have no declared size, unlike the 100-character limit used for
            // marker types.
            command.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(-1371843466 ^ -1371825990), System.Data.SqlDbType.NVarChar)).Value = row.Name;
            command.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(unchecked(-1519913746 + 407627460) ^ -1112336540), System.Data.SqlDbType.Bit)).Value = row.K1;
            command.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(~-1287561890 ^ 1287548481), System.Data.SqlDbType.Bit)).Value = row.K2;
            command.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(-2007125894 ^ -2007139184), System.Data.SqlDbType.Bit)).Value = row.Visible;
            command.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(unchecked(1161877100 - 908283771) ^ 253582455), System.Data.SqlDbType.Int)).Value = row.Color;
            command.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(-1586906765 ^ -1586928669), System.Data.SqlDbType.Bit)).Value = row.Result;
            command.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(411675990 ^ 411662284), System.Data.SqlDbType.Int)).Value = row.Order;
            // Father, MinValue and MaxValue are optional. A null string, or a float? with no
            // value, becomes null when cast to object, so ?? sends DBNull instead.
            command.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(-1543712430 ^ -1543762954), System.Data.SqlDbType.NVarChar)).Value = (object)row.Father ?? DBNull.Value;
            command.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(1346382162 ^ 1346434044), System.Data.SqlDbType.Real)).Value = (object)row.MinValue ?? DBNull.Value;
            command.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(1501369657 ^ 1501417345), System.Data.SqlDbType.Real)).Value = (object)row.MaxValue ?? DBNull.Value;

            command.ExecuteNonQuery();
        }

        internal void InsertWithDefaults(MidRow row)
        {
            var command = new SqlCeCommand(TDXX.UDXD.zDXx(~-1287561890 ^ 1287551077), this.connection);

            command.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(-536908810 ^ -536893638), System.Data.SqlDbType.NVarChar)).Value = row.Name;
            command.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(411675990 ^ 411656576), System.Data.SqlDbType.Bit)).Value = row.K1;
            command.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(-2112961735 ^ -2113007655), System.Data.SqlDbType.Bit)).Value = row.K2;
            // These two Bit parameters are always false, whatever the row holds. They sit between
            // K2 and Visible and are the only difference from the parameters Insert sends.
            command.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(-1494672831 ^ -1494624597), System.Data.SqlDbType.Bit)).Value = false;
            command.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(-167704616 >> 5 ^ -5188936), System.Data.SqlDbType.Bit)).Value = false;
            command.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(~1693607984 ^ -1693627041), System.Data.SqlDbType.Bit)).Value = row.Visible;
            command.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(unchecked(907866097 - 464615555) ^ 443264500), System.Data.SqlDbType.Int)).Value = row.Color;
            command.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(411675990 ^ 411662322), System.Data.SqlDbType.Bit)).Value = row.Result;
            command.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(1544545088 ^ -1986250204 ^ -711785526), System.Data.SqlDbType.Int)).Value = row.Order;
            command.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(568416891 >> 5 ^ 17813611), System.Data.SqlDbType.NVarChar)).Value = (object)row.Father ?? DBNull.Value;
            command.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(197328827 ^ -1573504766 ^ -1443620127), System.Data.SqlDbType.Real)).Value = (object)row.MinValue ?? DBNull.Value;
            command.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(-1426240146 ^ -1426222838), System.Data.SqlDbType.Real)).Value = (object)row.MaxValue ?? DBNull.Value;

            command.ExecuteNonQuery();
        }

        internal void Update(MidRow row)
        {
            // Sends eight fields. MinValue and MaxValue are not passed, so this command cannot
            // change them; only Insert or InsertWithDefaults write them.
            var command = new SqlCeCommand(TDXX.UDXD.zDXx(1806429299 ^ 1806381059), this.connection);

            command.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(-1543712430 ^ -1543758434), System.Data.SqlDbType.NVarChar)).Value = row.Name;
            command.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(unchecked(-(-2086913507)) ^ 2086865205), System.Data.SqlDbType.Bit)).Value = row.K1;
            command.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(~1824746093 ^ -1824761486), System.Data.SqlDbType.Bit)).Value = row.K2;
            command.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(985107022 ^ -250549991 ^ -878202947), System.Data.SqlDbType.Bit)).Value = row.Visible;
            command.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(1224742736 ^ 1224789462), System.Data.SqlDbType.Int)).Value = row.Color;
            command.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(722803040 ^ 722846704), System.Data.SqlDbType.Bit)).Value = row.Result;
            command.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(741541131 ^ 741597073), System.Data.SqlDbType.Int)).Value = row.Order;
            command.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(unchecked(-1576032735 - 1798352483) ^ 920530202), System.Data.SqlDbType.NVarChar)).Value = (object)row.Father ?? DBNull.Value;

            command.ExecuteNonQuery();
        }

        internal void Delete(string name)
        {
            // The name passed in is the only parameter.
            var command = new SqlCeCommand(TDXX.UDXD.zDXx(unchecked(1459473998 - -1124286952) ^ -1711157948), this.connection);

            command.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(unchecked(-2075471443 + 1854049585) ^ -221412584), System.Data.SqlDbType.NVarChar)).Value = name;

            command.ExecuteNonQuery();
        }

        internal IList<MidRow> GetAll()
        {
            // A new command and reader are created on each call. Rows are added in the order the
            // reader returns them, and an empty result gives an empty list.
            var command = new SqlCeCommand(TDXX.UDXD.zDXx(1673994187 ^ 1674035743), this.connection);
            var rows = new List<MidRow>();
            using (var reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    // Required fields are cast directly, so a NULL in any of them throws
                    // InvalidCastException.
                    string name = (string)reader[TDXX.UDXD.zDXx(-167704616 >> 5 ^ -5238924)];
                    bool k1 = (bool)reader[TDXX.UDXD.zDXx(unchecked(-(900927989)) ^ -900927415)];
                    bool k2 = (bool)reader[TDXX.UDXD.zDXx(-569979121 >> 5 ^ -17815526)];
                    bool visible = (bool)reader[TDXX.UDXD.zDXx(208424703 ^ 208420893)];
                    int color = (int)reader[TDXX.UDXD.zDXx(unchecked(1442292642 + -512317359) ^ 929973827)];
                    bool result = (bool)reader[TDXX.UDXD.zDXx(574603273 ^ 574607123)];
                    int order = (int)reader[TDXX.UDXD.zDXx(-1000691919 >> 5 ^ -31299397)];
                    // Each optional field is read twice, once to test for DBNull and once to cast.
                    // A value from a Real column unboxes to float?, and DBNull becomes null.
                    string father = reader[TDXX.UDXD.zDXx(1357096325 ^ 1357060187)] == DBNull.Value ? null : (string)reader[TDXX.UDXD.zDXx(483122100 ^ 483092074)];
                    float? minValue = reader[TDXX.UDXD.zDXx(944966980 ^ 945017764)] == DBNull.Value ? null : (float?)reader[TDXX.UDXD.zDXx(323256318 ^ 323264798)];
                    float? maxValue = reader[TDXX.UDXD.zDXx(1605700822 << 2 ^ 2127883692)] == DBNull.Value ? null : (float?)reader[TDXX.UDXD.zDXx(388390374 ^ 388399890)];
                    // The constructor takes its arguments in a different order from the reader
                    // (father before visible, k1 and k2 last). Since several arguments are bools,
                    // swapping positions would compile but mix up values. MinValue and MaxValue
                    // are set through the object initializer.
                    var row = new MidRow(name,father,visible,color,result,order,k1,k2) {  MinValue = minValue, MaxValue = maxValue };
                    rows.Add(row);
                }
            }
            return rows;
        }
    }
}
