/*
 * Binds one external reference for editing during import, exposing its path as Reference with
 * change notification and IDataErrorInfo validation. A Reference value is valid if it names an
 * existing file. Otherwise it is valid if the libraries the reference's alias points into already
 * exist in TargetDocument, and that result is also stored in AliasIsResolvedWithExistingLibrary.
 * ExternalReference must be set before Reference is assigned, and TargetDocument before validation
 * can reach the library check.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using Aml.Engine.CAEX;
using Aml.Engine.CAEX.Extensions;
using Aml.Engine.Services.Interfaces;

namespace Aml.Editor.ViewModels.CAEXEditors
{
    public class ExternalReferenceImportModel : INotifyPropertyChanged, IDataErrorInfo
    {
        private bool _aliasIsResolvedWithExistingLibrary;
        private string _reference;

        public string this[string columnName]
        {
            get
            {
                // An empty Reference reports no error; only a non-empty path that fails validation
                // does.
                if ("Reference" == columnName && !string.IsNullOrEmpty(Reference) && !ValidateReference())
                {
                    return "Reference not found! Edit the displayed Filepath.";
                }
                return "";
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public bool AliasIsResolvedWithExistingLibrary
        {
            get => _aliasIsResolvedWithExistingLibrary;

            set
            {
                if (_aliasIsResolvedWithExistingLibrary == value)
                {
                    return;
                }

                _aliasIsResolvedWithExistingLibrary = value;
                OnPropertyChanged("AliasIsResolvedWithExistingLibrary");
            }
        }

        /// <summary>
        /// Errors are reported only per column through the indexer, never for the object as a
        /// whole.
        /// </summary>
        public string Error => "";

        public ExternalReferenceType ExternalReference { get; set; }

        public string Reference
        {
            get => _reference;

            set
            {
                if (_reference == value)
                {
                    return;
                }

                _reference = value;
                // Writes through to the underlying reference, so the edited text becomes its Path.
                ExternalReference.Path = value;
                OnPropertyChanged("Reference");
            }
        }

        public CAEXDocument TargetDocument { get; internal set; }

        private void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Because this is reached from the indexer, a binding's validation updates
        /// AliasIsResolvedWithExistingLibrary; when the file exists, that flag keeps its previous
        /// value.
        /// </summary>
        private bool ValidateReference()
        {
            if (File.Exists(_reference))
            {
                return true;
            }
            AliasIsResolvedWithExistingLibrary = ReferenceIsLoadedInDocument();
            return AliasIsResolvedWithExistingLibrary;
        }

        internal bool ReferenceIsLoadedInDocument()
        {
            // The document is the one holding the ExternalReference node; without one, the alias
            // cannot be checked and the result is false.
            var referencedDocument = CAEXDocument.Document(ExternalReference.Node);
            if (referencedDocument == null)
            {
                return false;
            }

            var refs = MainViewModel.LookupService
                .ElementsWithAliasReference(referencedDocument.CAEXFile, ExternalReference.Alias).ToList();

            // No element uses the alias, so there is nothing left to resolve and the reference
            // counts as loaded.
            if (!refs.Any())
            {
                return true;
            }

            // Each reference value's name at index 1 of its path parts must equal the name of some
            // class library in TargetDocument.
            return refs.Select(AliasRefSelector(referencedDocument))
                .All(LibraryNamePredicate());

            System.Func<ICAEXReference, string> AliasRefSelector(CAEXDocument caexDocument)
            {
                return (aliasRef =>
                {
                    var pathParts = aliasRef.ReferenceAttributeValue.PathPartObjectNames(caexDocument.Schema);
                    return pathParts.ElementAt(1);
                });
            }

            System.Func<string, bool> LibraryNamePredicate()
            {
                return (libName => ClassLibraries(TargetDocument).Any(r => r.Name == libName));
            }
        }

        /// <summary>
        /// Yields role class, interface class and system unit class libraries, in that order; it
        /// runs again on each enumeration, once per checked reference.
        /// </summary>
        internal static IEnumerable<CAEXObject> ClassLibraries(CAEXDocument document)
        {
            foreach (var role in document.CAEXFile.RoleClassLib)
            {
                yield return role;
            }

            foreach (var interfaceClassLib in document.CAEXFile.InterfaceClassLib)
            {
                yield return interfaceClassLib;
            }

            foreach (var systemUnitClassLib in document.CAEXFile.SystemUnitClassLib)
            {
                yield return systemUnitClassLib;
            }
        }
    }
}
