/*
 * Records one property's value so it can be written back: the constructor reads the current value
 * of a public instance property by reflection, and UndoChange assigns that saved value again. The
 * abstract base fixes what every recorded change exposes: its source object, its property name and
 * an undo step.
 */
using System.ComponentModel;
using System.Reflection;

namespace BraviRo.Transactions
{
    abstract class ObjectTransactionChange
    {
        public abstract void UndoChange();

        public INotifyPropertyChanging SourceObject { get; protected set; }
        public string PropertyName { get; protected set; }
    }

    class PropertyTransactionChange: ObjectTransactionChange
    {
        public PropertyTransactionChange(INotifyPropertyChanging sourceObject, string propertyName)
        {
            SourceObject = sourceObject;
            PropertyName = propertyName;

            // The name must match a public instance property; otherwise propertyInfo is null and
            // the next line throws.
            propertyInfo = sourceObject.GetType().GetProperty(propertyName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.GetProperty | BindingFlags.SetProperty);

            // Only the value at this moment is kept; for reference types that is the object
            // reference, not a copy of its contents.
            Value = propertyInfo.GetValue(sourceObject, null);
        }

        public override void UndoChange()
        {
            propertyInfo.SetValue(SourceObject, Value, null);
        }
        
        private PropertyInfo propertyInfo;

        public object Value { get; private set; }
    }
}
