/*
 * Modal dialog whose OK and Cancel buttons set DialogResult to true or false, which closes a
 * window opened with ShowDialog. On its first load it becomes its own DataContext, so XAML
 * bindings can reach the `it` property.
 */
using System.Windows;
using System.Windows.Controls;

namespace RallaVel
{
	/// <summary>
	/// Interaction logic for DialogRegistrationCode.xaml
	/// </summary>
	internal partial class DialogRegistrationCode : Window
	{
	  public string it { get; set; }

	  bool _isloaded = false;

		public DialogRegistrationCode()
		{
			this.InitializeComponent();
		}

	  private void buttonOK_Click(object sender, RoutedEventArgs e) {

	    this.DialogResult = true;
  	}

  	private void buttonCancel_Click(object sender, RoutedEventArgs e)
  	{

  	  this.DialogResult = false;

  	}

  	private void Window_Loaded(object sender, RoutedEventArgs e) {

      // Loaded can fire more than once, so this guard makes the DataContext assignment happen only
      // on the first load.
      if(_isloaded)
	      return;

  	  _isloaded = true;

      this.DataContext = this;

  	}

	}
}
