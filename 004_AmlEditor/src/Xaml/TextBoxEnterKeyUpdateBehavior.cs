/*
 * Moves focus away from a TextBox once its text was edited and the user presses Enter or the mouse
 * leaves it, so editing ends without clicking elsewhere. The text at load time is kept as a
 * snapshot, and focus only moves while the box is selection-active and its text differs from that
 * snapshot.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.Xaml.Behaviors;

namespace Aml.Editor.Xaml
{
	public class TextBoxEnterKeyUpdateBehavior : Behavior<TextBox>
	{
		string _text = "";

		protected override void OnAttached()
		{
			base.OnAttached();

			AssociatedObject.Loaded += Tb_Loaded;
		}

		/// <summary>
		/// Key and mouse handlers are attached only after the box has loaded, so the snapshot
		/// starts from the loaded text.
		/// </summary>
		void Tb_Loaded(object sender, RoutedEventArgs e)
		{
			_text = AssociatedObject.Text;

			AssociatedObject.KeyDown += AssociatedObject_KeyDown;
			AssociatedObject.MouseLeave += AssociatedObject_MouseLeave;
		}

		protected override void OnDetaching()
		{
			if (AssociatedObject is null)
				return;

			AssociatedObject.Loaded -= Tb_Loaded;
			AssociatedObject.KeyDown -= AssociatedObject_KeyDown;
			AssociatedObject.MouseLeave -= AssociatedObject_MouseLeave;
			base.OnDetaching();
			_text = "";
		}

		void AssociatedObject_KeyDown(object sender, KeyEventArgs e)
		{
			try
			{
				if (!Equals(sender, AssociatedObject))
					return;
				if (!(sender is TextBox tb))
					return;
				if (tb.Text == _text || !tb.IsSelectionActive)
					return;

				if (e.Key == Key.Enter || e.Key == Key.Return)
					tb.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
			}
			catch (Exception)
			{
				
			}
		}

		void AssociatedObject_MouseLeave(object sender, MouseEventArgs e)
		{
			if (!Equals(sender, AssociatedObject))
				return;

			try
			{
				if (!(sender is TextBox tb))
					return;
				if (!tb.IsSelectionActive)
					return;
				if (tb.Text == _text)
					return;
				
				//Get relative Mouse point in TextBox
				var mousePointRelativeToTextBox = e.GetPosition(tb);
				
				//Mouse top of TextBox
				if (mousePointRelativeToTextBox.Y <= 0)
				{
					_text = tb.Text;
					tb.MoveFocus(new TraversalRequest(FocusNavigationDirection.Up));
				}
				//Mouse bottom of TextBox
				else if (mousePointRelativeToTextBox.Y > 0)
				{
					_text = tb.Text;
					tb.MoveFocus(new TraversalRequest(FocusNavigationDirection.Down));
				}
			}
			catch (Exception)
			{

			}
		}
	}
} 
