using System;
using System.Windows.Input;

namespace Aml.Editor.ViewModels
{
    /// <summary>
    /// A command that calls the given delegates; without a can-execute delegate it is always enabled.
    /// </summary>
    public class RelayCommand<T> : ICommand
    {
        private readonly Action<T> _execute;
        private readonly Predicate<T> _canExecute;

        public RelayCommand(Action<T> execute, Predicate<T> canExecute)
        {
            _execute = execute ?? throw new ArgumentNullException(nameof(execute));
            _canExecute = canExecute;
        }

        /// <summary>
        /// The same command with the can-execute delegate first, as some callers write it.
        /// </summary>
        public RelayCommand(Predicate<T> canExecute, Action<T> execute) : this(execute, canExecute)
        {
        }

        public event EventHandler CanExecuteChanged
        {
            add => CommandManager.RequerySuggested += value;
            remove => CommandManager.RequerySuggested -= value;
        }

        public bool CanExecute(object parameter) => _canExecute == null || _canExecute((T)parameter);

        public void Execute(object parameter) => _execute((T)parameter);

        /// <summary>
        /// Asks the bound controls to query CanExecute again.
        /// </summary>
        public void RaiseCanExecuteChanged() => CommandManager.InvalidateRequerySuggested();
    }
}
