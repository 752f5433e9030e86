/*
 * Stores the network annunciator record: a flash header followed by 32 configuration entries, each
 * writing its own two messages and map bytes. Deserialize makes a new header, reads it, then reads
 * the full table. Init sizes the table with Structure.NewArray.
 */
using System.IO;

namespace Fenrevel.Panels.Configuration.PanelFlash
{
    public sealed class NetworkAnnunciator : IFlashRecord
    {
        /// <summary>
        /// Shared by write, read and Init; it fixes how many configuration entries the record
        /// holds.
        /// </summary>
        public const int AnnunciatorMax = 32;

        private FlashHeader _header;
        private NetworkAnnunciatorConfiguration[] _configurations;

        public FlashHeader Header
        {
            get => _header;
            set => _header = value;
        }

        public NetworkAnnunciatorConfiguration[] Configurations
        {
            get => _configurations;
            set => _configurations = value;
        }

        public void Serialize(Stream stream)
        {
            _header.Serialize(stream);
            Structure.SerializeArray(stream, _configurations, AnnunciatorMax);
        }

        public void Deserialize(Stream stream)
        {
            _header = new FlashHeader();
            _header.Deserialize(stream);
            _configurations =
                Structure.DeserializeArray<NetworkAnnunciatorConfiguration>(stream, AnnunciatorMax);
        }

        public void Init()
        {
            Structure.InitFields(this);
            Configurations = Structure.NewArray<NetworkAnnunciatorConfiguration>(AnnunciatorMax);
        }
    }
}
