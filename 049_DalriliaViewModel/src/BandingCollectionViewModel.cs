/*
 * Presents a Banding model as an editable list of rows, each a BandingViewModel bound to one index
 * of the same Banding. The view binds BandingsVM and SelectedBandingIndex. The add command inserts
 * a row after the selection and the delete command removes the selected row. Each then raises a
 * change on BandingsVM so the rows are rebuilt from the model, and finally moves the selection.
 */
namespace Dalrilia.ViewModel
{
    using Dalrilia.Model;
    using System.Collections.ObjectModel;

    public class BandingCollectionViewModel : NodeViewModel<Banding>
    {
        public Banding Collection
        {
            get
            {
                return this.ForecastEntity;
            }
        }

        /// <summary>
        /// -1 means no row is selected, which disables DeleteBandingCommand through
        /// CanDeleteBandingAt.
        /// </summary>
        private int _selectedBandingIndex = -1;

        public RelayCommand AddBandingCommand { get; set; }
        public RelayCommand DeleteBandingCommand { get; set; }

        /// <summary>
        /// Builds a fresh set of row view models on every read, so the rows always match the
        /// model's current count and indices; after each change notification the view receives new
        /// objects.
        /// </summary>
        public ObservableCollection<BandingViewModel> BandingsVM
        {
            get
            {
                var bandingsVM = new ObservableCollection<BandingViewModel>();
                for (var i = 0; i < this.Collection.Count; i++)
                    bandingsVM.Add(new BandingViewModel(this.Collection, i));
                return bandingsVM;
            }
        }

        public int SelectedBandingIndex
        {
            get
            {
                return this._selectedBandingIndex;
            }
            set
            {
                if (this._selectedBandingIndex == value) return;
                this._selectedBandingIndex = value;
                this.OnPropertyChanged(() => this.SelectedBandingIndex);
            }
        }

        public BandingCollectionViewModel(Banding collection)
            : base(collection)
        {
            this.AddBandingCommand = new RelayCommand(p => this.AddBanding(), p => this.CanAddBanding);
            this.DeleteBandingCommand = new RelayCommand(p => this.DeleteBandingAt(), p => this.CanDeleteBandingAt);
        }

        public void AddBanding()
        {
            // Inserts below the selected row; with nothing selected (-1) the new row goes to index
            // 0. The new row then becomes the selection.
            var index = this.SelectedBandingIndex + 1;
            this.Collection.AddBandingAt(index, 0, 0);
            this.OnPropertyChanged(() => this.BandingsVM);
            this.SelectedBandingIndex = index;
        }
        public bool CanAddBanding
        {
            get
            {
                return true;
            }
        }

        public void DeleteBandingAt()
        {
            var index = this.SelectedBandingIndex;
            if (this.Collection.RemoveBandingAt(index))
            {
                this.OnPropertyChanged(() => this.BandingsVM);
                // After a deletion the selection moves up one row; deleting row 0 keeps index 0,
                // which now points at the next band, or -1 when no band remains.
                if (index > 0) this.SelectedBandingIndex = index - 1;
                else if (this.Collection.Count == 0) this.SelectedBandingIndex = -1;
            }
        }
        public bool CanDeleteBandingAt
        {
            get
            {
                return this.SelectedBandingIndex > -1;
            }
        }

    }

}
