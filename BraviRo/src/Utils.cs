/*
 * Reflection helpers used for filtering and list conversion. SearchTextInObject runs a
 * case-insensitive substring search over an object's public scalar properties, and CastToList
 * turns an untyped enumerable into a typed list of models.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;


namespace BraviRo
{
    public static class Utils
    {

        /// <summary>
        /// Matches when the ToString of a public, non-indexed value-type or string property
        /// contains the text, ignoring case; properties named ID or Length are skipped. Example:
        /// text "Ab" against a Name of "CAB" compares "cab" with "ab" and returns true. A null
        /// source gives false, blank text gives true, and any exception is logged and yields false.
        /// </summary>
        public static bool SearchTextInObject(object source, string text)
        {
            try
            {

                if (source == null)
                {

                    return false;
                }

                if (string.IsNullOrWhiteSpace(text))
                {
                    return true;

                }
                text = text.ToLower();

                var sourceProperties = from x in source.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.GetProperty | BindingFlags.SetProperty)
                                       where x.PropertyType.IsValueType || x.PropertyType == typeof(string)
                                       select x;

                var sourcePropertiesList = sourceProperties.ToList();

                var anyProperty = from x in sourcePropertiesList
                                  where x.Name != "ID" && x.Name != "Length"
                                  select x;

                foreach (var property in anyProperty)
                {
                    bool isIndexed = property.GetIndexParameters().Length > 0;

                    if (!isIndexed)
                    {

                        object sourceValue = property.GetValue(source, null);

                        if (sourceValue != null)
                        {

                            string sourceValueStr = sourceValue.ToString().ToLower();

                            if (sourceValueStr == text || sourceValueStr.Contains(text))
                            {
                                return true;
                            }


                        }
                    }
                }


            }
            catch (Exception ex)
            {

                LogUtils.ErrorWithUserNotification("SearchTextInObject ->", ex);

            }
            return false;
        }



      
        /// <summary>
        /// Returns null when param is not an IEnumerable&lt;object&gt;, which includes a list of
        /// value types. Otherwise each element is cast to TItem, and Cast throws on an element that
        /// is not a TItem.
        /// </summary>
        public static List<TItem> CastToList<TItem>(object param)
            where TItem : ModelBase
        {
            IEnumerable<object> pEnum = param as IEnumerable<object>;

            if (pEnum == null)
            {
                return null;
            }

            return pEnum.Cast<TItem>().ToList();
        }
    }
}
