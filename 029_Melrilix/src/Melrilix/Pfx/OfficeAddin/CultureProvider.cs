/*
 * Supplies culture names from the application's appSettings, falling back to US English when a key
 * is absent.
 */
using System;
using System.Configuration;

namespace Melrilix.Pfx.OfficeAddin
{
    public static class CultureProvider
    {
        public const string ENGLISH_US = "en-US";
        public const string ENGLISH_CANADA = "en-CA";
        public static String CultureName
        {
            get
            {
                // Only a missing key gives the default; a key present with an empty value returns
                // the empty string.
                return ConfigurationManager.AppSettings["CultureName"] == null ? ENGLISH_US : ConfigurationManager.AppSettings["CultureName"].ToString();
            }
        }

        public static String ProductCultureName
        {
            get
            {
                // Read separately from CultureName, so the two settings can differ, with the same
                // US English default.
                return ConfigurationManager.AppSettings["ProductCultureName"] == null ? ENGLISH_US : ConfigurationManager.AppSettings["ProductCultureName"].ToString();
            }
        }
    }
}
