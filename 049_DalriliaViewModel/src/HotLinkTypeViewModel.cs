/*
 * Lets the user pick an existing hot link data source or create a new one, and then opens the
 * matching details dialog. HotLinkDataSourceViewModel lists every source in
 * Forecast.HotLinkDataSourceCollection. Its Add command opens HotLinkTypeViewModel and hands it
 * the parent. On OK that dialog adds a new source to the collection, attaches it to the parent's
 * hot link details, closes every open dialog and opens the Excel or Forecast details dialog. It
 * then asks the parent to re-raise its list and selection. Both classes keep their selection in a
 * field that is filled lazily on first read; setting it back to null makes the next read re-sync
 * from the model.
 */
using Dalrilia.Common;
using Dalrilia.Model;
using Infragistics.Documents.Excel;
using System;
using System.IO;

namespace Dalrilia.ViewModel
{
    /// <summary>
    /// Dialog that asks which kind of new data source to create; it has no model object of its own
    /// and works only through the parent view model passed to the constructor.
    /// </summary>
    public class HotLinkTypeViewModel : DialogViewModel
    {
        private NodeType _hotLinkType;
        private HotLinkDataSourceViewModel _hotLinkDataSourceViewModel;

        public override string EnglishName
        {
            get
            {
                return "Hot Link Type";
            }
        }

        public HotLinkTypeViewModel(HotLinkDataSourceViewModel hotLinkDataSourceViewModel) : base(null)
        {
            _hotLinkDataSourceViewModel = hotLinkDataSourceViewModel;
        }

        public System.Collections.ObjectModel.ObservableCollection<ObjectViewModel<NodeType>> ValidHotLinkTypeVMs
        {
            get
            {
                // Only these two types are offered; OnClosingOk has a branch for each and throws
                // for any other value.
                var ts = new[] { NodeType.NotUsed_HotLinkTypeExcel, NodeType.NotUsed_HotLinkTypeForecast };
                return ViewModelFactory.GetViewModels<ObjectViewModel<NodeType>, NodeType>(ts);
            }
        }

        public ObjectViewModel<NodeType> SelectedHotLinkTypeVM
        {
            get
            {
                // NA means nothing has been chosen yet, so the first read takes the default saved
                // in settings; OnClosingOk overwrites that default with whichever type was used.
                if (_hotLinkType == NodeType.NA)
                {
                    _hotLinkType = Forecast.Settings.DefaultHotLinkType;
                }
                return ViewModelFactory.GetViewModel<ObjectViewModel<NodeType>, NodeType>(_hotLinkType);
            }
            set
            {
                // Only the field changes here; no property change is raised.
                _hotLinkType = value.ModelObject;
            }
        }

        protected override void OnClosingOk()
        {
            HotLinkDataSource hotLinkDataSource = null;
            switch (_hotLinkType)
            {
                case NodeType.NotUsed_HotLinkTypeExcel:
                    // A null path means the file dialog was cancelled: no source is added and the
                    // saved default is left unchanged, but the parent is still refreshed after the
                    // switch.
                    string selectedFile = FileHandler.GetLoadPath("Select Hot Link Data Source File ", FileFilter.EXCEL);
                    if (selectedFile != null)
                    {
                        Forecast.Settings.DefaultHotLinkType = NodeType.NotUsed_HotLinkTypeExcel;
                        // The new source goes into the shared collection before it is attached, so
                        // it shows in the parent's list once RefreshHotLinkSources runs.
                        hotLinkDataSource = Forecast.HotLinkDataSourceCollection.AddItem();
                        hotLinkDataSource.DataSource = selectedFile;
                        _hotLinkDataSourceViewModel.HotLink.HotLinkDetails.HotLinkDataSource = hotLinkDataSource;
                        // Every dialog, the parent list included, is closed before the details
                        // dialog is shown.
                        DialogFactory.CloseAllDialogs();
                        DialogFactory.ShowDialog(new HotLinkDetailsExcelViewModel(_hotLinkDataSourceViewModel.HotLink.HotLinkDetails));
                    }
                    break;

                case NodeType.NotUsed_HotLinkTypeForecast:
                    // Unlike the Excel branch, no file is asked for, and the source is added
                    // without a DataSource.
                    Forecast.Settings.DefaultHotLinkType = NodeType.NotUsed_HotLinkTypeForecast;
                    hotLinkDataSource = Forecast.HotLinkDataSourceCollection.AddItem();
                    _hotLinkDataSourceViewModel.HotLink.HotLinkDetails.HotLinkDataSource = hotLinkDataSource;
                    DialogFactory.CloseAllDialogs();
                    DialogFactory.ShowDialog(new HotLinkForecastDataSourceViewModel(_hotLinkDataSourceViewModel.HotLink.HotLinkDetails));
                    break;

                default:
                    throw new NotImplementedException();
            }
            _hotLinkDataSourceViewModel.RefreshHotLinkSources();
        }

        protected override void OnClosingCancel()
        {
        }

        protected override void OnNext()
        {
        }
    }

    /// <summary>
    /// Dialog for choosing which data source a hot link reads; the hot link is the model object
    /// passed to the constructor and is read back through HotLink.
    /// </summary>
    public class HotLinkDataSourceViewModel : DialogViewModel
    {

        private HotLinkDataSource _selectedHotLinkDataSource;

        public override string EnglishName
        {
            get
            {
                return "Hot Link";
            }
        }

