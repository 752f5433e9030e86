/*
 * TextBox that refuses path separators, dots, wildcards and the other characters in
 * InvalidCharacters, whether typed or pasted, and shows its default name as its tooltip.
 */
using System.Windows;
using System.Windows.Controls;
using System.Collections.Generic;
using System.Windows.Input;
using System.Linq;

namespace DataExplorer
{
	public class FileNameBox : TextBox
	{
		#region Public interface

		public FileNameBox()
		{
			DataObject.AddPastingHandler(this, (object sender, DataObjectPastingEventArgs e) =>
			                             {
				var isText = e.SourceDataObject.GetDataPresent(DataFormats.Text, true);
				if (!isText) return;

				var text = e.SourceDataObject.GetData(DataFormats.Text) as string;
				// One bad character cancels the whole paste instead of stripping it; pastes that
				// carry no text data go through unchanged.
				if (text != null && text.Any(c => InvalidCharacters.Contains(c))) {
					e.CancelCommand();
				}
			});
		}


		/// <summary>The name that is used while the box is empty; the box shows it as its tooltip.</summary>
		public static readonly DependencyProperty DefaultTextProperty = DependencyProperty.Register(
			nameof(DefaultText), typeof(string), typeof(FileNameBox), new PropertyMetadata(null, (d, e) => ((FileNameBox)d).ToolTip = e.NewValue));

		public string DefaultText
		{
			get { return (string)GetValue(DefaultTextProperty); }
			set { SetValue(DefaultTextProperty, value); }
		}

		#endregion

		#region Private implementation
		private static readonly List<char> InvalidCharacters = new List<char>(new[] {
			'\\',
			'/',
			'.',
			'*',
			'?',
			'\"',
			':',
			'>',
			'<',
			'|',
		});
		protected override void OnPreviewTextInput (TextCompositionEventArgs e)
		{
			// Marking the input handled before calling the base keeps the rejected characters out
			// of the text.
			if (e.Text.Any (c => InvalidCharacters.Contains (c))) {
				e.Handled = true;
			}
			base.OnPreviewTextInput (e);
		}
		#endregion
	}
}
