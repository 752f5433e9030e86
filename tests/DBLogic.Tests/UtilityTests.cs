/*
 * Checks helpers of the data layer's Common class and the EntityCollection change notifier, each
 * by feeding in inputs and comparing the outputs.
 */
using System;
using System.Collections.Generic;
using ElneRel.SmartDispo.BusinessObjects;
using ElneRel.SmartDispo.DBLogic;
using Xunit;
using Common = ElneRel.SmartDispo.DBLogic.Common;

namespace DBLogic.Tests
{
	public class UtilityTests
	{
		[Fact]
		public void VersionStringsConvertBothWays()
		{
			long v = Common.VersionFromString("2.0.1.13");
			// The expected value equals 2×10^12 + 1×10^5 + 13, and "1.5.0rc" below gives 1×10^12 +
			// 5×10^9. A part that is not a number, or an empty string, gives -1.
			Assert.Equal(2000000100013, v);
			Assert.Equal("2.0.1.13", Common.IntVersionToString(v));
			Assert.Equal(1005000000000, Common.VersionFromString("1.5.0rc"));
			Assert.Equal(-1, Common.VersionFromString("2.x.1"));
			Assert.Equal(-1, Common.VersionFromString(""));
			Assert.True(Common.VersionFromString(Common.MinimumClientVersions[ClientType.stMobile]) < Common.VersionFromString("1.5.0.1"));
			Assert.Equal("Importer", Common.ClientTypeToString(ClientType.stImport));
		}

		[Fact]
		public void SearchNeedsEveryWordOfOneAlternative()
		{
			// A "|" separates the alternatives, and every word of one alternative must appear, in
			// any case and order. A blank query matches anything, and the list form matches when
			// any item does.
			Assert.True(Common.SearchCompare("big crane|truck", "Yellow Truck 7"));
			Assert.True(Common.SearchCompare("big crane", "The BIG yellow crane"));
			Assert.False(Common.SearchCompare("big crane", "big truck"));
			Assert.True(Common.SearchCompare(" ", "anything"));
			Assert.True(Common.SearchCompare("truck", new List<string> { "crane", "Truck" }));
		}

		[Fact]
		public void EntityCollectionTellsPointingObjectsWhenTheirEntityArrives()
		{
			var employees = new EntityCollection<Employee>();
			var span = new EmployeeLocationTimespan { EmployeeLocationTimespanID = 1, EmployeeID = 6 };
			var heard = new List<string>();
			bool inUpdate = false;
			var notifier = new EntityChangedNotifier<Employee>(employees, span, "EmployeeID", "Employee");
			span.PropertyChanged += (s, e) => { heard.Add(e.PropertyName); inUpdate = notifier.InCacheUpdate; };

			employees.Add(new Employee { EmployeeID = 5 });
			Assert.Empty(heard);
			employees.Add(new Employee { EmployeeID = 6 });
			Assert.Equal(new[] { "Employee" }, heard);
			// The event is raised while the notifier reports a cache update, and the collection's
			// own flag is clear again once Add returns.
			Assert.True(inUpdate);
			Assert.False(employees.InCacheUpdate);
			Assert.Equal(6, employees.Get(6).EmployeeID);

			span.EmployeeID = 5;
			heard.Clear();
			employees[0] = new Employee { EmployeeID = 5 };
			Assert.Contains("Employee", heard);

			// After Unregister, adding the employee the span points to raises no event.
			notifier.Unregister();
			heard.Clear();
			employees.Add(new Employee { EmployeeID = 5 });
			Assert.Empty(heard);
		}
	}
}
