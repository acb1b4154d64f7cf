/*
 * Base for view models: raises PropertyChanged from lambdas such as () => State, and offers a
 * State string that the view can set through SetStateCommand. Notifications are raised directly on
 * the calling thread, without the dispatcher routing that ModelBase uses.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Windows.Threading;
using System.Windows;

namespace BraviRo
{
    /// <summary>
    /// Реализация реагирования на изменение свойств
    /// </summary>
    public abstract class ViewModelBase : INotifyPropertyChanged
    {
        public ViewModelBase()
        {
        }

        #region PropertyChanged event
        
        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        
        #endregion

        #region RaisePropertyChanged method
        
        /// <summary>
        /// Only member-access lambdas produce a notification: () =&gt; State raises "State", and
        /// any other body shape is ignored.
        /// </summary>
        protected void RaisePropertyChanged<T>(Expression<Func<T>> propertyExpression)
        {
            if (propertyExpression.Body.NodeType == ExpressionType.MemberAccess)
            {
                var memberExpression = (propertyExpression.Body as MemberExpression);

                var propertyName = memberExpression.Member.Name;

                RaisePropertyChanged(propertyName);
            }
        }

        /// <summary>
        /// Case-insensitive match via ToLower, so "state" matches () =&gt; State; lambdas that are
        /// not member accesses always give false.
        /// </summary>
        protected bool IsPropertyName<T>(string propName, Expression<Func<T>> propertyExpression)
        {
            if (propertyExpression.Body.NodeType == ExpressionType.MemberAccess)
            {
                var memberExpression = (propertyExpression.Body as MemberExpression);

                var propertyName = memberExpression.Member.Name;

                if (propName.ToLower() == propertyName.ToLower())
                {
                    return true;
                }
            }

            return false;
        }
        
        /// <summary>
        /// Raises this object's PropertyChanged event.
        /// </summary>
        /// <param name="propertyName">The property that has a new value.</param>
        internal void RaisePropertyChanged(string propertyName)
        {
            // All handlers run on the caller's thread, so raising from a worker thread delivers
            // the event there.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion //INotifyPropertyChanged Members

        #region State

        public string State
        {
            get { return this._State; }
            set
            {
                // Ordinal string comparison: assigning an equal string raises nothing.
                if (this._State != value)
                {
                    this._State = value;
                    RaisePropertyChanged(() => State);
                }
            }
        }

        private string _State;

        #endregion

        #region SetStateCommand

        public RelayCommand _SetStateCommand;

        /// <summary>
        /// Built on first read and cached; it shares its backing field with any code that writes
        /// the public _SetStateCommand.
        /// </summary>
        public RelayCommand SetStateCommand
        {
            get
            {
                if (this._SetStateCommand == null)
                {
                    this._SetStateCommand = new RelayCommand(param =>
                    {
                        // Stores the parameter's ToString() text, so the parameter must not be
                        // null; a parameter of 5 sets State to "5".
                        State = param.ToString();
                    });
                }
                return this._SetStateCommand;
            }
        }

        #endregion
    }
}
