using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using Aml.Engine.CAEX;

namespace Aml.Editor.ViewModels.PropertyEditor
{
    /// <summary>
    /// A list of the property grid that its updater rebuilds.
    /// </summary>
    public interface ICAEXCollection
    {
        string Name { get; }

        void UpdateCollection();
    }

    /// <summary>
    /// A list of editors in the property grid, rebuilt from the model through UpdateCollection.
    /// </summary>
    public abstract class CAEXCollectionBase<T> : ObservableCollection<T>, ICAEXCollection, IExpandable
    {
        private bool _isExpanded;

        protected CAEXCollectionBase(PropertyEditorUpdater updater, IEnumerable<T> initialList)
            : base(initialList ?? Enumerable.Empty<T>())
        {
            Updater = updater;
            updater?.Subscribe(this);
        }

        /// <summary>
        /// The name of the list, shown in the grid.
        /// </summary>
        public virtual string Name => typeof(T).Name;

        public PropertyEditorUpdater Updater { get; set; }

        /// <summary>
        /// The object that holds the listed elements.
        /// </summary>
        public CAEXWrapper Owner { get; protected set; }

        /// <summary>
        /// True while the list is being rebuilt.
        /// </summary>
        public bool IsUpdating { get; protected set; }

        public Infragistics.Controls.Editors.PropertyGridItem PropertyItem { get; set; }

        public bool IsOpen { get; set; }

        public bool IsExpanded
        {
            get => _isExpanded;
            set
            {
                if (_isExpanded == value)
                {
                    return;
                }

                _isExpanded = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(IsExpanded)));
            }
        }

        /// <summary>
        /// Tells the grid that the list changed.
        /// </summary>
        public virtual void UpdateCollection()
        {
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(Name)));
        }

        /// <summary>
        /// Updates the item that shows the list.
        /// </summary>
        public abstract void UpdateItem();

        public override string ToString() => $"{Count} {Name}";
    }
}
