using System.Collections.Generic;
using PELLERIX.Common;
using Xunit;

// Rules of PELLERIX.Common that 073's height profile and data points rest on.
public class MapSupportTests
{
	[Fact]
	public void AvMinMax_skips_the_excluded_value_and_reports_it_while_empty()
	{
		var heights = new AvMinMax { ExcludeValue = -100000 };
		Assert.False(heights.HasValues);
		Assert.Equal(-100000, heights.Maximum);

		heights.addValue(-100000);
		heights.addValue(250);
		heights.addValue(-12);
		Assert.True(heights.HasValues);
		Assert.Equal(-12, heights.Minimum);
		Assert.Equal(250, heights.Maximum);

		heights.Clear();
		Assert.False(heights.HasValues);
		Assert.Equal(-100000, heights.Minimum);
	}

	class Item : PropertyNotifyBase
	{
		public void Change(string name) { OnPropertyChanged(name); }
	}

	[Fact]
	public void StopNotification_holds_back_changes_until_it_is_cleared()
	{
		var item = new Item();
		var seen = new List<string>();
		item.PropertyChanged += (s, e) => seen.Add(e.PropertyName);
		item.StopNotification = true;
		item.Change("Caption");
		item.StopNotification = false;
		item.Change("Point");
		Assert.Equal(new[] { "Point" }, seen);
	}
}
