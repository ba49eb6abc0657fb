using System;
using System.Collections;
using System.Text;

namespace TeltaTro.Engine
{
    /// <summary>
    /// Provides equality and cloning methods for arrays.
    /// These methods are intended for arrays of built-ins 
    /// such as int, char, or short. They can work on arrays
    /// with entries that are objects, but they do not perform
    /// a deep-recursive walk to determine equality or to clone.
    /// </summary>
    public sealed class Arrays
    {
        private Arrays()
        {
        }

        /// <summary>
        /// Allows one array to be compared against another.
        /// </summary>
        /// <param name="lhs">The left-hand or first array to be compared.</param>
        /// <param name="rhs">The right-hand or second array to be compared.</param>
        /// <returns>True, if the arrays are equal. Otherwise, false.</returns>
        public static bool Equals(object lhs, object rhs)
        {
            bool ret = false;

            // This covers the same reference and two nulls; a null against a non-null falls
            // through to false.
            if (lhs == rhs)
                return true;

            Array l = lhs as Array;
            Array r = rhs as Array;

            if (l != null && r != null
                && lhs.GetType() == rhs.GetType() && l.Length == r.Length)
            {
                for (int i = 0; i < l.Length; ++i)
                {
                    // Elements are compared with object.Equals, so nested arrays are equal only
                    // when they are the same instance.
                    if (!object.Equals(l.GetValue(i), r.GetValue(i)))
                        return false;
                }
                ret = true;
            }
            return ret;
        }
        /// <summary>
        /// Computes a hash code for a built-in or scalar value.
        /// </summary>
        /// <param name="lhs">An array object.</param>
        /// <returns>A hash code.</returns>
        public static int GetHashCode(object lhs)
        {
            int ret = 0;
            Array l = lhs as Array;
            if (l != null)
            {
                // For Simplicity - XOR the hash code of all entities in the array.
                for (int i = 0; i < l.Length; ++i)
                {
                    object entry = l.GetValue(i);
                    if (entry != null)
                        ret ^= entry.GetHashCode();
                }
            }
            else
                if (lhs != null)
                    ret = lhs.GetHashCode();
            return ret;
        }

        /// <summary>
        /// Performs a shallow copy clone of an array.
        /// That is, the objects in the copy are the same objects
        /// as those referenced in the original.
        /// </summary>
        /// <param name="rhs">An Array to be copied.</param>
        /// <returns>A clone of the original array.</returns>
        public static Array Clone(object rhs)
        {
            Array ret = null;
            Array r = rhs as Array;
            if (r != null)
            {
                ArrayList a = new ArrayList(r.Length);
                for (int i = 0; i < r.Length; ++i)
                {
                    // Elements that implement ICloneable are cloned, so the copy is not always
                    // shallow, despite the summary.
                    ICloneable c = r.GetValue(i) as ICloneable;
                    if (c != null)
                        a.Add(c.Clone());
                    else
                        a.Add(r.GetValue(i));
                }
                if (r.Length > 0)
                {
                    // The element type comes from the original array's declared element type.
                    Type e = r.GetType().GetElementType();
                    ret = a.ToArray(e);
                }
                else
                    ret = a.ToArray();
            }
            return ret;
        }

        /// <summary>
        /// Converts an array into a human-readable string.
        /// </summary>
        /// <param name="lhs">An array to be converted into a string.</param>
        /// <returns>The human readable string.</returns>
        public static string ToString(object lhs)
        {
            StringBuilder b = new StringBuilder();
            Array l = lhs as Array;
            // A non-array argument, including null, gives an empty string.
            if (l != null)
            {
                for (int i = 0; i < l.Length; ++i)
                    b.AppendFormat("[{0}] = '{1}'\n", i, l.GetValue(i));
            }
            return b.ToString();
        }
    }
}
