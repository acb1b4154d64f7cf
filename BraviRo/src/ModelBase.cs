/*
 * Base type for domain models. It carries a Guid identity, raises property-changing and
 * property-changed notifications, sends validation to the static ModelValidator and exposes the
 * results through IDataErrorInfo for binding. Property setters in subclasses compare the value,
 * store it, then call RaisePropertyChanged with a lambda such as () => ID, which is reduced to the
 * member name. Changed notifications are delivered one subscriber at a time, moving onto a WPF
 * dispatcher thread when a subscriber lives on one. Deletion is signalled only through the
 * OnDelete event, and EqualsByKeys compares two models by the properties marked with
 * ModelKeyAttribute.
 */
using System.Text;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Windows.Threading;
using BraviRo.Validation;
using System;
using System.Reflection;

namespace BraviRo
{
    /// <summary>
    /// Базовый класс для представления частей предметной области - бизнес сущностей
    /// Основные методы реализуют посылку нотификаций
    /// </summary>
    public class ModelBase :
        INotifyPropertyChanged,
        INotifyPropertyChanging, IModelValidation, IValidation, IDataErrorInfo,
        IRootModelProvider
    {
        /// <summary>
        /// Plain field: setting it raises no notification, and Delete() does not set it.
        /// </summary>
        public bool IsDeleted;

        /// <summary>
        /// Each new model gets a fresh Guid; no subscriber can exist yet, so the ID setter's
        /// notification reaches nobody.
        /// </summary>
        public ModelBase()
        {
            ID = Guid.NewGuid();
        }

        /// <summary>
        /// Uses the given identity instead of generating one.
        /// </summary>
        public ModelBase(Guid id)
        {
            ID = id;
        }

        #region INotifyPropertyChanging

        /// <summary>
        /// The attribute targets the event's backing field, which keeps subscribers out of binary
        /// serialization of the model.
        /// </summary>
        [field: NonSerializedAttribute()]
        public event PropertyChangingEventHandler PropertyChanging;

        #endregion

        #region INotifyPropertyChanged

        [field: NonSerializedAttribute()]
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Explicit implementation: the root model can be read or set only through an
        /// IRootModelProvider reference.
        /// </summary>
        ModelBase IRootModelProvider.RootModel
        {
            get;
            set;
        }

        /// <summary>
        /// Compares names case-insensitively via ToLower, so IsPropertyName("id", () =&gt; ID) is
        /// true; a lambda whose body is not a member access always yields false.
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
        /// Turns a lambda such as () =&gt; ID into the name "ID"; any other body shape raises
        /// nothing and reports no error.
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
        /// Нотифицирует об измении свойства
        /// </summary>
        internal void RaisePropertyChanged(string propertyName)
        {
            // Handlers are called one by one so each can be routed: a handler whose target is a
            // DispatcherObject owned by another thread runs synchronously on that dispatcher at
            // DataBind priority, and every other handler runs on the calling thread.
            if (PropertyChanged != null)
            {
                PropertyChangedEventArgs arg =
                    new PropertyChangedEventArgs(propertyName);

                foreach (var del in PropertyChanged.GetInvocationList())
                {
                    PropertyChangedEventHandler handler = (PropertyChangedEventHandler)del;

                    DispatcherObject dispatcherObject =
                        handler.Target as DispatcherObject;

                    if ((dispatcherObject != null) && (!dispatcherObject.CheckAccess()))
                    {
                        dispatcherObject.Dispatcher.Invoke(
                            DispatcherPriority.DataBind,
                            handler, this, arg);
                    }
                    else
                    {
                        handler(this, arg);
                    }
                }

            }
        }

        protected void RaisePropertyChanging<T>(Expression<Func<T>> propertyExpression)
        {
            if (propertyExpression.Body.NodeType == ExpressionType.MemberAccess)
            {
                var memberExpression = (propertyExpression.Body as MemberExpression);

                var propertyName = memberExpression.Member.Name;

                RaisePropertyChanging(propertyName);
            }
        }

        /// <summary>
        /// Unlike RaisePropertyChanged, this calls the handlers directly on the calling thread,
        /// with no dispatcher hop.
        /// </summary>
        internal void RaisePropertyChanging(string propertyName)
        {
            if (PropertyChanging != null)
            {
                PropertyChanging(this, new PropertyChangingEventArgs(propertyName));
            }
        }

        #endregion

        #region Deletion

        [field: NonSerializedAttribute()]
        public event EventHandler OnDelete;

        /// <summary>
        /// Only raises OnDelete with empty arguments; with no subscribers the call does nothing.
        /// </summary>
        public void Delete()
        {
            if (OnDelete != null)
            {
                OnDelete(this, EventArgs.Empty);
            }
        }

        #endregion

        public Guid ID
        {
            get
            {
                return _ID;
            }
            set
            {
                // Raises PropertyChanged only on an actual change, so assigning the same Guid
                // again is silent.
                if (_ID != value)
                {
                    _ID = value;

                    RaisePropertyChanged(() => ID);
                }
            }
        }
        private Guid _ID;

        #region IModelValidation implementation

        /// <summary>
        /// Virtual so subclasses can add checks; by default the whole model goes to ModelValidator,
        /// which throws if no provider is set outside design mode.
        /// </summary>
        public virtual bool IsValid(ValidationResultArgs args)
        {
            return ModelValidator.IsValid(this, args);
        }

        /// <summary>
        /// Convenience overload that discards the detailed results.
        /// </summary>
        public bool IsValid()
        {
            return IsValid(new ValidationResultArgs());
        }

        #endregion

        #region IDataErrorInfo implementation

        /// <summary>
        /// Null means no object-level error; errors are reported only per property, through the
        /// indexer.
        /// </summary>
        public virtual string Error
        {
            get {
                return null;
            }
        }

        /// <summary>
        /// Called by WPF bindings for each property: validates just that column and joins the
        /// messages. An empty string, returned when there are no results, means the property is
        /// valid.
        /// </summary>
        public virtual string this[string columnName]
        {
            get {

                var valArg = new ValidationResultArgs();

                ModelValidator.IsPropertyValid(this, columnName, valArg);

                return processValidationResults(valArg);
            }
        }

        private static string processValidationResults(ValidationResultArgs args)
        {
            var builder = new StringBuilder();

            // A null Results list is treated as empty; each message is followed by
            // Environment.NewLine, so two messages "A" and "B" give "A", a line break, "B", and a
            // trailing line break.
            foreach (var item in (args.Results ?? new ValidationResult[0]))
            {
                builder.AppendLine(item.Message);
            }

            return builder.ToString();
        }

        #endregion

        /// <summary>
        /// True only if other has exactly this runtime type, the type has at least one ModelKey
        /// property, and every such property holds equal values under object.Equals. A type with no
        /// key properties never compares equal, not even to itself.
        /// </summary>
        internal bool EqualsByKeys(object other)
        {
            if (other == null) return false;
            if (other.GetType() != this.GetType()) return false;

            bool areEqual = true;
            bool foundKey = false;
            foreach (var prop in this.GetType().GetProperties())
            {
                // Indexers such as this[string] are skipped, since reading them without an index
                // argument would throw.
                var hasIndexParameter = (prop.GetIndexParameters().Length > 0);
                if (!hasIndexParameter)
                {
                    var attributes = prop.GetCustomAttributes(typeof(ModelKeyAttribute), true);
                    var isKeyProperty = attributes != null && attributes.Length > 0;
                    // Records that a key exists even when its values then differ.
                    foundKey |= isKeyProperty;
                    if (isKeyProperty)
                    {
                        var thisValue = prop.GetValue(this, null);
                        var otherValue = prop.GetValue(other, null);
                        // object.Equals handles nulls, so two null keys count as equal; the loop
                        // stops at the first mismatch.
                        areEqual &= object.Equals(thisValue, otherValue);
                        if (!areEqual)
                        {
                            break;
                        }
                    }
                }
            }
            return areEqual && foundKey;
        }
    }
}
