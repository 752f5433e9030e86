/*
 * Holds a help context number and opens that topic through MainWindow.ShowHelp on a link click.
 */
namespace DataExplorer
{
	public class HelpDataContext : ObservableModel
	{
		int _contextId = 0;
		public int ContextId
		{
			get { return _contextId; }
			set { _contextId = value; }
		}

		public void LinkClick()
		{
			MainWindow.ShowHelp(ContextId);
		}
	}
}
