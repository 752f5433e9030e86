/*
 * Declares the shared contracts the view models use: one internal enum, interfaces that hosts and
 * views can code against without knowing concrete view model types, and string keys for mediator
 * messages. Nothing here holds state or runs logic; implementers supply all behavior.
 */
using Dalrilia.Common;
using Dalrilia.Model;
using System;
using System.Collections.ObjectModel;

namespace Dalrilia.ViewModel
{
    /// <summary>
    /// Values are numbered 0 to 5 in declaration order, so reordering or inserting entries changes
    /// any stored or compared numeric value.
    /// </summary>
    internal enum ViewboxType
    {
        Cycle,
        Annual,
        All,
        Monthly,
        Quarterly,
        Annually


    }
    public interface IDialogViewModel
    {
        object ModelObject { get; }
        string Name { get; }
        bool IsResizable { get; }
        bool CanOk { get; }
        bool CanCancel { get; }

        bool CanRefresh { get; }
        bool ShowCancel { get; }
        bool ShowNext { get; }

        bool HasCommand1 { get; }
        bool Command1WillClose { get; }
        void Command1();
        void Ok();
        void Cancel();
        void Refresh();
        void Next();

    }


    public interface CloseableTab
    {
        void OnClosing();

    }

    /// <summary>
    /// The ViewModel with the main Forecast information
    /// </summary>
    public interface IReferencedViewModel
    {
        Node ReferencedForecast { get; }

    }
    public interface IParentSelectDatabase
    {
        string NewServer { get; set; }
        string LogIn { get; set; }
        string Password { get; set; }
        string NewDatabase { get; set; }
        bool SqlAuth { get; set; }
    }

    /// <summary>
    /// Each key's string value equals its constant name. Senders and receivers match on the exact
    /// string, so both sides should use these constants rather than literals.
    /// </summary>
    public static class MediatorMessages
    {
        /// <summary>
        /// Used to send a message to all connected dimension ViewModels that the ForecastFirstDataPeriod has changed.
        /// </summary>
        public const string ForecastFirstDataPeriodChanged = "ForecastFirstDataPeriodChanged";
        public const string ParentBudgetDataDerivationChanged = "ParentBudgetDataDerivationChanged";
        public const string IntegrationSegmentSelectionChanged = "IntegrationSegmentSelectionChanged";
        public const string ReportExported = "ReportExported";
        public const string OTRReportExported = "OTRReportExported";

    }
    public interface IRequestViewToClose
    {
        event EventHandler RequestClose;
    }
   /// <summary>
   /// Makes view selection easier in XAML since it can't handle generics
   /// </summary>
    public interface ISelectionTreeViewModel<T> where T : ViewModelBase
    {
        string SelectionName { get; }
        /// <summary>
        /// Being an ObservableCollection, adds and removes raise change notifications, so bound
        /// views refresh without a full property change.
        /// </summary>
        ObservableCollection<T> SelectionTree { get; }
        T SelectedItemVM { get; set; }
    }

    public interface IIntegrationSettings
    {
        Forecast Forecast
        { get; }
        void SaveDataFieldMap();


    }

    public interface IMapIntegrationSectionType
    {
        /// <summary>
        /// Maps a type string to a NodeType.
        /// </summary>
        NodeType GetF5SectionType(string type);
    }
}
