namespace Dalrilia.Common
{
    using System.Windows;

    /// <summary>A modal window that shows the progress text of work running in the background.</summary>
    public class ProgressDialog : Window
    {
        public ProgressDialog(string message)
        {
            Text = message;
            SizeToContent = SizeToContent.WidthAndHeight;
            WindowStyle = WindowStyle.ToolWindow;
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
            Padding = new Thickness(20);
        }

        public string Text
        {
            get { return Content as string; }
            set { Content = value; }
        }
    }
}
