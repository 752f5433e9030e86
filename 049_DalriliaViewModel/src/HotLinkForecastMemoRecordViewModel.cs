/*
 * Represents one selectable memo record, carrying its name, code, node view model, an array of
 * budget data and a checked state.
 */
using System;
namespace Dalrilia.ViewModel
{
    public class HotLinkForecastMemoRecordViewModel
    {
        private string _name;
        private int? _code;
        private string _Forecastname;
        private Array _displayBudgetData;
        private NodeViewModel _nw;
        bool memoRecordSelected;

        public HotLinkForecastMemoRecordViewModel(string name, int? code, NodeViewModel nw, Array DisplaybudgetData)
        {
            _name = name;
            // ForecastRecordName takes the same argument as Name, so the two always match.
            _Forecastname = name;
            _code = code;
            _displayBudgetData = DisplaybudgetData;
            _nw = nw;
        }
        public bool IsCheckboxcheckedCode
        {
            set {
                // Setting the same value returns early; otherwise the flag is stored without a
                // change notification.
                if (memoRecordSelected == value) return;
                memoRecordSelected = value;
            }
            get {
                return memoRecordSelected;
            }
        }
        public string Name
        {
            get { return _name; }
        }

        public string ForecastRecordName
        {
            get { return _Forecastname; }
        }

        public Array DisplaybudgetData
        {
            get { return _displayBudgetData; }
        }

        public int? Code
        {
            get { return _code; }
        }
        public NodeViewModel nw
        {
            get { return _nw; }
        }
    }
}
