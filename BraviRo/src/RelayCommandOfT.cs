/*
 * Typed variant of the relay command: the parameter is cast to T before both the predicate and the
 * action, and changes in enabled state are announced only when RaiseCanExecuteChanged is called.
 */
using System;
using System.Windows.Input;

namespace BraviRo
{
    /// <summary>
    /// Simple command class
    /// </summary>
    public class RelayCommand<T> : ICommand
    {
        readonly Action<T> _execute;
        readonly Func<T, bool> _canExecute;

        public RelayCommand(Action<T> execute)
            : this(execute, null)
        {

        }

        public RelayCommand(Action<T> execute, Func<T, bool> canExecute)
        {
            if (execute == null)
            {
                throw new ArgumentNullException("execute");
            }
            _execute = execute;
            _canExecute = canExecute;
        }

        /// <summary>
        /// Ordinary event, not tied to CommandManager, so WPF sees a change only after
        /// RaiseCanExecuteChanged.
        /// </summary>
        public event EventHandler CanExecuteChanged;

        public void RaiseCanExecuteChanged()
        {
            if (CanExecuteChanged != null)
            {
                CanExecuteChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The cast requires the parameter to be a T, or null when T is a reference type; a null
        /// canExecute means always enabled.
        /// </summary>
        public bool CanExecute(object parameter)
        {
            return _canExecute == null ? true : _canExecute((T)parameter);
        }
        
        /// <summary>
        /// Checks CanExecute first and does nothing when it returns false.
        /// </summary>
        public void Execute(object parameter)
        {
            if (this.CanExecute(parameter))
            {
                _execute((T)parameter);
            }
        }
    }
}
