/*
 * Finds a named instance field, public or not, on a type or its nearest declaring ancestor,
 * returning null if none declares it.
 */
using System.Reflection;

namespace BridaRex
{
    using System;

    internal static class ReflectionHelper
    {
        public static System.Reflection.FieldInfo GetFieldInfoFromTypeHirerarchy(Type type, string fieldName)
        {
            // GetField omits private fields of base types, hence the walk.
            for (; type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(fieldName, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public);
                if (field != null)
                {
                    return field;
                }
            }
            return null;
        }
    }
}
