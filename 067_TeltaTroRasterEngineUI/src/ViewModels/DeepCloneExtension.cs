using System;
using System.Reflection;
using TeltaTro.RasterEngine.UI.Helpers;

namespace TeltaTro.RasterEngine.UI.ViewModels
{
    public static class DeepCloneExtension
    {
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
            return (T)Process(obj);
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

                Type objType = obj.GetType();
                //string, value type
                if (objType.IsValueType || objType == typeof(string))
                    return obj;

                //array
                if (objType.IsArray)
                {
                    // The element type comes from the type name with "[]" stripped, so
                    // "System.Double[]" gives System.Double.
                    Type elementType = Type.GetType(
                         objType.FullName.Replace("[]", string.Empty));
                    Array array = obj as Array;
                    // When the element type cannot be resolved, the code falls through and returns
                    // the original array.
                    if (elementType != null && array != null)
                    {
                        Array copied = Array.CreateInstance(elementType, array.Length);
                        for (int i = 0; i < array.Length; i++)
                            copied.SetValue(Process(array.GetValue(i)), i);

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
                        // Without such a constructor the source object itself receives the copied
                        // fields, so the caller gets back the same reference.
                        instance = obj;
                    }
                    // Only fields declared on this type are listed; private fields of base classes
                    // are not copied.
                    FieldInfo[] fieldss = objType.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
                    foreach (FieldInfo field in fieldss)
                    {
                        object sourceFieldValue = field.GetValue(obj);
                        // Null fields are skipped, so a fresh instance keeps whatever its
                        // constructor set for them.
                        if (sourceFieldValue != null)
                        {
                            field.SetValue(instance, Process(sourceFieldValue));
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
