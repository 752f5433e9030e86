/*
 * Lists the segments of one dimension for the user to pick from, drawing them from one of two
 * kinds of integration parent view model. Each constructor sets only its own parent, and the
 * dialog actions change nothing.
 */
using Dalrilia.Common;
using Dalrilia.Model;
using System.Collections.Generic;

namespace Dalrilia.ViewModel
{
    public class SelectIntegrationSegmentsViewModel : DialogViewModel
    {
        private SQLIntegrationViewModel _parent;
        private SapBusinessOneIntegrationViewModel _parentSAP;

        #region Construction
        public SelectIntegrationSegmentsViewModel(SQLIntegrationViewModel parent, string dimentionCode)
            : base(null)
        {
           _dimentionCode = dimentionCode;
            _parent = parent;
        }

        public SelectIntegrationSegmentsViewModel(SapBusinessOneIntegrationViewModel parent, string dimentionCode)
            : base(null)
        {
            _dimentionCode = dimentionCode;
            _parentSAP = parent;
        }
        #endregion

        #region Model
        public override string EnglishName
        {
            get { return "Select Segments To Import:"; }
        }
        #endregion

        private string _dimentionCode = "";
        public IEnumerable<IntegrationSegmentViewModel> Items
        {
            get {
                // _parentSAP is checked first, and _parent is read only when _parentSAP is null.
                if (_parentSAP != null)
                {
                    foreach (var item in _parentSAP.Segments)
                    {
                        // Exact, case-sensitive match on the dimension code given at construction.
                        // The parent's segments are filtered again on each enumeration.
                        if (item.ModelObject.DimentionCode == _dimentionCode)
                        {
                            yield return item;
                        }
                    }

                }
                else
                {
                    foreach (var item in _parent.Segments)
                    {
                        if (item.ModelObject.DimentionCode == _dimentionCode)
                        {
                            yield return item;
                        }
                    }
                }

            }
        }
        #region Methods

        protected override void OnClosingOk()
        {
        }

        protected override void OnClosingCancel()
        {
        }

        protected override void OnNext()
        {
        }
        #endregion
    }
}
