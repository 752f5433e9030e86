/*
 * Drives the hot link dialog that picks a source forecast and then one of its memo records. The
 * forecast list is built lazily on first read from the current user's forecasts, and it preselects
 * the one named in the existing data source. Choosing a forecast through SelectedPeriodIndex
 * reloads HotLinkMemoRecordVM with that forecast's memo records, checking the one the data source
 * already names. On OK the first checked memo record becomes the hot link target, the link is
 * recalculated and the data source text is rewritten.
 */
using Dalrilia.Common;
using Dalrilia.DataAccessLayer;
using Dalrilia.Model;
using System;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;

namespace Dalrilia.ViewModel
{
	public class HotLinkForecastDataSourceViewModel : DialogViewModel
    {
		#region Construction
		public HotLinkForecastDataSourceViewModel(HotLinkDetails HotLinkDetails) : base(HotLinkDetails)
        {
			// Created here because MemoRecordCollection clears it and OnClosingOk walks it, and
			// neither checks for null.
			HotLinkMemoRecordVM = new ObservableCollection<HotLinkForecastMemoRecordViewModel>();
        }
        #endregion

        #region Model
        public override string EnglishName
		{
			get { return "Hot Link Forecast"; }
		}
		/// <summary>
		/// Name of the Hotlink
		/// </summary>
		public override string Name
        {
            get { return EnglishName; }
        }
        public IHotLink HotLink
        {
            get { return (IHotLink)ModelObject; }
        }
        public HotLinkDetails HotLinkDetails
        {
            get { return (HotLinkDetails)ModelObject; }
        }
        #endregion

        #region Checks
        /// <summary>
        /// Checks if it is able to select the data
        /// </summary>
        public bool CanSelectData => true;

		/// <summary>
		/// Overrides Dialog View Model Can Cancel to always return true
		/// </summary>
		public override bool CanCancel => true;
		#endregion

		#region Methods
		public override bool ShowCancel => true;


		private System.Collections.ObjectModel.ObservableCollection<HotLinkForecastListViewModel> _HotLinkForecastListVM;
		public System.Collections.ObjectModel.ObservableCollection<HotLinkForecastListViewModel> HotLinkForecastListVM
		{
			get
			{

				// Built once. Later reads return the same collection, so forecasts added
				// afterwards do not appear.
				if (_HotLinkForecastListVM == null)
				{
					_HotLinkForecastListVM = new System.Collections.ObjectModel.ObservableCollection<HotLinkForecastListViewModel>();
					
					// With no current user the list stays empty.
					if (UserMaintenance.CurrentUser != null)
					{  
					DataView dataView = DalriliaDb.GetForecastList(UserMaintenance.CurrentUser.NodeId);
					for (int i = 0; i < dataView.Count; i++)
					{ 
						// The forecast being edited is skipped, matched by name.
						if (((string)dataView[i]["Name"]) != Forecast.Name)
						{
							System.DateTime hotlinkMonth = this.Forecast.ForecastStartDate;
							int hotlinkMonthName = hotlinkMonth.Month;
							System.DateTime hotlinksourceMonth = ((Forecast)Node.GetNode((int?)dataView[i]["NodeId"]).ForecastEntity).ForecastStartDate;
							int hotlinkSourceMonthName = hotlinksourceMonth.Month;
							// Only month numbers are compared, so a forecast starting in March of
							// one year matches one starting in March of any other year.
							if (hotlinkMonthName == hotlinkSourceMonthName)
							{
								HotLinkForecastListViewModel HotLinkForecastListVMItem;
								HotLinkForecastListVMItem = new HotLinkForecastListViewModel(((string)dataView[i]["Name"]), (int?)dataView[i]["NodeId"]);
								_HotLinkForecastListVM.Add(HotLinkForecastListVMItem);
								// The source name is cut after its last backslash, so
								// "Region\Sales" gives "Sales" and the row named Sales becomes the
								// selected index. With no backslash, LastIndexOf gives -1 and the
								// whole name is compared.
								if ((HotLinkDetails.HotLinkDataSource.Name != null) & (HotLinkDetails.HotLinkDataSource.FileName) != "New Forecast" && (((string)dataView[i]["Name"]) == HotLinkDetails.HotLinkDataSource.Name.Substring(HotLinkDetails.HotLinkDataSource.Name.LastIndexOf("\\") + 1).Replace("\\", "")))
								{
									// Uses the position of the item just added to the list.
									_theSelectedIndex = _HotLinkForecastListVM.Count - 1;
								}
							}
						}
					}
				 }
				}
				return _HotLinkForecastListVM;
			} //end return
		} //end _HotLinkForecastListVM
  
