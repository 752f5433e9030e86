using System;
using System.Reflection;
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
	public void ItemFilterConditionReadsTheItemWrapper()
	{
		// RowData.ItemFilter evaluates ItemFilterCondition on each ItemData.
		ConditionTerm condition = ConditionTerm.FromString("Data.Kind = 'repair' and Start >= '2024-05-01' and not IsLocked");
		object members = New("NestedDataManager");
		Set(members, "ItemStartMember", "From");
		Set(members, "ItemEndMember", "To");
		object inMay = New("ItemData", members, new Job { Kind = "Repair", From = new DateTime(2024, 5, 3), To = new DateTime(2024, 5, 4) });
		object inApril = New("ItemData", members, new Job { Kind = "Repair", From = new DateTime(2024, 4, 3), To = new DateTime(2024, 4, 4) });

		Assert.True(condition.Eval(inMay));
		Assert.False(condition.Eval(inApril));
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
