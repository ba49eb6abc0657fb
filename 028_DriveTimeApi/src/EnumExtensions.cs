/*
 * Reflection helpers for enums. Attribute lookup first checks the enum type itself and only then
 * falls back to the specific member's field, so a type-level attribute wins over any member-level
 * one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace DriveTimeApi
{
    public static class EnumExtensions
    {
        /// <summary>
        /// Get attribute for enum
        /// </summary>
        public static TAttribute GetAttribute<TAttribute>(this Enum @enum) where TAttribute : Attribute
        {
            // Returns the first match cast to TAttribute, or null when neither the type nor the
            // member carries one.
            return (TAttribute) GetEnumValueAttributes<TAttribute>(@enum).GetFirstOrNull();
        }

        /// <summary>
        /// Determines whether an attribute has been applied
        /// </summary>
        public static bool IsAttributeApplied(this Enum @enum, Type attrType)
        {
            var attributes = @enum.GetType().GetCustomAttributes(attrType, false);
            if (!attributes.Any())
            {
                attributes = @enum.GetType().GetField(@enum.GetType().GetEnumName(@enum)).GetCustomAttributes(attrType, false);
            }

            return attributes.Any();
        }

        static object[] GetEnumValueAttributes<TAttribute>(Enum @enum) where TAttribute : Attribute
        {
            var attributes = @enum.GetType().GetCustomAttributes(typeof(TAttribute), false);
            if (!attributes.Any())
            {
                // GetEnumName returns null for a value with no named member, and GetField then
                // throws ArgumentNullException.
                attributes = @enum.GetType().GetField(@enum.GetType().GetEnumName(@enum)).GetCustomAttributes(typeof(TAttribute), false);
            }
            return attributes;
        }

        static T GetFirstOrNull<T>(this IList<T> array) where T : class
        {
            return array != null && array.Count > 0 ? array[0] : null;
        }

        public static IEnumerable<T> GetValues<T>()
        {
            // T is not constrained to Enum; a non-enum type makes Enum.GetValues throw
            // ArgumentException.
            return Enum.GetValues(typeof(T)).Cast<T>();
        }
    }
}