		private int _theSelectedIndex;
		private HotLinkForecastListViewModel _selectedPeriodIndex;
		private int selectedItemcode = -1;
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Redundancy", "RCS1213:Remove unused member declaration.", Justification = "<Pending>")]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("CodeQuality", "IDE0052:Remove unread private members", Justification = "<Pending>")]
		private int _SelectedForecastNodeId = -1;
		public int TheSelectedIndex
		{
			get { return _theSelectedIndex; }
			set
			{
				if (_theSelectedIndex == value)
				{
					return;
				}
				this._theSelectedIndex = value;
			}
		}
		public HotLinkForecastListViewModel SelectedPeriodIndex
		{
			get
			{
				return _selectedPeriodIndex;
			}
			set
			{
				// selectedItemcode starts at -1, so the first selection loads records unless its
				// code is -1. Picking the same forecast again does nothing.
				if (selectedItemcode == value.Code)
				{
					return;
				}
				selectedItemcode = (value.Code).Value; 
				this._selectedPeriodIndex = value;
				// Loading memo records here makes the memo list follow the chosen forecast.
				MemoRecordCollection(selectedItemcode);
			}
		}

		public System.Collections.ObjectModel.ObservableCollection<HotLinkForecastMemoRecordViewModel> HotLinkMemoRecordVM { get; set; }

		public System.Collections.Generic.IEnumerable<NodeViewModel> HotLinkForecastMemoRecord { get; set; }
        

		public System.Array result;

		public void MemoRecordCollection(int codeId)
		{
			// Cleared first so that each call shows only the chosen forecast's records.
			HotLinkMemoRecordVM.Clear();
			_SelectedForecastNodeId = codeId;
			var node = Node.GetNode(codeId);
			var typdForecast = node.ForecastEntity;
			var records = ((Forecast)typdForecast).Records;

			var recordlist = records.ToList();

			System.Collections.Generic.List<NodeViewModel> list = new System.Collections.Generic.List<NodeViewModel>();
			foreach(Node nodeTemp in recordlist)
			{
				// Records are kept by comparing the name of the node type, so only memo records
				// are listed.
				if (nodeTemp.NodeType.ToString() == "MemoRecord")
				{
					var recordForecastBudgetData = ((MemoRecord)Node.GetNode(nodeTemp.NodeId).ForecastEntity).DisplayedBudgetData;
					NodeViewModel viewModel = ViewModelFactory.GetNodeViewModel(nodeTemp.ForecastEntity);
					viewModel.HotLinkForecastBudgetValue = ViewModelFactory.GetValueListViewModel(((MemoRecord)nodeTemp.ForecastEntity).Memo.Result);
					list.Add(viewModel);
					result = null;
					// Each pass overwrites result, so only the values of the last displayed budget
					// data reach the item. With none, result stays null.
					foreach (BudgetData budgetData in recordForecastBudgetData)
					{
						result = budgetData.Result.ToArray();
					}
					HotLinkForecastMemoRecordViewModel HotLinkForecastMemoRecordVMItem;
					HotLinkForecastMemoRecordVMItem = new HotLinkForecastMemoRecordViewModel(nodeTemp.Name, nodeTemp.NodeId.Value, viewModel, result);
					if (HotLinkForecastMemoRecordVMItem != null)
					{
						// Here the text before the last backslash is used, with backslashes
						// removed: "Region\Sales" gives "Region", so the memo record named Region
						// starts checked.
						if ((HotLinkDetails.HotLinkDataSource.Name != null) & (HotLinkDetails.HotLinkDataSource.FileName) != "New Forecast" && (HotLinkDetails.HotLinkDataSource.Name.Substring(0, HotLinkDetails.HotLinkDataSource.Name.LastIndexOf("\\") + 1).Replace("\\", "") == nodeTemp.Name))
						{
							HotLinkForecastMemoRecordVMItem.IsCheckboxcheckedCode = true;
						}
						HotLinkMemoRecordVM.Add(HotLinkForecastMemoRecordVMItem);
					}
					// Reassigned on each memo record. After the loop it holds the view model of
					// every memo record.
					HotLinkForecastMemoRecord = list;
				}
			}
        }

        public override void Refresh()
		{
			base.Refresh();
		}

		#region Methods
		/// <summary>
		/// Needs to be overided in the inheriting ViewModel, this is the action taken when the Ok button is selected
		/// </summary>
		protected override void OnClosingOk()
		{
			// Only the first checked record is used, because the loop returns after applying it.
			// With none checked, nothing changes.
			foreach (HotLinkForecastMemoRecordViewModel memoRecordVM in HotLinkMemoRecordVM)
			{
				if (memoRecordVM.IsCheckboxcheckedCode == true)
				{
					HotLinkDetails.TargetNodeId = memoRecordVM.Code;
					HotLinkDetails.HotLink.Calculate(true);
					// Written as record name, a backslash, then the forecast name, for example
					// "Sales\Plan".
					HotLinkDetails.HotLinkDataSource.DataSource = Node.GetNode(memoRecordVM.Code).Name + "\\" + Node.GetNode(memoRecordVM.Code).ForecastEntity.Forecast.Name;
					// The forecast view is told its record data changed only after the link has
					// been recalculated.
					ForecastVM.RecordDataChanged();
					return;
				}
			}
		}

		/// <summary>
		/// Needs to be overided in the inheriting ViewModel, this is the action taken when the Cancel button is selected
		/// </summary>
		protected override void OnClosingCancel()
        {
        }

        /// <summary>
        /// Needs to be overided in the inheriting ViewModel, this is the action taken when the Next button is selected
        /// </summary>
        protected override void OnNext()
        {

        }

            #endregion

        #endregion
    }
}
