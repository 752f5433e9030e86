/*
 * Holds one annunciator configuration as two custom message strings and a 32-byte map, written and
 * read in that order.
 */
using System.IO;

namespace Fenrevel.Panels.Configuration.PanelFlash
{
    public sealed class NetworkAnnunciatorConfiguration : IFlashSerializable
    {
        /// <summary>
        /// Both messages use this same length in Serialize and in Deserialize.
        /// </summary>
        public const int CustomMessageSize = 41;

        private string _customMessage1;
        private string _customMessage2;
        private byte[] _buildingMap;

        public string CustomMessage1
        {
            get => _customMessage1;
            set => _customMessage1 = value;
        }

        public string CustomMessage2
        {
            get => _customMessage2;
            set => _customMessage2 = value;
        }

        public byte[] BuildingMap
        {
            get => _buildingMap;
            set => _buildingMap = value;
        }

        public void Serialize(Stream stream)
        {
            Structure.SerializeString(stream, _customMessage1, CustomMessageSize);
            Structure.SerializeString(stream, _customMessage2, CustomMessageSize);
            // The map size 32 is written as a literal here, in Deserialize and in Init; all three
            // must stay equal, or reads fall out of step with writes.
            Structure.SerializeIntArray(stream, _buildingMap, 32, typeof(byte));
        }

        public void Deserialize(Stream stream)
        {
            _customMessage1 = Structure.DeserializeString(stream, CustomMessageSize);
            _customMessage2 = Structure.DeserializeString(stream, CustomMessageSize);
            _buildingMap = Structure.DeserializeIntArray<byte>(stream, 32, typeof(byte));
        }

        public void Init()
        {
            Structure.InitFields(this);
            BuildingMap = new byte[32];
        }
    }
}
