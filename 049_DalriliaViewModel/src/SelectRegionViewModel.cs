/*
 * Offers the region collection's children as a list. On OK it stores the chosen position on that
 * collection before opening the new forecast dialog.
 */
using Dalrilia.Model;
using System;
using System.Collections.Generic;

namespace Dalrilia.ViewModel
{
    public class SelectRegionViewModel : SelectListViewModel
    {
        private Action<Node> _okAction;

        #region Construction
        public SelectRegionViewModel()
            : base(null)
        {
        }
        #endregion

        #region Model
        public override string EnglishName
        {
            get { return "Select Country"; }
        }
        /// <summary>
        /// The first region is selected when the list opens.
        /// </summary>
        protected override int InitialIndex
        {
            get { return 0; }
        }
        #endregion

        #region Methods

        protected override void OnClosingOk()
        {
            // The choice is stored on the collection before the next dialog is shown.
            ForecastTreeRoot.RegionCollection.SelectedIndex = SelectedIndex;
            DialogFactory.ShowDialog(new NewForecastDialogViewModel());
		}

        protected override void OnClosingCancel()
        {
        }

        protected override void OnNext()
        {
        }

        public override IEnumerable<object> Items
        {
            get
            {
                foreach (Node node in ForecastTreeRoot.RegionCollection.Children)
                {
                    yield return node;
                }
            }
        }
        #endregion


    }
}
