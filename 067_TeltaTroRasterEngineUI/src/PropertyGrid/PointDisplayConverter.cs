/*
 * Formats a WPF Point as "X: .., Y: .." text for any string target, like PointConverter but
 * without checking the value's type.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows;

namespace TeltaTro.RasterEngine.UI.PropertyGrid
{
    internal class PointDisplayConverter : TypeConverter
    {
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destType)
        {
            if (destType == typeof(string))
            {
                // Unboxing needs a boxed Point; null or any other type makes this cast throw.
                var pointValue = (Point)value;
                return string.Format("X: {0}, Y: {1}", DoubleTypeConverter.GetDisplayDoubleValue(pointValue.X, null), DoubleTypeConverter.GetDisplayDoubleValue(pointValue.Y, null));
            }
            return base.ConvertTo(context, culture, value, destType);
        }
    }
}
