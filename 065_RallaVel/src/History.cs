/*
 * Loads a CSV file into this list as dated events, replacing what it held before. Any failure,
 * including an unparsable date, is rethrown as one InvalidOperationException naming the path.
 */
using System;
using System.Collections.Generic;

namespace RallaVel
{
	class History : List<HistoryEvent>
	{
		public void LoadHistoryFile(string path)
		{
			try
			{
				// Clearing happens first, so a load that fails partway leaves the rows added
				// before the failure.
				Clear();
				Utils.ParseCSV(path).ForEach(item =>
				{
					var t = new HistoryEvent
					{
						Date = DateTime.Parse(item[0]),
						Event = item[1],
					};
					Add(t);
				});
			}
			catch (System.Exception)
			{
				ThrowFileError(path);
			}
		}

		private void ThrowFileError(string path)
		{
			throw new System.InvalidOperationException($"{path} is not a valid History file.");
		}
	}
}
