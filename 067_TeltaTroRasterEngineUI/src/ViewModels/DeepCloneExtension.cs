using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using TeltaTro.RasterEngine.UI.Common.Helpers;
using TeltaTro.RasterEngine.UI.Helpers;

namespace TeltaTro.RasterEngine.UI.ViewModels
{
    public static class DeepCloneExtension
    {
        // Maps each source object to its clone during one DeepClone call.
        [ThreadStatic]
        private static Dictionary<object, object> _visited;

        /// <summary>
        /// Deep Clone passed object
        /// </summary>
        /// <typeparam name="T">Type of the object</typeparam>
        /// <param name="obj">Object to clone</param>
        /// <returns>Cloned object</returns>
        public static T DeepClone<T>(this T obj)
        {
            // Equals(obj, null) is used so the check also compiles for unconstrained generic T.
            if (Equals(obj, null))
            {
                throw new ArgumentNullException("Cannot DeepClone a null object");
            }
            _visited = new Dictionary<object, object>(ChangeListener.ReferenceComparer.Instance);
            try
            {
                return (T)Process(obj);
            }
            finally
            {
                _visited = null;
            }
        }

        /// <summary>
        /// Recursive clone entry
        /// </summary>
        /// <param name="obj">Object to clone</param>
        /// <returns>Cloned object</returns>
        private static object Process(object obj)
        {
            try
            {
                //if null then null
                if (obj == null)
                    return null;

                object existing;
                if (_visited.TryGetValue(obj, out existing))
                    return existing;

                Type objType = obj.GetType();
                //string, value type
                if (objType.IsValueType || objType == typeof(string))
                    return obj;

                //array
                if (objType.IsArray)
                {
                    // The element type comes from the array type itself, so
                    // "System.Double[]" gives System.Double.
                    Type elementType = objType.GetElementType();
                    Array array = obj as Array;
                    if (elementType != null && array != null)
                    {
                        Array copied = (Array)array.Clone();
                        _visited[obj] = copied;
                        int[] indices = new int[array.Rank];
                        for (int i = 0; i < array.Length; i++)
                        {
                            int rest = i;
                            for (int d = array.Rank - 1; d >= 0; d--)
                            {
                                indices[d] = array.GetLowerBound(d) + rest % array.GetLength(d);
                                rest /= array.GetLength(d);
                            }
                            copied.SetValue(Process(array.GetValue(indices)), indices);
                        }

                        return Convert.ChangeType(copied, obj.GetType());
                    }
                }
                //class
                else if (objType.IsClass)
                {
                    object instance = null;
                    try
                    {
                        // Needs a public parameterless constructor.
                        instance = Activator.CreateInstance(obj.GetType());
                    }
                    catch (MissingMethodException)
                    {
                        // Without such a constructor an uninitialized instance of the same type
                        // receives the copied fields.
                        instance = FormatterServices.GetUninitializedObject(obj.GetType());
                    }
                    _visited[obj] = instance;
                    // Fields are listed per type, walking up through the base classes so their
                    // private fields are copied too.
                    for (Type t = objType; t != null; t = t.BaseType)
                    {
                        FieldInfo[] fieldss = t.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                        foreach (FieldInfo field in fieldss)
                        {
                            object sourceFieldValue = field.GetValue(obj);
                            // Null fields and event handlers are skipped, so a fresh instance keeps
                            // whatever its constructor set for them and gets no listeners.
                            if (sourceFieldValue != null && !(sourceFieldValue is Delegate))
                            {
                                field.SetValue(instance, Process(sourceFieldValue));
                            }
                        }
                    }
                    return instance;
                }
                else
                {
                    throw new ArgumentException("Unknown Type");
                }
                return obj;
            }
            catch (Exception ex)
            {
                // Logs the message, then rethrows with the original stack trace.
                LogUtil.WriteLog(ex.Message);
                throw;
            }
        }
    }
}
