/*
 * Formats a WPF Point as "X: .., Y: .." text, passing each coordinate through
 * DoubleTypeConverter.GetDisplayDoubleValue.
 */
using System;
using System.ComponentModel;
using System.Windows;

namespace TeltaTro.RasterEngine.UI.PropertyGrid
{
    class PointConverter : TypeConverter
    {
        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destType)
        {
            // A null or non-Point value fails the is-test, so such values and other target types
            // go to the base converter.
            if (destType == typeof(string) && value is Point)
            {
                Point pointValue = (Point)value;
                
                return string.Format("X: {0}, Y: {1}", DoubleTypeConverter.GetDisplayDoubleValue(pointValue.X, null), DoubleTypeConverter.GetDisplayDoubleValue(pointValue.Y, null));

            }
            return base.ConvertTo(context, culture, value, destType);
        }
    }
}
