/*
 * Lists IEC data type names as plain enum values, the single types first and the ANY names after
 * them.
 */
namespace Aml.Engine.PLCopen
{
    public enum IECElementaryDataTypes
    {
        /// <summary>
        /// Values are implicit, so IEC_BOOL is 0 and each member adds one; inserting or reordering
        /// shifts every later value.
        /// </summary>
        IEC_BOOL,
        IEC_BYTE,
        IEC_WORD,
        IEC_DWORD,
        IEC_LWORD,
        IEC_SINT,
        IEC_INT,
        IEC_DINT,
        IEC_LINT,
        IEC_USINT,
        IEC_UINT,
        IEC_UDINT,
        IEC_ULINT,
        IEC_REAL,
        IEC_LREAL,
        IEC_TIME,
        IEC_DATE,
        IEC_DT,
        IEC_TOD,
        IEC_string,
        IEC_wstring,
        IEC_ANY,
        IEC_ANY_DERIVED,
        IEC_ANY_ELEMENTARY,
        IEC_ANY_MAGNITUDE,
        IEC_ANY_NUM,
        IEC_ANY_REAL,
        IEC_ANY_INT,
        IEC_ANY_BIT,
        IEC_ANY_STRING,
        IEC_ANY_DATE,
    }
}
