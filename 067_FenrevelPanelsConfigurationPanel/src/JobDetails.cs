/*
 * Moves the site's contact texts to and from a stream. Serialize writes the header, then the nine
 * texts, and Deserialize reads them back by position in the same order, so the two lists must
 * change together. Nine 41-byte slots give 369 bytes after the header.
 * PanelConfigurationFileWriter serializes the record once to measure it and stores that size in
 * Header.Length.
 */
using System.IO;

namespace Fenrevel.Panels.Configuration.PanelFlash
{
    /// <summary>
    /// The job (site) details: name, four address lines, two phone numbers and two e-mail
    /// addresses, each in a 41-byte slot, in that order after the header.
    /// </summary>
    public sealed class JobDetails : IFlashRecord
    {
        /// <summary>
        /// All nine texts share this slot width, so changing it changes the record's size and the
        /// offset of every later text.
        /// </summary>
        public const int TextLength = 41;

        public FlashHeader Header { get; set; }
        public string Name { get; set; }
        public string AddressLineOne { get; set; }
        public string AddressLineTwo { get; set; }
        public string AddressLineThree { get; set; }
        public string AddressLineFour { get; set; }
        public string PhoneNumberOne { get; set; }
        public string PhoneNumberTwo { get; set; }
        public string EmailOne { get; set; }
        public string EmailTwo { get; set; }

        public void Serialize(Stream stream)
        {
            Header.Serialize(stream);
            foreach (var text in new[] { Name, AddressLineOne, AddressLineTwo, AddressLineThree, AddressLineFour, PhoneNumberOne, PhoneNumberTwo, EmailOne, EmailTwo })
                stream.SerializeString(text, TextLength);
        }

        public void Deserialize(Stream stream)
        {
            // A new header is made before reading, so no header object held from earlier is
            // overwritten.
            Header = new FlashHeader();
            Header.Deserialize(stream);
            Name = stream.DeserializeString(TextLength);
            AddressLineOne = stream.DeserializeString(TextLength);
            AddressLineTwo = stream.DeserializeString(TextLength);
            AddressLineThree = stream.DeserializeString(TextLength);
            AddressLineFour = stream.DeserializeString(TextLength);
            PhoneNumberOne = stream.DeserializeString(TextLength);
            PhoneNumberTwo = stream.DeserializeString(TextLength);
            EmailOne = stream.DeserializeString(TextLength);
            EmailTwo = stream.DeserializeString(TextLength);
        }

        public void Init()
        {
            this.InitFields();
        }
    }
}
