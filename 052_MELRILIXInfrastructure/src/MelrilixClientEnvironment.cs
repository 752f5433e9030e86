/*
 * Works out where the client keeps its per-user and shared data. The static constructor reads the
 * OPInstall app setting once, turns it into a Platform folder name, creates the local data folder
 * and caches a table that maps every Environment.SpecialFolder value to a path. The lookup methods
 * read only that cached table. Its two application-data entries end in the app folder plus
 * Platform, and the per-product lookup can add a product subfolder under them.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Text;

namespace MELRILIX.Infrastructure
{
    /// <summary>
    /// Resolves hosted or on-premise once, at type load, and builds every folder path from that
    /// choice. Setting MelrilixClientInstallationType or Platform later does not rebuild
    /// CurrentPath or the folder table.
    /// </summary>
    public static class MelrilixClientEnvironment
    {
        public enum MelrilixInstallationType
        {
            SaaS,
            OnPremise
        }

        /// <summary>
        /// Member names become subfolder names in GetMelrilixSpecialFolderPerProduct, so renaming a
        /// member moves that product's folder.
        /// </summary>
        public enum MelrilixWorkProduct
        {
            General,
            FAM,
            Tax,
            Project,
            Practice,
            Document,
            SupportTools,
            Portal,
            Reports,
            WorkStreamPremier,
            PulseWebsite,
            EFileManager,
            ClientPremier,
            GLDirect,
            TaxNotebook,
            DocumentStorage,
            TaxDataImportExport,
            BatchExtenIndividual,
            BatchExtenBusiness,
            ClientImportUtility,
            EncryptionKey,
            SegregatedDB
        }

        private static Dictionary<Environment.SpecialFolder, string> MelrilixSystemFolderPaths
        {
            get { return melrilixSystemFolderPaths; }
            set { melrilixSystemFolderPaths = GetMelrilixSystemFolderPaths(); }
        }

        private static Dictionary<Environment.SpecialFolder, string> melrilixSystemFolderPaths = new Dictionary<Environment.SpecialFolder, string>();

        public static MelrilixInstallationType MelrilixClientInstallationType { get; set; }
        public static string Platform { get; set; }
        public static string CurrentPath { get; set; }

        /// <summary>
        /// These strings are the last folder level of the app data paths and match the
        /// MelrilixInstallationType member names.
        /// </summary>
        private const string SAAS = "SaaS";
        private const string ON_PREMISE = "OnPremise";
        private const string APP_NAME_FOLDER = @"ELDETEC\ProSystem FX\";


        static MelrilixClientEnvironment()
        {
            bool fIsInstalledOnPremise;
            // A missing or unparsable setting falls back to SaaS; bool.TryParse accepts "true" or
            // "false" in any letter case, so "True" gives OnPremise while "1" or "yes" gives SaaS.
            if (bool.TryParse(ConfigurationManager.AppSettings["OPInstall"], out fIsInstalledOnPremise))
            {
                MelrilixClientInstallationType = fIsInstalledOnPremise ? MelrilixInstallationType.OnPremise : MelrilixInstallationType.SaaS;
            }
            else
            {
                MelrilixClientInstallationType = MelrilixInstallationType.SaaS;
            }

            // Platform must be set before GetMelrilixSystemFolderPaths runs at the end, since
            // CurrentPath and both application-data table entries append it; an OnPremise install,
            // for example, yields a CurrentPath ending in the app folder followed by OnPremise.
            Platform = MelrilixClientInstallationType == MelrilixInstallationType.SaaS ? SAAS : ON_PREMISE;
            CurrentPath = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData), System.IO.Path.Combine(APP_NAME_FOLDER, Platform));

            // make sure that the directory path exists, if not create the folder
            if (Directory.Exists(CurrentPath) == false)
            {
                // CreateDirectory also builds any missing parent folders; only the local path is
                // created here, not the common application-data one.
                Directory.CreateDirectory(CurrentPath);
            }

            melrilixSystemFolderPaths = GetMelrilixSystemFolderPaths();
        }

        public static string GetMelrilixSpecialFolder(Environment.SpecialFolder folder)
        {
            // Every enum value is added to the table, so this lookup throws KeyNotFoundException
            // only for a value cast outside the enum.
            return MelrilixSystemFolderPaths[folder];
        }

        public static string GetMelrilixSpecialFolderPerProduct(Environment.SpecialFolder folder, MelrilixWorkProduct product)
        {
            // Example: Tax with CommonApplicationData gives the shared app path plus a Tax folder,
            // while Tax with Desktop, or General with any folder, gives the plain cached path.
            if (product != MelrilixWorkProduct.General
                && (folder == Environment.SpecialFolder.CommonApplicationData
                    || folder == Environment.SpecialFolder.LocalApplicationData))
            {
                return System.IO.Path.Combine(MelrilixSystemFolderPaths[folder], Enum.GetName(typeof(MelrilixWorkProduct), product));
            }
            return MelrilixSystemFolderPaths[folder];
        }

        public static Dictionary<System.Environment.SpecialFolder, string> GetMelrilixSystemFolderPaths()
        {
            var folders = new Dictionary<System.Environment.SpecialFolder, string>();
            foreach (System.Environment.SpecialFolder specialFolder in System.Enum.GetValues(typeof(System.Environment.SpecialFolder)))
            {
                // SpecialFolder has members sharing one value, such as Personal and MyDocuments,
                // so GetValues repeats values and Add would otherwise throw on the second.
                if (!folders.ContainsKey(specialFolder))
                {
                    if (specialFolder == System.Environment.SpecialFolder.CommonApplicationData
                        || specialFolder == System.Environment.SpecialFolder.LocalApplicationData)
                    {
                        folders.Add(specialFolder, System.IO.Path.Combine(System.Environment.GetFolderPath(specialFolder), System.IO.Path.Combine(APP_NAME_FOLDER, Platform)));
                    }
                    else
                    {
                        folders.Add(specialFolder, System.Environment.GetFolderPath(specialFolder));
                    }
                }
            }

            return folders;
        }

        public static string GetMelrilixApplicationLogFolder()
        {
            return MelrilixClientEnvironment.GetMelrilixSpecialFolder(System.Environment.SpecialFolder.LocalApplicationData);
        }

        public static string ToString()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            // Rebuilds the table from the current Platform instead of reading the cache, writing
            // one [folder, path] pair per line.
            foreach (var item in GetMelrilixSystemFolderPaths())
            {
                sb.Append(item.ToString() + "\n");
            }

            return sb.ToString();
        }
    }
}
