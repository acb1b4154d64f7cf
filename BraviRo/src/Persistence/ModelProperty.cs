/*
 * Holds one serialized property as strings for its name, type name and value, plus a flag marking
 * collection values.
 */
using System.Linq.Expressions;
using System.Windows.Threading;
using System.Windows;

namespace BraviRo.Persistence
{
    /// <summary>
    /// Сонтейнер для сериализованного свойства
    /// </summary>
    class ModelProperty
    {
        internal string PropertyName;
        internal string PropertyTypeName;
        internal string PropertyValue;
        public bool IsCollectionValue;
    }
}
