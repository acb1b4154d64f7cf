/*
 * Holds one property change of a model: the instance, the property name, and the values before and
 * after. ModelVersionLoger may later overwrite NewValue.
 */
namespace BraviRo.Versioning
{
    public class ObjectVersion
    {
        public object Instance;
        public string PropertyName;
        public object OldValue;
        public object NewValue;

        public ObjectVersion(ModelBase instance, string propName, object oldValue, object newValue)
        {
            Instance = instance;
            PropertyName = propName;
            OldValue = oldValue;
            NewValue = newValue;
        }

    }
}
