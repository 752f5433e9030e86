/*
 * Stores the programmable EOL record: a flash header, ten ushort resistor values, 31 EolPoints
 * entries and 32 ushort reserved slots, in that stream order. Each EolPoints entry carries eight
 * ushort values, so the second table holds 31 × 8 = 248 values. Init sizes the first two arrays
 * after Structure.InitFields runs.
 */
using System.IO;

namespace Fenrevel.Panels.Configuration.PanelFlash
{
    public sealed class ProgrammableEolValues : IFlashRecord
    {
        public const int MaximumBuiltInPowerSupplyEols = 10;
        /// <summary>
        /// Count of EolPoints entries, used by write, read and Init alike.
        /// </summary>
        public const int Psn1000Max = 31;
        public const int ReservedSize = 32;

        private FlashHeader _header;
        private ushort[] _eolResistorValues;
        private EolPoints[] _psn1000EolPoints;
        private ushort[] _reservedBytes;

        public FlashHeader Header
        {
            get => _header;
            set => _header = value;
        }

        public ushort[] EolResistorValues
        {
            get => _eolResistorValues;
            set => _eolResistorValues = value;
        }

        public EolPoints[] Psn1000EolPoints
        {
            get => _psn1000EolPoints;
            set => _psn1000EolPoints = value;
        }

        public ushort[] ReservedBytes
        {
            get => _reservedBytes;
            set => _reservedBytes = value;
        }

        public void Serialize(Stream stream)
        {
            _header.Serialize(stream);
            // Values are written at ushort width, matching the DeserializeIntArray call that reads
            // them back.
            Structure.SerializeIntArray(stream, _eolResistorValues, MaximumBuiltInPowerSupplyEols, typeof(ushort));
            Structure.SerializeArray(stream, _psn1000EolPoints, Psn1000Max);
            Structure.SerializeIntArray(stream, _reservedBytes, ReservedSize, typeof(ushort));
        }

        public void Deserialize(Stream stream)
        {
            _header = new FlashHeader();
            _header.Deserialize(stream);
            _eolResistorValues = Structure.DeserializeIntArray<ushort>(stream, MaximumBuiltInPowerSupplyEols,
                typeof(ushort));
            // Each EolPoints reads its own eight values here, so this one call consumes the whole
            // nested table.
            _psn1000EolPoints = Structure.DeserializeArray<EolPoints>(stream, Psn1000Max);
            _reservedBytes = Structure.DeserializeIntArray<ushort>(stream, ReservedSize, typeof(ushort));
        }

        public void Init()
        {
            Structure.InitFields(this);
            EolResistorValues = new ushort[MaximumBuiltInPowerSupplyEols];
            Psn1000EolPoints = Structure.NewArray<EolPoints>(Psn1000Max);
        }
    }
}
