/*
 * Wraps a delegate as a WPF ICommand: Execute forwards the parameter to the stored action, and
 * CanExecute asks the optional predicate, which counts as enabled when no predicate was given.
 */
using System;
using System.Windows.Input;

namespace Dalrilia.ViewModel
{
	public class RelayCommand : ICommand
	{
		#region Fields

		readonly Action<object> _execute;
		readonly Predicate<object> _canExecute;

		#endregion // Fields

		#region Constructors

		public RelayCommand(Action<object> execute)
			: this(execute, null)
		{
		}

		public RelayCommand(Action<object> execute, Predicate<object> canExecute)
		{
			// Only the action is required; a null predicate is allowed and makes the command
			// enabled for every parameter.
			if (execute == null)
				throw new ArgumentNullException("execute");

			_execute = execute;
			_canExecute = canExecute;
		}
		#endregion // Constructors

		#region ICommand Members

		[System.Diagnostics.DebuggerStepThrough]
		public bool CanExecute(object parameter)
		{
			return _canExecute == null ? true : _canExecute(parameter);
		}

		public event EventHandler CanExecuteChanged
		{
			// Handlers are attached to CommandManager.RequerySuggested, so WPF re-queries
			// CanExecute on its own input and focus changes; this class has no method to raise the
			// event itself.
			add { CommandManager.RequerySuggested += value; }
			remove { CommandManager.RequerySuggested -= value; }
		}

		public void Execute(object parameter)
		{
			_execute(parameter);
		}
		#endregion // ICommand Members
	}
}
