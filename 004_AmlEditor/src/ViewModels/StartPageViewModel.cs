using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Threading.Tasks;
using System.Windows;
using Aml.Editor.MVVMBase;
using Aml.Editor.PlugInManager.Web;
using Aml.Editor.ViewModels.Configuration;

namespace Aml.Editor.ViewModels
{
    /// <summary>
    /// What the editor's web page tells: the published editor version, its download link and news.
    /// </summary>
    [DataContract]
    public class AboutData
    {
        [DataMember]
        public string AutomationMLEditorVersion { get; set; }

        [DataMember]
        public string AutomationMLEditorDownloadLink { get; set; }

        [DataMember]
        public List<Localizable> NewsItems { get; set; } = new List<Localizable>();
    }

    /// <summary>
    /// The start page: the model catalog, its categories and the news, read as JSON from the
    /// locations of the settings StartPageAbout, StartPageCatalog and StartPageCategories.
    /// </summary>
    public class StartPageViewModel : ViewModelBase
    {
        private static ModelCategoriesCatalog _categories;

        /// <summary>
        /// Raised when the start data has been read.
        /// </summary>
        public event EventHandler ModelDataLoaded;

        public AboutData About { get; private set; }

        public ModelCatalog Catalog { get; private set; }

        /// <summary>
        /// True when the web page names an editor version.
        /// </summary>
        public static bool IsUpdateAvailable => !string.IsNullOrEmpty(UpdatedVersion);

        /// <summary>
        /// The editor version that the web page names.
        /// </summary>
        public static string UpdatedVersion { get; private set; }

        /// <summary>
        /// The page of the AutomationML downloads.
        /// </summary>
        public static string AutomationMLDownloadPage => Properties.Settings.Default.AutomationMLDownloadPage;

        /// <summary>
        /// The description of a model category, or the category itself when none is known.
        /// </summary>
        public static string CategoryDescription(string category) =>
            _categories?.ModelCategories?.FirstOrDefault(c => c.Type == category)?.Description ?? category;

        /// <summary>
        /// Tells that a linked location cannot be read.
        /// </summary>
        public static void AccessToLinkedDataNotPossible(string location)
        {
            MessageBox.Show($"The linked data {location} is not accessible.", "AutomationML Editor", MessageBoxButton.OK, MessageBoxImage.Warning);
        }

        /// <summary>
        /// Reads the start data; ModelDataLoaded is raised when it has been read.
        /// </summary>
        public async void ReadData()
        {
            var settings = Properties.Settings.Default;
            About = await Read<AboutData>(settings.StartPageAbout);
            Catalog = await Read<ModelCatalog>(settings.StartPageCatalog);
            _categories = await Read<ModelCategoriesCatalog>(settings.StartPageCategories);
            MainViewModel.IsOffline = About is null;
            UpdatedVersion = About?.AutomationMLEditorVersion;
            if (Catalog?.Models != null)
            {
                Catalog.InitParts();
            }

            RaisePropertyChanged(nameof(About));
            RaisePropertyChanged(nameof(Catalog));
            ModelDataLoaded?.Invoke(this, EventArgs.Empty);
        }

        private static async Task<T> Read<T>(string location) where T : class
        {
            if (string.IsNullOrEmpty(location))
            {
                return null;
            }

            T result = null;
            await WebAccess.DownloadStream(location, stream =>
            {
                try
                {
                    result = (T)new DataContractJsonSerializer(typeof(T)).ReadObject(stream);
                }
                catch (SerializationException)
                {
                    result = null;
                }
            }, null);
            return result;
        }
    }
}
