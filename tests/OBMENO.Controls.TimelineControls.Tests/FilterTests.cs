using System;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using PELLERIX.Common;
using Xunit;

// DataManager, RowData and DataColumn hold WPF types (Binding, DataTemplate, Application) that
// Mono lacks, and FilterCollection awaits a DispatcherOperation, which Mono's WindowsBase cannot
// await; so only the item filter and the search rule are tested here. The part's internals are
// reached by reflection: under Mono, direct access to them makes the runtime read the part's
// assembly attributes, and ThemeInfo among them needs PresentationFramework.
public class FilterTests
{
	public class Job
	{
		public string Kind { get; set; }
		public DateTime From { get; set; }
		public DateTime To { get; set; }
	}

	static readonly Assembly Part = Assembly.Load("OBMENO.Controls.TimelineControls");

	static object New(string type, params object[] args)
	{
		Type t = Part.GetType("OBMENO.Controls.TimelineControls." + type, true);
		return Activator.CreateInstance(t, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, args, null);
	}

	static void Set(object target, string property, object value)
	{
		target.GetType().GetProperty(property).SetValue(target, value);
	}

	[Fact]
	public void RowItemFilterKeepsTheItemsThatMeetTheManagersCondition()
	{
		// The manager is made without its constructor (its refresh timer and the row's refresh
		// need the WPF dispatcher); the row takes the parsed condition as its handler would.
		object manager = FormatterServices.GetUninitializedObject(Part.GetType("OBMENO.Controls.TimelineControls.DataManager", true));
		object row = New("RowData", manager, new object());
		row.GetType().GetField("currentFilterCondition", BindingFlags.Instance | BindingFlags.NonPublic)
			.SetValue(row, ConditionTerm.FromString("Data.Kind = 'repair' and Start >= '2024-05-01' and Length > '20:00:00' and not IsLocked"));
		MethodInfo filter = row.GetType().GetMethod("ItemFilter", BindingFlags.Instance | BindingFlags.NonPublic);
		object members = New("NestedDataManager");
		Set(members, "ItemStartMember", "From");
		Set(members, "ItemEndMember", "To");
		Func<DateTime, DateTime, bool> keeps = (from, to) => (bool)filter.Invoke(row, new[] { New("ItemData", members, new Job { Kind = "Repair", From = from, To = to }) });

		Assert.True(keeps(new DateTime(2024, 5, 3), new DateTime(2024, 5, 4, 1, 0, 0)));
		Assert.False(keeps(new DateTime(2024, 5, 3), new DateTime(2024, 5, 3, 19, 0, 0)));
		Assert.False(keeps(new DateTime(2024, 4, 3), new DateTime(2024, 4, 5)));
	}

	public class Shift { public System.Collections.Generic.List<Job> Jobs { get; set; } }
	public class Crew { public System.Collections.Generic.List<Job> Jobs { get; set; } }

	[Fact]
	public void NestedItemsFollowTheDataAndItsMembers()
	{
		object members = New("NestedDataManager");
		Set(members, "ItemsMember", "Jobs");
		var late = new Job { From = new DateTime(2024, 5, 3), To = new DateTime(2024, 5, 4) };
		var early = new Job { From = new DateTime(2024, 5, 1), To = new DateTime(2024, 5, 2) };
		// Two items while the start member is not set yet, then data of another type.
		Set(members, "Data", new Shift { Jobs = new System.Collections.Generic.List<Job> { late, early } });
		Set(members, "ItemStartMember", "From");
		Set(members, "ItemEndMember", "To");
		Set(members, "Data", new Crew { Jobs = new System.Collections.Generic.List<Job> { late, early } });
		var cache = (System.Collections.IList)members.GetType().GetProperty("ItemsCache").GetValue(members);
		Assert.Equal(new object[] { early, late }, cache.Cast<object>().Select(i => i.GetType().GetProperty("Item").GetValue(i)));

		Set(members, "Data", null);
		Assert.Empty(cache);
	}

	[Theory]
	[InlineData("pump REPAIR", "Repair of the Pump", true)]   // every word, any order and case
	[InlineData("pump valve", "Repair of the Pump", false)]
	[InlineData("valve|pump", "Repair of the Pump", true)]    // '|' separates alternatives
	[InlineData(" | ", "anything", false)]                     // only blank alternatives: nothing matches
	[InlineData("  ", "anything", true)]                       // blank search matches everything
	public void SearchTextRules(string words, string text, bool expected)
	{
		MethodInfo search = Part.GetType("OBMENO.Controls.TimelineControls.DataManager", true)
			.GetMethod("SearchCompare", BindingFlags.NonPublic | BindingFlags.Static, null, new[] { typeof(string), typeof(string) }, null);
		Assert.Equal(expected, (bool)search.Invoke(null, new object[] { words, text }));
	}
}
