/*
 * Lets the user pick one option from each of two tracking category lists drawn from the forecast.
 * On OK it hands both chosen texts to the callback given at construction. The selected indices are
 * plain stored numbers, and the option texts are looked up from them when read.
 */
using Dalrilia.Common;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Dalrilia.ViewModel
{
    public class SelectTrackingOptionsViewModel : DialogViewModel
    {
		#region Construction
		public SelectTrackingOptionsViewModel(Action<string, string> okAction)
            : base(null)
        {
            _okAction = okAction;
        }
        #endregion
        
        #region Model
        public override string EnglishName
        {
            get { return "Select Tracking Category Options"; }
        }
		protected int InitialIndex
		{
			get { return 0; }			
		}
        #endregion
        /// <summary>
        /// Read again from the forecast each time it is enumerated.
        /// </summary>
        public IEnumerable<object> ValidFirstTrackingCategoryOptions
        {
            get
            {
                foreach (var node in Forecast.AllRecordCode02)
                {
                    yield return node;
                }
            }
        }
        public IEnumerable<object> ValidSecondTrackingCategoryOptions
        {
            get
            {
                foreach (var node in Forecast.AllRecordCode03)
                {
                    yield return node;
                }
            }
        }
        private int _firstCategorySelectedIndex;
        public int FirstCategorySelectedIndex
        {
            get { return _firstCategorySelectedIndex; }
            set
            {
                _firstCategorySelectedIndex = value;
            }
        }

        public string SelectedOptionOne
        {
           
            get
            {
                // An index outside the list gives an empty string. With three options, an index of
                // 3 or -1 yields "", while an index of 1 yields the second option's text.
                if (FirstCategorySelectedIndex < 0 || FirstCategorySelectedIndex >= ValidFirstTrackingCategoryOptions.Count()) return "";
                else return ValidFirstTrackingCategoryOptions.ToArray()[FirstCategorySelectedIndex].ToString();
            }
        }
        private int _secondCategorySelectedIndex;
        public int SecondCategorySelectedIndex
        {
            get { return _secondCategorySelectedIndex; }
            set
            {
                _secondCategorySelectedIndex = value;
            }
        }


		public string SelectedOptionTwo
		{
			get
			{
				// Same rule as for the first option, applied to the second list.
				if (SecondCategorySelectedIndex < 0 || SecondCategorySelectedIndex >= ValidSecondTrackingCategoryOptions.Count()) return "";
				else return ValidSecondTrackingCategoryOptions.ToArray()[SecondCategorySelectedIndex].ToString();
			}
		}
        #region Methods

        protected override void OnClosingOk()
        {
            // Both texts are read when OK is pressed, so an empty string is passed for a category
            // with no valid selection.
            _okAction.Invoke(SelectedOptionOne,SelectedOptionTwo);
        }

        protected override void OnClosingCancel()
        {
        }
        private Action<string,string> _okAction;
        protected override void OnNext()
        {
        }
        #endregion


    }
}
