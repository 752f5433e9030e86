namespace DataExplorer
{
    /// <summary>
    /// Available languages to print a report in. 
    /// </summary>
    public class AvailableLocalization
    {
        /// <summary>
        /// Null marks the default language, so both fields may be null together.
        /// </summary>
        private string _name;

        /// <summary>
        /// Name of the culture e.g. 'English'
        /// Can be null for a default language
        /// </summary>
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        private string _twoLetterISOLanguageName;

        /// <summary>
        /// ISOLanguage descriptor, e.g. 'en'
        /// Can be null for a default language
        /// </summary>
        public string TwoLetterISOLanguageName
        {
            get { return _twoLetterISOLanguageName; }
            set { _twoLetterISOLanguageName = value; }
        }

        /// <summary>
        /// Returns a string representation of this class, required for
        /// a binding to a combobox
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // A combo box bound to these items shows this text; a null Name shows an empty entry.
            return this.Name;
        }
    }
}
