/*
 * Extends the rename dialog into a save-as dialog with an optional no-values checkbox, whose
 * caption, visibility and initial state come from the constructor along with the window title. On
 * OK it passes the entered name and the checkbox state to the caller's action as a Tuple<object,
 * bool>. ResolveDialogResult unpacks either that tuple or a bare string into a name and a flag.
 */
using System;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Controls;
using System.IO;
using Microsoft.Win32;

using Dalrilia.Model;
using Dalrilia.DataAccessLayer;
using Dalrilia.Common;

namespace Dalrilia.ViewModel
{
	public class SaveAsDialogViewModel : RenameDialogViewModel
	{
		string _englishName = "Save As Forecast";
		bool _showCopyNoValues;
		bool _noValues;
		string _checkBoxName;

		public override string EnglishName
		{
			get { return _englishName; }
		}

		public override string DefaultValue
		{
			get
			{
				// Suggests the node's current name, made unique among its siblings.
				return Node.GetUniqueSiblingName(Node.Name);
			}
		}

		public bool ShowCopyNoValues
		{
			get
			{
				return _showCopyNoValues;
			}
			set
			{
				_showCopyNoValues = value;
			}
		}
		public virtual bool NoValue
		{
			get
			{
				return _noValues;
			}
			set
			{
				_noValues = value;
			}
		}
		public string CheckBoxName
		{
			get { return _checkBoxName; }
		}

		public SaveAsDialogViewModel(Node node, Action<Object> okAction = null, Action<Object> cancelAction = null, string checkBoxName = "Copy No Values", bool ShowCopyNoValues = true, string formTitle = "Save As Forecast", bool NoValuesSelected = false)
			: base(node, okAction, cancelAction)
		{
			_checkBoxName = checkBoxName;
			_showCopyNoValues = ShowCopyNoValues;
			_englishName = formTitle;
			_noValues = NoValuesSelected;
		}

		protected override void OnClosingOk()
		{
			if (OkAction != null)
			{
				OkAction(Tuple.Create<object, bool>(UserInput, NoValue));
			}
		}

		internal static Tuple<string, bool> ResolveDialogResult(object result)
		{
			string actualResult;
			var noValueResult = false;
			// A bare string gives (string, false). A result that is neither a string nor the
			// tuple, or a tuple whose first item is not a string, gives a null name because "as"
			// is used.
			if (result is Tuple<object, bool>)
			{
				actualResult = ((Tuple<object, bool>)result).Item1 as string;
				noValueResult = ((Tuple<object, bool>)result).Item2;
			}
			else
			{
				actualResult = result as string;
			}

			return Tuple.Create<string, bool>(actualResult, noValueResult);
		}
	}
}
