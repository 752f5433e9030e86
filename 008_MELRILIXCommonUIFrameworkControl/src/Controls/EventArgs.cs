using System;
using System.Collections.Generic;
using Infragistics.Windows.DataPresenter;

namespace MELRILIX.CommonUIFramework.Controls
{
    /// <summary>The fields shown after the column chooser closed with OK.</summary>
    public class ColumnSelectionChangedEventArgs : EventArgs
    {
        public ColumnSelectionChangedEventArgs(List<Field> selectedFields)
        {
            SelectedFields = selectedFields;
        }

        public List<Field> SelectedFields { get; private set; }
    }

    public class CheckChangedEventArgs : EventArgs
    {
    }

    public class DateSelectionChangedEventArgs : EventArgs
    {
    }

    public class InvalidEntryEventArgs : EventArgs
    {
    }

    public class SearchTextFoundEventArgs : EventArgs
    {
    }

    public class MultiSelectedItemEventArgs : EventArgs
    {
    }

    /// <summary>The lookup grid's persisted display and selections (ILookupPersistenceService).</summary>
    [Serializable]
    public class LPD
    {
    }
}
