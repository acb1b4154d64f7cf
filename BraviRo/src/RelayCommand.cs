/*
 * Wraps a delegate as a WPF ICommand whose enabled state is recomputed through the global
 * CommandManager.
 */
using System;
using System.Diagnostics;
using System.Windows.Input;

namespace BraviRo
{
    public class RelayCommand : ICommand
    {
        private readonly Action<object> _execute;
        private readonly Predicate<object> _canExecute;

        public RelayCommand(Action<object> execute)
            : this(execute, null)
        { }

        /// <summary>
        /// execute is required; canExecute may be null, which leaves the command always enabled.
        /// </summary>
        public RelayCommand(Action<object> execute, Predicate<object> canExecute) {
            if (execute == null) {
                throw new ArgumentNullException("RelayCommand execute lambda is not defined");
            }
            _execute = execute;
            _canExecute = canExecute;
        }

        [DebuggerStepThrough]
        public bool CanExecute(object parameter) {
            return _canExecute == null || _canExecute(parameter);
        }

        /// <summary>
        /// Subscriptions go to CommandManager.RequerySuggested, so WPF re-queries CanExecute after
        /// input and focus changes without this class raising anything.
        /// </summary>
        public event EventHandler CanExecuteChanged {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        /// <summary>
        /// Asks CommandManager to re-query every command, not only this one.
        /// </summary>
        public void RaiseCanExecuteChanged() {
            CommandManager.InvalidateRequerySuggested();
        }

        /// <summary>
        /// Runs the delegate without consulting CanExecute first.
        /// </summary>
        public void Execute(object parameter) {
            _execute(parameter);
        }
    }
}
