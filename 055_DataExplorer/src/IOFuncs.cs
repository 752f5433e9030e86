/*
 * Reads a chunked binary container. Each public entry point first checks a four-byte "IRAC"
 * signature and skips a size dword, then loops over atoms: a four-byte ASCII tag, then a
 * non-negative 32-bit size. A recognised tag goes to a private reader; any other atom's payload is
 * skipped by its size. The readers expect the stream to sit just past the tag and size, and they
 * leave it where the scan loop can go on, so callers must pass a reader positioned at the file
 * start. Check3rdPartyHeader collects several atoms into one El_3rd_Header, while GetEtlData
 * decrypts a single atom's payload into one.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;

namespace DataExplorer
{
    internal static class IOFuncs
    {
        /// <summary>
        /// Moves the filestream to the first TIVA header of a file and checks its data type
        /// </summary>
        internal static bool ProceedTo1stHeader(BinaryReader reader)
        {
            // A file shorter than four bytes gives a shorter string here, so it is rejected along
            // with any other signature.
            var fileType = Encoding.ASCII.GetString(reader.ReadBytes(4));
            if (fileType != "IRAC") { throw new ArgumentException("Corrupt File or Not a IRAC."); }
            reader.ReadUInt32(); // don't care about the file size
            var stream = reader.BaseStream;
            // The scan stops at the end of the stream, so a file with no TIVA atom falls through
            // and returns true.
            while (stream.Position < stream.Length)
            {
                var atByte = Encoding.ASCII.GetString(reader.ReadBytes(4));
                var atSize = ReadAtomSize(reader);

                switch (atByte)
                {
                    // Returns at once, leaving the stream inside the TIVA atom rather than at its
                    // end.
                    case "TIVA": return ProceedTo1stAdcbMiCh(reader);
                }
                // Skips an unrecognised atom: a payload starting at offset 16 with size 100 moves
                // the stream to 116, the next tag.
                stream.Position += atSize;
            }
            return true;
        }

        /// <summary>
        /// Moves the filestream to the first TIVA header of a file and checks its channel setting
        /// </summary>
        internal static bool ProceedTo1stChannelHeader(BinaryReader reader)
        {
            var fileType = Encoding.ASCII.GetString(reader.ReadBytes(4));
            if (fileType != "IRAC") { throw new ArgumentException("Corrupt File or Not a IRAC."); }
            reader.ReadUInt32(); // don't care about the file size
            var stream = reader.BaseStream;
            while (stream.Position < stream.Length)
            {
                var atByte = Encoding.ASCII.GetString(reader.ReadBytes(4));
                var atSize = ReadAtomSize(reader);

                switch (atByte)
                {
                    // Same scan as ProceedTo1stHeader, but the TIVA check tests the channel count
                    // instead of the first Plst value.
                    case "TIVA": return ProceedTo1stAdcbHeader(reader);
                }
                stream.Position += atSize;
            }
            return true;
        }

        /// <summary>
        /// Looks for the encrypted header of a file and decrypts it
        /// </summary>
        internal static El_3rd_Header FindEtlData(BinaryReader reader)
        {
            var fileType = Encoding.ASCII.GetString(reader.ReadBytes(4));
            if (fileType != "IRAC") { throw new ArgumentException("Corrupt File or Not a IRAC."); }
            reader.ReadUInt32(); // don't care about the file size
            var stream = reader.BaseStream;
            while (stream.Position < stream.Length)
            {
                var atByte = Encoding.ASCII.GetString(reader.ReadBytes(4));
                var atSize = ReadAtomSize(reader);

                switch (atByte)
                {
                    // Only the first atom with this tag is decrypted; null is returned when the
                    // stream ends without one.
                    case "????": return GetEtlData(reader, atSize);
                }
                stream.Position += atSize;
            }
            return null;
        }

        /// <summary>
        /// The size is read as a signed Int32, so a dword with its high bit set is negative and is
        /// rejected before it can be added to Position.
        /// </summary>
        private static int ReadAtomSize(BinaryReader reader)
        {
            var size = reader.ReadInt32();
            if (size < 0) { throw new ArgumentException("Corrupt File or Not a IRAC."); }
            return size;
        }

        /// <summary>
        /// Clamps a requested count to the bytes left, so 100 requested with 40 remaining gives 40,
        /// and a position past the end gives 0.
        /// </summary>
        private static int AvailableBytes(BinaryReader reader, int count)
        {
            var stream = reader.BaseStream;
            var remaining = Math.Max(0L, stream.Length - stream.Position);
            return (int)Math.Min(count, remaining);
        }


        /// <summary>
        /// Expects a tag, an ignored size, "WAVE", then a size dword whose block is skipped whole,
        /// then an "sDAT" tag and size. The sDAT payload is walked as 12-byte entries: a four-byte
        /// type and eight more bytes.
        /// </summary>
        private static bool ProceedTo1stAdcbMiCh(BinaryReader reader)
        {
            var head = Encoding.ASCII.GetString(reader.ReadBytes(4));
            // A RIFF tag here is treated as the mark of older firmware and gets its own message.
            if (head == "RIFF") { throw new ArgumentException("Firmware Version older than 2.32 is invalid."); }
            if (head != "????") { throw new ArgumentException("Missing Senet Header."); }
            reader.ReadUInt32(); // don't care about the atom size
            string waveType = Encoding.ASCII.GetString(reader.ReadBytes(4));
            if (waveType != "WAVE") { throw new ArgumentException("No [WAVE] tag found."); }
            var adcbSize = reader.ReadUInt32();
            var stream = reader.BaseStream;
            stream.Position += adcbSize;

            var sDAT = Encoding.ASCII.GetString(reader.ReadBytes(4));
            if (sDAT != "sDAT")
                throw new ArgumentException("Corrupt File or Not a TIM2.");
            adcbSize = reader.ReadUInt32();

            // Each entry takes 12 of the counted sDAT bytes; with size 30 the counter goes 30, 18,
            // 6, so two entries are read. The >= 12 test also keeps the unsigned subtraction from
            // wrapping.
            while (adcbSize >= 12u && stream.Position < stream.Length)
            {
                adcbSize -= 12;
                var atomType = Encoding.ASCII.GetString(reader.ReadBytes(4));
                if (atomType == "Plst")
                {
                    // Only the first Plst entry is looked at, and the check passes only when its
                    // first dword is 1.
                    var firstType = reader.ReadUInt32();
                    return firstType == 1u;
                }
                else
                {
                    // A non-Plst entry has had only its tag read, so its other 8 bytes are skipped
                    // to reach the next entry.
                    stream.Position += 8L;
                }
            }

            // With no Plst entry the check passes.
            return true;
        }


        private static bool ProceedTo1stAdcbHeader(BinaryReader reader)
        {
            var head = Encoding.ASCII.GetString(reader.ReadBytes(4));
            if (head == "RIFF") { throw new ArgumentException("Firmware Version older than 2.32 is invalid."); }
            if (head != "????") { throw new ArgumentException("Missing Senet Header."); }
            reader.ReadUInt32(); // don't care about the atom size
            string waveType = Encoding.ASCII.GetString(reader.ReadBytes(4));
            if (waveType != "WAVE") { throw new ArgumentException("No [WAVE] tag found."); }
            var adcbSize = reader.ReadUInt32();
            var stream = reader.BaseStream;
            stream.Position += adcbSize;

            var sDAT = Encoding.ASCII.GetString(reader.ReadBytes(4));
            if (sDAT != "sDAT")
                throw new ArgumentException("Corrupt File or Not a TIM2.");
            adcbSize = reader.ReadUInt32();

            while (adcbSize >= 12u && stream.Position < stream.Length)
            {
                adcbSize -= 12;
                var atomType = Encoding.ASCII.GetString(reader.ReadBytes(4));
                if (atomType == "Plst")
                {
                    var channels = reader.ReadUInt32();

                    // A channel count of 1 or 2 is accepted; anything else fails.
                    return channels == 1u || channels == 2u;
                }
                else
                {
                    stream.Position += 8L;
                }
            }

            // Unlike ProceedTo1stAdcbMiCh, having no Plst entry here counts as failure.
            return false;
        }

        /// <summary>
        /// Parses a 3rd-party ETL file for a 3rd-party header.
        /// The 3rd-party header's position within the file is variable, so we check
        /// the tag of every section and read the ones we know.
        /// </summary>
        internal static El_3rd_Header Check3rdPartyHeader(BinaryReader reader)
        {
            var fileType = Encoding.ASCII.GetString(reader.ReadBytes(4));
            if (fileType != "IRAC") { throw new ArgumentException("Corrupt File or Not a IRAC."); }
            reader.ReadUInt32(); // don't care about the file size

            var header = new El_3rd_Header();
            // Channels starts empty so callers get a non-null array even when no atom fills it;
            // Data stays null on this path.
            header.Channels = new string[] { };

            var stream = reader.BaseStream;
            while (stream.Position < stream.Length)
            {
                var atomType = Encoding.ASCII.GetString(reader.ReadBytes(4));
                var atomSize = ReadAtomSize(reader);

                switch (atomType)
                {
                    // These cases use continue to bypass the generic skip, because each reader
                    // leaves the stream at the atom's end itself. A repeated tag overwrites
                    // earlier fields.
                    case "TIVA": ReadTIVA(reader, atomSize, header); continue;
                    case "DATA": GetETLChannelsData(reader, atomSize, header); continue;
                    case "DSub": GetMediaPlayerChannelData(reader, atomSize, header); continue;
                }
                stream.Position += atomSize;
            }

            return header;
        }


        /// <summary>
        /// Reads a TIVA atom, checks the firmware version it was written with
        /// and moves the filestream to the end of the atom.
        /// </summary>
        private static void ReadTIVA(BinaryReader reader, int size, El_3rd_Header header)
        {
            // Same tag, size and WAVE checks as in ProceedTo1stAdcbMiCh.
            var byte0 = reader.ReadBytes(4);
            var head0 = Encoding.ASCII.GetString(byte0);
            if (head0 == "RIFF") { throw new ArgumentException("Firmware Version older than 2.32 is invalid."); }
            if (head0 != "????") { throw new ArgumentException("Missing Senet Header."); }

            reader.ReadUInt32(); // don't care about section size
            var byte1 = reader.ReadBytes(4);
            var head1 = Encoding.ASCII.GetString(byte1);
            if (head1 != "WAVE") { throw new ArgumentException("No [WAVE] tag found."); }
            // These three dwords, together with the tag, size and WAVE fields, make up the 24
            // bytes counted at the skip below.
            reader.ReadUInt32();
            reader.ReadUInt32();
            reader.ReadUInt32();
            // The text is stripped of trailing NULs, split at spaces, and the first word loses its
            // first character. A first word of one prefix character plus "2.41" gives Version
            // 2.41, which passes; "2.5" parses as minor 5 and is rejected as below 2.32. A
            // malformed number makes the Version constructor throw.
            var verBytes = reader.ReadBytes(12);
            var verString = Encoding.ASCII.GetString(verBytes);

            var splitVer = verString.TrimEnd(new char[] { '\0' }).Split(' ');
            var splitVer2 = splitVer.ElementAt(0);
            var firmwareVer = splitVer2.Substring(1);
            var firmwareVersion = new Version(firmwareVer);
            if (firmwareVersion < new Version(2, 32)) { throw new ArgumentException("Firmware Version older than 2.32 is invalid."); }
            if (firmwareVersion == new Version(2, 40)) { throw new ArgumentException("Firmware Version of 2.40 is invalid."); }

            // Stores the whole first word, prefix included, not the parsed version.
            header.Firmware = splitVer2;

            // The atom must be at least as long as the 36 bytes already read.
            if (size < 24 + 12) { throw new ArgumentException("Corrupt File or Not a IRAC."); }
            var stream = reader.BaseStream;
            // Moves past the rest of the atom: a size of 100 with 36 bytes read skips 64.
            stream.Position += size - 24 /* rest of tiva dwords */ - 12; // we've read the last 12 bytes of the data already
        }

        /// <summary>
        /// Decodes the box type from the data of an atom
        /// </summary>
        private static void GetETLChannelsData(BinaryReader reader, int size, El_3rd_Header header)
        {
            // Each payload byte at index i is shifted by 47 + 15*i mod 256; for example byte 16 at
            // index 2 becomes 16 + 47 + 30 = 93. The result is read as ASCII.
            var sn = reader.ReadBytes(AvailableBytes(reader, size));
            for (var index = 0; index < sn.Length; index++)
            {
                var byteBlock = sn[index];
                sn[index] = (byte)((byteBlock + 47 + 15 * index) % 256);
            }
            header.BoxType = Encoding.ASCII.GetString(sn);
        }

        private static void GetMediaPlayerChannelData(BinaryReader reader, int size, El_3rd_Header header)
        {
            var stream = reader.BaseStream;
            // pos marks the atom's end. Records are 8 bytes of tags plus 504 more, so each
            // unmatched record costs 512 bytes.
            var pos = stream.Position + size;

            while (stream.Position < pos)
            {
                var tag = Encoding.ASCII.GetString(reader.ReadBytes(4));
                var twoRIFF = Encoding.ASCII.GetString(reader.ReadBytes(4));
                if (tag != "DISP" || twoRIFF != "2RIF")
                {
                    stream.Position += 504; // skip this section
                }
                else
                {
                    var unknown = reader.ReadSingle();
                    var flags = reader.ReadUInt32();

                    // Unpacks the DOS/FAT packed date and time: bits 31-25 are years since 1980,
                    // 24-21 the month, 20-16 the day, 15-11 the hour, 10-5 the minute and 4-0 the
                    // seconds halved. A year field of 44 gives 2024. A zero month or day makes the
                    // DateTime constructor throw.
                    var startblock = reader.ReadUInt32();
                    var year = 1980u + (startblock >> 25);
                    var month = (startblock << 7) >> 28;
                    var day = (startblock << 11) >> 27;
                    var hour = (startblock << 16) >> 27;
                    var min = (startblock << 21) >> 26;
                    var sec = ((startblock << 27) >> 27) * 2;
                    var startdate = new DateTime((int)year,(int)month,(int)day,(int)hour,(int)min, (int)sec);
                    // hh with tt gives 12-hour time plus an AM/PM designator; "/" and ":" become
                    // the current culture's separators.
                    header.StartDate = startdate.ToString(@"yyyy/MM/dd hh:mm:ss tt");

                    // Integer division truncates, so 12345 frames become 1234 seconds.
                    var frames = reader.ReadUInt32() / 10; // number of 100ms data frames

                    TimeSpan span = new TimeSpan(0,0,0,(int)frames);
                    var enddate = startdate + span;

                    header.EndDate = enddate.ToString(@"yyyy/MM/dd hh:mm:ss tt");
                    // Jumps to the atom's end, however much of the record was read.
                    stream.Position = pos;
                    return;
                }
            }
            // Reached when the atom ends before a record with both tags.
            throw new ArgumentException("No [DISP RIFF s1RA] sequence found.");
        }

        internal static El_3rd_Header GetEtlData(BinaryReader reader, int size)
        {
            var Header = new El_3rd_Header();
            var stream = reader.BaseStream;
            var pos = stream.Position;
            // Keeps a raw copy of the payload, then rewinds so the same bytes can be parsed.
            Header.Data = reader.ReadBytes(AvailableBytes(reader, size));
            stream.Position = pos;
            var index = reader.ReadUInt32();
            
            // The first payload dword picks the scheme, and only 1 is handled.
            if (index != 1u)
            {
                throw new NotImplementedException("File uses an unidentified encryption scheme.");
            }

            var key = Convert.FromBase64String("AAAAAAAAAAA=")
                .Concat(Convert.FromBase64String("AAAAAAAAAAA="))
                .Concat(Convert.FromBase64String("AAAAAAAAAAA="))
                .Concat(Convert.FromBase64String("AAAAAAAAAAA=")).ToArray();
            // The key is the four Base64 pieces joined in order.
            var rj256 = new Rijndael256(256, ref key);

            // The ciphertext is whatever follows the 4-byte scheme id within the atom.
            var eSub = reader.ReadBytes(AvailableBytes(reader, size - 4));
            var output = new byte[eSub.Length];

            // Walks 16-byte blocks from the last down to index 1, decrypting each and XORing it
            // with the ciphertext block before it, as in CBC mode. With 100 bytes there are 6 full
            // blocks, j runs 5 to 1, and bytes 96-99 stay zero.
            for (var j = (output.Length / 16) - 1; j > 0; j--)
            {
                rj256.DecryptBlock(eSub, j * 16, 16, output, j * 16);

                for (var k = 0; k < 16; k++)
                {
                    output[k + j * 16] = (byte)(output[k + j * 16] ^ eSub[k + (j - 1) * 16]);
                }
            }

            // Block 0 is decrypted last and is not XORed with anything.
            rj256.DecryptBlock(eSub, 0, 16, output, 0);

            // Skips the first 16 plaintext bytes. The fields then sit at fixed sizes of 4, 12, 20,
            // 20, 7 and 1 bytes, plus 2 bytes per channel; reading past the end throws.
            using (var subReader = new BinaryReader(new MemoryStream(output, 16, output.Length - 16)))
            {
                Header.index = subReader.ReadUInt32();
                Header.BoxType = Encoding.ASCII.GetString(subReader.ReadBytes(12));
                Header.StartDate = Encoding.ASCII.GetString(subReader.ReadBytes(20));
                Header.EndDate = Encoding.ASCII.GetString(subReader.ReadBytes(20));
                // Only Firmware has its trailing NULs trimmed; the other strings keep their
                // padding.
                Header.Firmware = Encoding.ASCII.GetString(subReader.ReadBytes(7)).TrimEnd(new char[] { '\0' });
                var channels = subReader.ReadByte();
                // The count is a single byte, so there are 0 to 255 two-character channel names.
                Header.Channels = new string[channels];
                for (var i = 0; i < channels; i++)
                    Header.Channels[i] = Encoding.ASCII.GetString(subReader.ReadBytes(2));
            }
            return Header;
        }
    }
}