        public IHotLink HotLink
        {
            get { return (IHotLink)ModelObject; }
        }

        public System.Collections.ObjectModel.ObservableCollection<ObjectViewModel<HotLinkDataSource>> HotLinkDataSourcesVM
        {
            get
            {
                return ViewModelFactory.GetViewModels<ObjectViewModel<HotLinkDataSource>, HotLinkDataSource>(Forecast.HotLinkDataSourceCollection);
            }
        }

        public ObjectViewModel<HotLinkDataSource> SelectedHotLinkDataSourceVM
        {
            get
            {
                // With no explicit selection, the source already attached to the hot link is shown
                // as selected.
                if (_selectedHotLinkDataSource == null)
                {
                    _selectedHotLinkDataSource = HotLink.HotLinkDetails.HotLinkDataSource;
                }
                return ViewModelFactory.GetViewModel<ObjectViewModel<HotLinkDataSource>, HotLinkDataSource>(_selectedHotLinkDataSource);
            }
            set
            {
                _selectedHotLinkDataSource = value.ModelObject;
                OnPropertyChanged(() => SelectedHotLinkDataSourceVM);
            }
        }

        // Link Data Cmds............. ///
        public RelayCommand AddCommand
        {
            get;
            private set;
        }
        public RelayCommand DeleteCommand
        {
            get;
            private set;
        }

        public HotLinkDataSourceViewModel(IHotLink hotlink) : base(hotlink)
        {
            AddCommand = new RelayCommand(param => this.Add());
            // The command is enabled whenever something is selected, but Delete also checks the
            // source's own CanDelete, so the button can be enabled and still do nothing.
            DeleteCommand = new RelayCommand(param => this.Delete(), param => this.CanDelete());
        }

        public override bool CanOk
        {
            get
            {
                return SelectedHotLinkDataSourceVM != null;
            }
        }

        protected override void OnClosingOk()
        {
            // The error message is reset only when the source actually changes, compared by
            // FileName; choosing the same file keeps the existing exception.
            if (HotLink.HotLinkDetails.HotLinkDataSource == null || HotLink.HotLinkDetails.HotLinkDataSource.FileName != _selectedHotLinkDataSource.FileName)
            {
                HotLink.HotLinkDetails.ResetErrorMessage();
                HotLink.HotLinkDetails.HotLinkDataSource = _selectedHotLinkDataSource;
            }
            if (HotLink.HotLinkDetails.Exception != null)
            {
                string selectedFile = null;
                // Declining, or cancelling the file dialog, leaves selectedFile null and returns
                // before any details dialog opens.
                if (DialogFactory.ShowMessageBoxYesNo(HotLink.HotLinkDetails.Exception.Message + "\n\nDo you want to select a different one?"))
                {
                    selectedFile = FileHandler.GetLoadPath("Select Hot Link Data Source File ", FileFilter.EXCEL, _selectedHotLinkDataSource.FileName);
                }
                if (selectedFile == null)
                {
                    return;
                }
                // The retry only replaces the path on the chosen source; the checks below read
                // Exception again, so a details dialog opens only if it is null afterwards.
                _selectedHotLinkDataSource.DataSource = selectedFile;
            }
            // HotLinkType is compared as a string, so a value other than "Forecast" or "Excel"
            // opens no dialog.
            if (HotLink.HotLinkDetails.HotLinkDataSource.HotLinkType == "Forecast" && HotLink.HotLinkDetails.Exception == null)
            {
                DialogFactory.ShowDialog(new HotLinkForecastDataSourceViewModel(HotLink.HotLinkDetails));
                ForecastVM.RecordDataChanged();
                // Clearing the selection after the details dialog lets the next read fall back to
                // whatever source the hot link now holds.
                _selectedHotLinkDataSource = null;
            }
            if (HotLink.HotLinkDetails.HotLinkDataSource.HotLinkType == "Excel" && HotLink.HotLinkDetails.Exception == null)
            {
                DialogFactory.ShowDialog(new HotLinkDetailsExcelViewModel(HotLink.HotLinkDetails));
                ForecastVM.RecordDataChanged();
                _selectedHotLinkDataSource = null;
            }
        }

        protected override void OnClosingCancel()
        {
            // Clearing on cancel drops any unsaved pick, so reopening shows the hot link's current
            // source again.
            _selectedHotLinkDataSource = null;
        }

        /// <summary>
        /// Called by HotLinkTypeViewModel after it adds a source, so the bound list and selection
        /// are re-read from the collection.
        /// </summary>
        internal void RefreshHotLinkSources()
        {
            OnPropertyChanged(() => HotLinkDataSourcesVM);
            OnPropertyChanged(() => SelectedHotLinkDataSourceVM);
        }

        private void Add()
        {
            DialogFactory.ShowDialog(new HotLinkTypeViewModel(this));
        }

        private void Delete()
        {
            if (_selectedHotLinkDataSource != null && _selectedHotLinkDataSource.CanDelete)
            {
                _selectedHotLinkDataSource.Delete();
                // After a delete the selection falls back to the hot link's attached source, and
                // both bound properties are raised.
                _selectedHotLinkDataSource = null;
                RefreshHotLinkSources();
            }
        }

        private bool CanDelete()
        {
            return _selectedHotLinkDataSource != null;
        }

        protected override void OnNext()
        {
        }
    }
}
