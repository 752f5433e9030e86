/*
 * Holds one segment row for a forecast node and persists its selection through the integration
 * database as soon as it changes, then notifies bindings.
 */
using System.ComponentModel;
using Dalrilia.Model;

namespace Dalrilia.ViewModel
{
    public class IntegrationSegmentsViewModel : INotifyPropertyChanged
    {
        private bool _selected;
        public event PropertyChangedEventHandler PropertyChanged;

        public IIntegrationDatabase integrationDatabase { get; set; }

        public string SegmentID { get; set; }
        public string code { get; set; }
        public string SegmentName { get; set; }

        public int ForecastNodeID { get; set; }
        

        public bool Selected
        {
            get { return _selected; }
            set
            {
                // Unchanged values return early, so no save or notification happens.
                // integrationDatabase must be set before a real change, or the save throws
                // NullReferenceException.
                if (_selected == value) return;
                _selected = value;
                integrationDatabase.SaveIntegrationSegements(ForecastNodeID,SegmentID, value);
                OnPropertyChanged(() => Selected);
            }
        }

        protected void OnPropertyChanged(string propertyName)
        {
            var handler = PropertyChanged;
            if (handler != null) handler(this, new PropertyChangedEventArgs(propertyName));
        }


        internal void OnPropertyChanged(System.Linq.Expressions.Expression<System.Func<object>> propertyExpression)
        {
            // A lambda returning object wraps value-type properties such as Selected in a Convert
            // node, so the name is read from its operand. Reference-type properties give a
            // MemberExpression directly.
            dynamic body = propertyExpression.Body;

            if (body is System.Linq.Expressions.MemberExpression)
            {
                OnPropertyChanged(body.Member.Name);
            }
            else
            {
                OnPropertyChanged(body.Operand.Member.Name);
            }            
        }
    }
}
