/*
 * Holds eight ushort resistor values that are written and read as one fixed-size array. Init
 * replaces whatever InitFields left in the field with a zeroed array of that size.
 * ProgrammableEolValues keeps 31 of these.
 */
using System.IO;

namespace Fenrevel.Panels.Configuration.PanelFlash
{
    public sealed class EolPoints : IFlashSerializable
    {
        /// <summary>
        /// Count used by all three methods; changing it changes the stored size.
        /// </summary>
        public const int MaximumPsn1000Eols = 8;

        private ushort[] _eolResistorValues;

        public ushort[] EolResistorValues
        {
            get => _eolResistorValues;
            set => _eolResistorValues = value;
        }

        public void Serialize(Stream stream)
        {
            Structure.SerializeIntArray(stream, _eolResistorValues, MaximumPsn1000Eols, typeof(ushort));
        }

        public void Deserialize(Stream stream)
        {
            _eolResistorValues = Structure.DeserializeIntArray<ushort>(stream, MaximumPsn1000Eols, typeof(ushort));
        }

        public void Init()
        {
            Structure.InitFields(this);
            EolResistorValues = new ushort[MaximumPsn1000Eols];
        }
    }
}
