using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Runtime.Serialization;
using Aml.Engine.CAEX;

namespace Aml.Editor.ViewModels.Configuration
{
    /// <summary>
    /// The kinds of parts of a catalog model.
    /// </summary>
    public enum ModelPartTypeEnum
    {
        AMLDocument,
        AMLLibrary,
        AMLContainer,
        Documentation
    }

    /// <summary>
    /// The model categories of the catalog.
    /// </summary>
    public enum ModelTypeEnum
    {
        Example,
        Library,
        Template
    }

    /// <summary>
    /// A part of a catalog model: a document, library, container or documentation at Location, for
    /// one CAEX version.
    /// </summary>
    [DataContract]
    public class ModelPart : Localizable, INotifyPropertyChanged
    {
        private bool _isSelected;

        public event PropertyChangedEventHandler PropertyChanged;

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public ModelPartTypeEnum PartType { get; set; }

        /// <summary>
        /// The CAEX version, such as "CAEX 2.15" or "CAEX 3.0".
        /// </summary>
        [DataMember]
        public string CAEXVersion { get; set; }

        public Model Model { get; set; }

        public int GroupID { get; set; }

        public bool IsSelected
        {
            get => _isSelected;
            set
            {
                _isSelected = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsSelected)));
            }
        }

        public bool IsDocument => PartType == ModelPartTypeEnum.AMLDocument || PartType == ModelPartTypeEnum.AMLContainer;

        public bool IsAML => PartType != ModelPartTypeEnum.Documentation;

        /// <summary>
        /// A document that the editor opens for editing.
        /// </summary>
        public bool IsEditableAML => IsDocument;

        /// <summary>
        /// Opens the part's entry (Location) of a downloaded archive as the editor's document.
        /// </summary>
        internal void LoadFromZipArchiveContent(Stream stream)
        {
            using (var zip = new ZipArchive(stream, ZipArchiveMode.Read, true))
            {
                var entry = zip.Entries.FirstOrDefault(e => string.Equals(e.FullName.Replace('\\', '/'), Location?.Replace('\\', '/'), StringComparison.OrdinalIgnoreCase));
                if (entry == null)
                    return;
                using (var content = entry.Open())
                {
                    var memory = new MemoryStream();
                    content.CopyTo(memory);
                    memory.Position = 0;
                    LoadAsDocument(memory);
                }
            }
        }

        /// <summary>
        /// Opens the downloaded part as the editor's document.
        /// </summary>
        internal void LoadAsDocument(Stream stream)
        {
            MainViewModel.Instance.View.Dispatcher.Invoke(() =>
            {
                if (!MainViewModel.Instance.UnloadFile(out _, false, true))
                    return;
                MainViewModel.Instance.CAEXDocument = CAEXDocument.LoadFromStream(stream);
            });
        }
    }

    /// <summary>
    /// The AML parts of a model that share one CAEX version.
    /// </summary>
    public class VersionedPart
    {
        public VersionedPart(string caexVersion, List<ModelPart> parts)
        {
            CAEXVersion = caexVersion;
            Parts = parts;
        }

        public string CAEXVersion { get; }

        public List<ModelPart> Parts { get; }
    }
}
