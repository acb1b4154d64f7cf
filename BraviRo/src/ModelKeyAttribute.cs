using System;

namespace BraviRo
{
    /// <summary>
    /// Defines Key property to find model in repository
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, Inherited = true)]
    public sealed class ModelKeyAttribute: Attribute
    {
        /// <summary>
        /// Marker only; properties carrying it are compared by EqualsByKeys.
        /// </summary>
        public ModelKeyAttribute()
        {
        }
    }
}
