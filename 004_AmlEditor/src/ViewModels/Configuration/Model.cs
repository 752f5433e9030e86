/*
 * A catalog entry, serialized by data contract, whose parts are grouped by CAEX version, with one
 * version selected at a time. The document accessors return the document part for the selected
 * version and fall back to any document part. The selected version defaults to the group with the
 * newest part. Changing it raises notifications for every property derived from it. Edit either
 * downloads one selected document directly, or downloads a zip archive into the temp folder and
 * then opens an editable document or merges the selected libraries into a new CAEX document.
 */
using Aml.Editor.ViewModels.CAEXEditors;
using Aml.Editor.ViewModels.Dialogs;
using Aml.Engine.CAEX;
using Aml.Editor.Util;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Runtime.Serialization;
using Aml.Editor.PlugInManager.Web;

namespace Aml.Editor.ViewModels.Configuration
{
	[DataContract]
	public class Model : Localizable, INotifyPropertyChanged
	{
		private VersionedPart _selectedCAEXVersion;

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Only HasParts is refreshed. The catalog calls this after InitParts has set part
		/// selection.
		/// </summary>
		internal void RefreshProperties()
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("HasParts"));
		}

		[DataMember(IsRequired = true)]
		public string Category { get; set; }
		[DataMember(IsRequired = true)]
		public string Description { get; set; }
		/// <summary>
		/// When no version-specific document exists, this falls back to the first document part of
		/// any version.
		/// </summary>
		public ModelPart Document
		{
			get
			{
				if (SelectedCAEXVersion == null)
					return AnyDocument;

				return VersionDocument ?? AnyDocument;
			}
		}

		public ModelPart VersionDocument
		{
			get
			{
				var docs = Parts;
				if (docs == null)
					return null;

				// Document calls this only after checking that SelectedCAEXVersion is not null.
				return docs.FirstOrDefault(p=> p.IsDocument && (p.CAEXVersion == SelectedCAEXVersion.CAEXVersion));
			}
		}

		public ModelPart AnyDocument
		{
			get
			{
				var docs = Parts;
				if (docs == null)
					return null;

				return docs.FirstOrDefault(p => p.IsDocument);
			}
		}

		/// <summary>
		/// Gives each part a back-reference to this model and a shared group id. Parts must not be
		/// null here.
		/// </summary>
		internal void InitParts(int groupId)
		{
			foreach (var part in Parts)
			{
				part.Model = this;
				part.GroupID = groupId;
			}
		}

		public bool HasDocument
		{
			get
			{
				var doc = Document;
				if (doc == null)
					return false;

				var parts = Parts;
				if (parts == null)
					return false;

				return (parts.Any(p=> p.IsDocument));
			}
		}

		/// <summary>
		/// True only when at least one part is an AML part. Other part kinds do not count.
		/// </summary>
		public bool HasParts
		{
			get
			{
				var docs = Parts;
				if (docs == null)
					return false;

				return (docs.Any(p => p.IsAML));
			}
		}

		[DataMember(IsRequired = true)]
		public string Name { get; set; }
		[DataMember]
		public List<ModelPart> Parts { get; set; }
		public List<VersionedPart> PartVersions
		{
			get
			{
				if (Parts == null)
					return new List<VersionedPart>();

				// Groups AML parts by CAEX version and orders the groups by their newest part. If
				// the 3.0 group's latest part is newer than the 2.15 group's latest, 3.0 comes
				// first and becomes the default selection.
				return (from p in Parts
						where p.IsAML
						group p by p.CAEXVersion into g
						orderby g.ToList().Max(p => p.PublishDate) descending
						select new VersionedPart(g.Key, g.ToList())).ToList();
			}
		}

		/// <summary>
		/// Uses the current document's date when one exists, so the shown date follows the selected
		/// CAEX version.
		/// </summary>
		public override DateTime PublishDate
		{
			get
			{
				if (!HasDocument)
					return base.PublishDate;

				var doc = Document;

				return doc?.PublishDate ?? base.PublishDate;
			}
			set
			{
				base.PublishDate = value;
			}
		}

		public VersionedPart SelectedCAEXVersion
		{
			// The getter returns null only when there are no AML parts.
			get => _selectedCAEXVersion ?? PartVersions?.FirstOrDefault();
			set
			{
				_selectedCAEXVersion = value;
				PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(SelectedCAEXVersion)));
				PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Document)));
				PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(SelectedDocuments)));
				PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(PublishDate)));
				PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsRecent)));
			}
		}

		public IEnumerable<ModelPart> SelectedDocuments
		{
			get
			{
				// The query is lazy, so it reflects the selection at the time it is enumerated.
				return (from p in Parts
						where p.IsDocument && (p.CAEXVersion == SelectedCAEXVersion?.CAEXVersion)
						select p);
			}
		}
		private bool IsSingleExternalPartSelected
		{
			get
			{
				Uri uri;
				return (SelectedParts.Count() == 1 &&
					!string.IsNullOrEmpty(SelectedParts.First().Location)
					&& Uri.TryCreate(SelectedParts.First().Location, UriKind.Absolute, out uri));
			}
		}

		private IEnumerable<ModelPart> SelectedParts
		{
			get
			{
				return from p in Parts where p.IsSelected select p;
			}
		}

		/// <summary>
		/// A single selected part with an absolute location is downloaded directly. Otherwise a
		/// .zip location goes through archive extraction, and any other location is downloaded
		/// directly.
		/// </summary>
		public void Edit(string location)
		{
			if (IsSingleExternalPartSelected)
			{
				LoadDocumentFromUri();
				return;
			}

			var ext = Path.GetExtension(location);
			if(ext == ".zip")
			{
				LoadFromArchive();
				return;
			}
			LoadDocumentFromUri();
		}

		/// <summary>
		/// Absolute http or https part locations open in the system's default handler through the
		/// shell. Otherwise only a non-file Location is downloaded, and only when show is true,
		/// into the first document part's zip loader.
		/// </summary>
		public async void Load(string partLocation, bool show = false)
		{
			Uri relativeUri;
			if (!String.IsNullOrEmpty(partLocation) && Uri.TryCreate(partLocation, UriKind.Absolute, out relativeUri))
			{
				if (relativeUri.Scheme == Uri.UriSchemeHttps || relativeUri.Scheme == Uri.UriSchemeHttp)
				{
					Process.Start(new ProcessStartInfo{UseShellExecute = true, FileName = Uri.UnescapeDataString(relativeUri.ToString())});
					return;
				}
			}

			if (String.IsNullOrEmpty(Location))
				return;

			Uri refUri;
			if (!Uri.TryCreate(Location, UriKind.Absolute, out refUri))
				return;

			if (refUri.Scheme != Uri.UriSchemeFile)
			{
				var doc = Parts.FirstOrDefault(p => p.IsDocument);
				if (doc == null)
					return;
				
				if (!show)
					return;
				
				await WebAccess.DownloadStream(Location, doc.LoadFromZipArchiveContent, () => StartPageViewModel.AccessToLinkedDataNotPossible(Location));
			}
		}

		public void Load(string partLocation)
		{
			Load(partLocation, true);
		}

		public async void LoadFromArchive()
		{
			Uri refUri;
			// Stops if the currently open file is not unloaded.
			if (!MainViewModel.Instance.UnloadFile(out _, false, true))
				return;

			if (String.IsNullOrEmpty(Location))
				return;

			if (!Uri.TryCreate(Location, UriKind.Absolute, out refUri))
				return;
			
			if (refUri.Scheme == Uri.UriSchemeFile)
				return;

			await WebAccess.DownloadStream(Location, stream =>
				{
					// Extraction and the following editor calls run on the UI dispatcher thread.
					MainViewModel.Instance.View.Dispatcher.Invoke(() =>
					{
						using (var zip = new ZipArchive(stream, ZipArchiveMode.Read, true))
						{
							// ExtractToDirectory skips files that already exist, so an earlier
							// extraction of the same top-level folder is deleted first. Otherwise
							// stale files would be reopened.
							var root = zip.Entries[0].FullName.Split(new[] { '\\', '/' }).FirstOrDefault();
							if (!String.IsNullOrEmpty(root))
							{
								var rootDir = Path.Combine(Path.GetTempPath(), root);
								if (IsInsideFolder(rootDir, Path.GetTempPath()) && Directory.Exists(rootDir))
									Directory.Delete(rootDir, true);
							}
							ExtractToDirectory(zip, Path.GetTempPath());
							// An editable document takes priority. Library import runs only when
							// no document could be opened.
							if (EditDocument())
								return;

							EditLibraries();
						}
					});
				},
				() => StartPageViewModel.AccessToLinkedDataNotPossible(Location)
			);
		}

		/// <summary>
		/// Http or https locations are downloaded directly. Any other location is treated as
		/// relative to the temp folder where the archive was extracted, and the method returns
		/// false if that file is absent.
		/// </summary>
		private bool EditDocument()
		{
			var doc = SelectedCAEXVersion != null ?
				Parts.FirstOrDefault(p => (p.CAEXVersion == SelectedCAEXVersion.CAEXVersion) && p.IsEditableAML && p.IsSelected) :
				Parts.FirstOrDefault(p => p.IsEditableAML && p.IsSelected);

			if (doc == null)
				return false;

			if (!doc.HasLocation)
				return false;

			Uri refUri;
			if (Uri.TryCreate(doc.Location, UriKind.Absolute, out refUri))
			{
				if (refUri.Scheme == Uri.UriSchemeHttp || refUri?.Scheme == Uri.UriSchemeHttps)
				{
					LoadDocumentFromUri();
					return true;
				}
			}

			var path = Path.Combine(Path.GetTempPath(), doc.Location);

			if (!File.Exists(path))
				return false;

			MainViewModel.Instance.Load(path, true, true);
			return true;
		}

		/// <summary>
		/// Without a selection this defaults to CAEX 2.15. Any version string not starting with
		/// CAEX 2.15 gets a CAEX 3.0 document.
		/// </summary>
		private void EditLibraries()
		{
			var caexVersion = "CAEX 2.15";
			if(this.SelectedCAEXVersion != null)
			{
				caexVersion = this.SelectedCAEXVersion.CAEXVersion;
			}
			var libDialog = new LibraryImportFromMultipleFileViewModel(
				CAEXDocument.New_CAEXDocument(
					caexVersion.StartsWith("CAEX 2.15") ? CAEXDocument.CAEXSchema.CAEX2_15 : CAEXDocument.CAEXSchema.CAEX3_0
					),
				(from lib in Parts.Where(p => (p.PartType == ModelPartTypeEnum.AMLLibrary) && p.IsSelected && p.CAEXVersion == caexVersion).ToArray()
				select (Path.Combine(Path.GetTempPath(), lib.Location), lib.Model.Name)).ToArray()
			);
			MainViewModel.Instance.CAEXDocument = libDialog.TargetDocument;
			MetaDataInformationViewModel.SetAmlEditorMetaInformation(libDialog.TargetDocument.CAEXFile);
			// Ordering by the HasDependencies flag puts files whose libraries have no dependencies
			// (false) before the others. Every library in each file is merged, replaces an
			// existing one and is selected before import.
			foreach (var file in (from f in libDialog.FileImports orderby f.ImportedLibraries.HasDependencies select f).ToList())
			{
				foreach (var lib in file.ImportedLibraries.CAEXObjectCollection.ToList())
				{
					lib.Merge = true;
					if (lib.IsExisting)
						lib.DeleteExisting = true;
					lib.IsSelected = true;
				}
				file.ImportLibraries();
			}
		}

		/// <summary>
		/// Skips directory entries (empty Name), entries that resolve outside the target folder,
		/// and files that already exist.
		/// </summary>
		private static void ExtractToDirectory(ZipArchive zipArchive, string dirToUnzipTo)
		{
			foreach (var item in zipArchive.Entries)
			{
				if (String.IsNullOrEmpty(item.Name))
					continue;

				var path = Path.GetFullPath(Path.Combine(dirToUnzipTo, item.FullName));
				if (!IsInsideFolder(path, dirToUnzipTo))
					continue;

				if (File.Exists(path))
					continue;

				Directory.CreateDirectory(Path.GetDirectoryName(path));
				item.ExtractToFile(path);
			}
		}

		/// <summary>
		/// Appending the separator keeps a sibling such as Temp2 from matching Temp. The comparison
		/// ignores case.
		/// </summary>
		private static bool IsInsideFolder(string path, string folder)
		{
			var baseDir = Path.GetFullPath(folder);
			if (!baseDir.EndsWith(Path.DirectorySeparatorChar.ToString(), StringComparison.Ordinal))
				baseDir += Path.DirectorySeparatorChar;

			return Path.GetFullPath(path).StartsWith(baseDir, StringComparison.OrdinalIgnoreCase);
		}

		private async void LoadDocumentFromUri()
		{
			var caexVersion = "CAEX 2.15";
			if(this.SelectedCAEXVersion != null)
			{
				caexVersion = this.SelectedCAEXVersion.CAEXVersion;
			}
			// Only a selected editable part of the chosen version is loaded. Without one, or
			// without a location, nothing happens.
			var doc = Parts.FirstOrDefault(p => (p.IsEditableAML && p.IsSelected && p.CAEXVersion == caexVersion));
			if (doc == null || !doc.HasLocation)
				return;

			await WebAccess.DownloadStream(doc.Location, doc.LoadAsDocument, () => StartPageViewModel.AccessToLinkedDataNotPossible(doc.Location));
		}
	}
}
