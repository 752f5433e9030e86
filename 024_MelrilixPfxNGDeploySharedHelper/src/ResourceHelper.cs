/*
 * Copies resources embedded in an assembly either to files in a directory or out as a stream. Both
 * public methods find a resource the same way: they compare a requested name, trimmed and
 * lower-cased, against the end of each manifest resource name and take the first one that matches.
 * ExtractResources writes each match to disk through CopyFile, and fails on the first name it
 * cannot find. ExtractResourceStream returns the matching stream to the caller instead.
 */
using System;
using System.IO;
using System.Reflection;

namespace Melrilix.Pfx.NGDeploy.Shared.Helper
{
    /// <summary>
    /// Provides methods for extracting resources.
    /// </summary>
    public static class ResourceHelper
    {
        /// <summary>
        /// Extracts the resources to a specified directory.
        /// </summary>
        /// <param name="outputDirectory">Path of the directory to extract resources into.</param>
        /// <param name="assembly">Assembly containing embedded resources.</param>
        /// <param name="resourceFileNames">List of resource file names to be extracted.</param>
        public static void ExtractResources(string outputDirectory, Assembly assembly, params string[] resourceFileNames)
        {
            // The manifest names are fetched once and reused for every requested name.
            string[] manifestResourceNames = assembly.GetManifestResourceNames();
            foreach (string resourceName in resourceFileNames)
            {
                // Matching ignores case and surrounding spaces. The output file name on the next
                // write, however, uses the requested name exactly as passed.
                string resourceNameLower = resourceName.Trim().ToLower();
                bool resourceFound = false;
                foreach (string manifestResourceName in manifestResourceNames)
                {
                    // This is a suffix test, so "Setup.xml" matches "App.Resources.Setup.xml" and
                    // also "App.OldSetup.xml". Whichever appears first in manifest order wins.
                    if (manifestResourceName.Trim().ToLower().EndsWith(resourceNameLower))
                    {

                        CopyFile(assembly.GetManifestResourceStream(manifestResourceName), Path.Combine(outputDirectory, resourceName));
                        resourceFound = true;
                        break;
                    }
                }

                // Names are handled in order, so files for names earlier in the list are already
                // written when a later one fails.
                if (!resourceFound)
                {
                    throw new ApplicationException("Resource not found: " + resourceName);
                }
            }
        }

        /// <summary>
        /// Extracts the resource into stream.
        /// </summary>
        /// <param name="assembly">The assembly.</param>
        /// <param name="resourceFileName">Name of the resource file.</param>
        /// <returns></returns>
        public static Stream ExtractResourceStream(Assembly assembly, string resourceFileName)
        {
            // Uses the same suffix lookup as ExtractResources. The returned stream belongs to the
            // caller, who has to dispose it.
            string[] manifestResourceNames = assembly.GetManifestResourceNames();

            string resourceNameLower = resourceFileName.Trim().ToLower();

            foreach (string manifestResourceName in manifestResourceNames)
            {
                if (manifestResourceName.Trim().ToLower().EndsWith(resourceNameLower))
                {
                    // Returns at the first match, so later candidates with the same suffix are
                    // never reached.
                    return assembly.GetManifestResourceStream(manifestResourceName);
                }
            }
            throw new ApplicationException("Resource not found: " + resourceFileName);
        }

        /// <summary>
        /// Copies the file.
        /// </summary>
        /// <param name="resourceStream">The resource stream.</param>
        /// <param name="fileName">Name of the file.</param>
        private static void CopyFile(Stream resourceStream, string fileName)
        {
            BinaryReader reader = null;
            FileStream fileStream = null;
            BinaryWriter binaryWriter = null;

            try
            {
                // Any existing file is deleted first, and FileMode.Create on the next lines also
                // truncates. The target always ends up with only the resource bytes.
                if (File.Exists(fileName))
                {
                    File.Delete(fileName);
                }

                reader = new BinaryReader(resourceStream);
                fileStream = new FileStream(fileName, FileMode.Create);
                binaryWriter = new BinaryWriter(fileStream);

                // The buffer is sized from the stream's Length, so the resource stream must
                // support Length.
                byte[] buffer = new byte[resourceStream.Length];
                resourceStream.Read(buffer, 0, buffer.Length);

                binaryWriter.Write(buffer);
            }
            finally
            {
                // Closing the BinaryReader also closes the resource stream passed in, so callers
                // cannot reuse that stream afterwards.
                if (reader != null)
                {
                    reader.Close();
                }

                if (binaryWriter != null)
                {
                    binaryWriter.Close();
                }

                if (fileStream != null)
                {
                    fileStream.Close();
                    fileStream.Dispose();
                }
            }
        }
    }
}
