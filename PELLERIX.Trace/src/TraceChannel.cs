using System.Diagnostics;

namespace PELLERIX.Trace
{
	/// <summary>
	/// A named trace output: every line goes to the configured trace listeners
	/// (System.Diagnostics.Trace), prefixed with the channel's name and indented by IndentLevel.
	/// </summary>
	public class TraceChannel
	{
		private readonly string _name;

		public TraceChannel(string name)
		{
			_name = name;
		}

		public int IndentLevel { get; set; }

		private string Prefix(string message)
		{
			return _name + ": " + new string(' ', 2 * System.Math.Max(0, IndentLevel)) + message;
		}

		public void WriteLine(string message)
		{
			System.Diagnostics.Trace.WriteLine(Prefix(message));
		}

		public void TraceInformation(string format, params object[] args)
		{
			System.Diagnostics.Trace.TraceInformation(Prefix(string.Format(format, args)));
		}

		public void Error(string message, string detail)
		{
			System.Diagnostics.Trace.TraceError(Prefix(message) + "\n" + detail);
		}

		public void Fail(string message, string detail)
		{
			System.Diagnostics.Trace.Fail(Prefix(message), detail);
		}
	}

	/// <summary>
	/// The default channel, for code that has none of its own.
	/// </summary>
	public static class Tracer
	{
		private static readonly TraceChannel _default = new TraceChannel("PELLERIX");

		public static void WriteLine(string message)
		{
			_default.WriteLine(message);
		}

		public static void Error(string message, string detail)
		{
			_default.Error(message, detail);
		}

		public static void Fail(string message, string detail)
		{
			_default.Fail(message, detail);
		}
	}
}
