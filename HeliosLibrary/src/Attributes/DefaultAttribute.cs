using HeliosLibrary.Services;
using System;

namespace HeliosLibrary.Attributes
{
    /// <summary> 
    /// If data can be serialized to XML use: [DefaultValueAttribute(1)]
    /// else: [Default(1)]
    /// Propertys: 
    ///     1) Get default value after object creation 
    /// </summary> 
    [Serializable]
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = false)]
    public sealed class DefaultAttribute : Attribute
    {
        /// <summary>
        /// The stored value can be null when the parameterless constructor is used.
        /// </summary>
        object _Value { get; set; }
        public DefaultAttribute()
        {
            this._Value = null;
        }
        public DefaultAttribute(object value)
        {
            this._Value = value;
        }
    }  
}
