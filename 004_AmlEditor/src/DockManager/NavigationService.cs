/*
 * Keeps a linear history of visited places (the CAEX object selected in a pane) with a cursor, so
 * the view can step back and forward. Current is the entry at the cursor, or null while the
 * history is empty, and each move raises PropertyChanged for Current. GoTo drops the entries ahead
 * of the cursor before appending.
 */
using System.Collections.Generic;
using Aml.Editor.MVVMBase;
using Aml.Engine.CAEX;

namespace Aml.Editor.DockManager.ViewModels
{
    /// <summary>
    /// A visited place: the object selected in a pane.
    /// </summary>
    public class LocationViewModel : ViewModelBase
    {
        public LocationViewModel(CAEXWrapper caexObject, object pane)
        {
            CAEXObject = caexObject;
            Pane = pane;
        }

        public CAEXWrapper CAEXObject { get; }

        public object Pane { get; }

        public string Name => (CAEXObject as CAEXObject)?.Name ?? CAEXObject?.TagName;
    }

    /// <summary>
    /// The history of visited places, for going back and forward; going to a place drops the
    /// places ahead.
    /// </summary>
    public class NavigationService : ViewModelBase
    {
        private readonly List<LocationViewModel> _history = new List<LocationViewModel>();
        private int _index = -1;

        public LocationViewModel Current => _index >= 0 ? _history[_index] : null;

        public IReadOnlyList<LocationViewModel> History => _history;

        public bool CanGoBack => _index > 0;

        public bool CanGoForward => _index < _history.Count - 1;

        public void GoTo(LocationViewModel location)
        {
            // Comparison is by reference, so a new location for the same object and pane is still
            // added.
            if (location == null || location == Current)
            {
                return;
            }

            // With four entries and the cursor at 1, this removes entries 2 and 3; on an empty
            // list (cursor -1) it removes none.
            _history.RemoveRange(_index + 1, _history.Count - _index - 1);
            _history.Add(location);
            _index = _history.Count - 1;
            RaisePropertyChanged(nameof(Current));
        }

        public void GoBack()
        {
            if (CanGoBack)
            {
                _index--;
                RaisePropertyChanged(nameof(Current));
            }
        }

        public void GoForward()
        {
            if (CanGoForward)
            {
                _index++;
                RaisePropertyChanged(nameof(Current));
            }
        }
    }
}
