/*
 * Presents a select-one option as a combo box. Model items that are database entities pass through
 * unchanged, and all other items are wrapped in object view models. Changing the selection raises
 * a notification, refreshes sibling options and then recalculates data.
 */
using System.Collections.Generic;

using Dalrilia.Model;
using Dalrilia.DataAccessLayer;

namespace Dalrilia.ViewModel
{
	public class OptionComboBoxViewModel : OptionViewModel
	{
		public SelectOneOption SelectOneOption
		{
			get
			{
				return (SelectOneOption)this.ForecastEntity;
			}
		}
		public IEnumerable<object> Items
		{
			get
			{
				foreach (var item in SelectOneOption.Items)
				{
					if (item is IDbEntity)
						yield return item;
					else
						yield return ViewModelFactory.GetViewModel<ObjectViewModel<object>, object>(item);
				}
			}
		}
				
		public int SelectedIndex
		{
			get
			{
				return SelectOneOption.SelectedIndex;
			}
			set
			{
				if (SelectOneOption.SelectedIndex == value)
					return;
				
				SelectOneOption.SelectedIndex = value;
				OnPropertyChanged(() => SelectedIndex);

				RefreshOtherOptions();
				RefreshData();
			}
		}

		public OptionComboBoxViewModel(SelectOneOption obj) : base(obj)
		{
		}

		/// <summary>
		/// Call this after the option's item list changes; SelectedIndex is raised again because
		/// the same index may now point at a different item.
		/// </summary>
		public void ItemsChanged()
		{
			OnPropertyChanged(() => Items);
			OnPropertyChanged(() => SelectedIndex);
		}
	}
}
