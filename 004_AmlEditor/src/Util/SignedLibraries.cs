using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Linq;
using Aml.Engine.CAEX;

namespace Aml.Tools.Licensing
{
    /// <summary>
    /// The signed libraries: a library whose name and content match an entry of the catalog of
    /// the standard's libraries does not count against the object limits of an unlicensed editor.
    /// Every other library is user-defined. The catalog starts empty, so until standard libraries
    /// are entered every library counts.
    /// </summary>
    public class SignedLibraries
    {
        /// <summary>
        /// The catalog of signed libraries: library name and the SHA-256 of its XML content.
        /// </summary>
        public static Dictionary<string, string> LibraryCatalog { get; } = new Dictionary<string, string>();

        /// <summary>
        /// True when the element stands in a library of the given tag (RoleClassLib,
        /// SystemUnitClassLib, InterfaceClassLib, AttributeTypeLib) that is not a signed one.
        /// </summary>
        public bool IsElementOfUserDefinedLibrary(string libraryTag, CAEXObject element)
        {
            var library = element?.Node.AncestorsAndSelf().FirstOrDefault(e => e.Name.LocalName == libraryTag);
            if (library == null)
            {
                return false;
            }

            return !(LibraryCatalog.TryGetValue((string)library.Attribute("Name") ?? "", out var hash)
                     && hash == Hash(library));
        }

        private static string Hash(XElement library)
        {
            using (var sha = SHA256.Create())
            {
                return Convert.ToBase64String(sha.ComputeHash(Encoding.UTF8.GetBytes(library.ToString(SaveOptions.DisableFormatting))));
            }
        }
    }
}
