using System;
using System.Collections.Generic;
using System.Reflection;
using TeltaTro.RasterEngine.UI.Common.Helpers;

namespace TeltaTro.RasterEngine.UI.ViewModels
{
    /// <summary>
    /// Copies objects by reflection, property by property.
    /// </summary>
    public static class ObjectExtension
    {
        /// <summary>
        /// Provides deep copy, creates a new instance of the type and copies all the properties.
        /// An object met again in the graph gets the clone already made for it.
        /// </summary>
        public static object CloneObject(this object objSource, Dictionary<object, object> visited = null)
        {
            visited = visited ?? new Dictionary<object, object>(ChangeListener.ReferenceComparer.Instance);
            if (visited.TryGetValue(objSource, out object done))
                return done;
            //get the type of source object and create a new instance of that type
            Type typeSource = objSource.GetType();
            if (typeSource.IsArray)
            {
                Array arrayTarget = (Array)((Array)objSource).Clone();
                visited[objSource] = arrayTarget;
                if (arrayTarget.Rank == 1)
                {
                    for (int i = arrayTarget.GetLowerBound(0); i <= arrayTarget.GetUpperBound(0); i++)
                    {
                        object item = arrayTarget.GetValue(i);
                        if (item != null && !item.GetType().IsValueType && !(item is string))
                            arrayTarget.SetValue(item.CloneObject(visited), i);
                    }
                }
                return arrayTarget;
            }
            // A non-array source type needs a public parameterless constructor, or CreateInstance throws.
            object objTarget = Activator.CreateInstance(typeSource);
            visited[objSource] = objTarget;
            //Get all the properties of source object type
            PropertyInfo[] propertyInfo = typeSource.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic);
            foreach (PropertyInfo property in propertyInfo)
            {
                //Passed property is of the simple type?
                if (property.CanWrite && property.GetIndexParameters().Length == 0)
                {
                    // Value types, enums and strings are copied as they are. Other types are
                    // cloned recursively; an object that refers back to one already being cloned
                    // gets that clone.
                    if (property.PropertyType.IsValueType || property.PropertyType.IsEnum || property.PropertyType.Equals(typeof(string)))
                        property.SetValue(objTarget, property.GetValue(objSource, null), null);
                    else
                    {
                        // Read-only properties are skipped, so anything set only in constructors
                        // or fields keeps the new instance's defaults.
                        object objPropertyValue = property.GetValue(objSource, null); if (objPropertyValue == null)
                        {
                            property.SetValue(objTarget, null, null);
                        }
                        else
                        {
                            property.SetValue(objTarget, objPropertyValue.CloneObject(visited), null);
                        }
                    }
                }
            }
            // A list's items sit behind its indexer, so they are copied here.
            if (objSource is System.Collections.IList sourceList && objTarget is System.Collections.IList targetList)
            {
                foreach (object item in sourceList)
                    targetList.Add(item == null || item.GetType().IsValueType || item is string ? item : item.CloneObject(visited));
            }
            return objTarget;
        }
    }
}
