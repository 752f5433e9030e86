using System;
using System.Linq;

namespace ElneRel.SmartDispo.DBLogic
{
	/// <summary>
	/// Tells whether the code runs inside a unit test runner (an xunit, NUnit or MSTest assembly is
	/// loaded), where there is no UI dispatcher to hand work to.
	/// </summary>
	public static class UnitTestDetector
	{
		public static bool IsRunningFromUnitTest
		{
			get
			{
				return AppDomain.CurrentDomain.GetAssemblies().Any(a => {
					string n = a.GetName().Name;
					return n.StartsWith("xunit", StringComparison.OrdinalIgnoreCase) || n.StartsWith("nunit", StringComparison.OrdinalIgnoreCase) || n.StartsWith("Microsoft.VisualStudio.TestPlatform", StringComparison.OrdinalIgnoreCase);
				});
			}
		}
	}
}
