/*
 * Shows a LongPoint in a property grid as "X: .., Y: .." text, passing each long coordinate
 * through DoubleTypeConverter.GetDisplayDoubleValue.
 */
using System;
using System.ComponentModel;
using System.Windows;

namespace TeltaTro.RasterEngine.UI.PropertyGrid
{
    class LongPointConverter : TypeConverter
    {
        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destType)
        {
            // Any other value or target type goes to the base TypeConverter.
            if (destType == typeof(string) && value is LongPoint)
            {
                // The is-check above guarantees this cast succeeds.
                LongPoint pointValue = (LongPoint)value;
                return string.Format("X: {0}, Y: {1}",
                    DoubleTypeConverter.GetDisplayDoubleValue(pointValue.X, null),
                     DoubleTypeConverter.GetDisplayDoubleValue(pointValue.Y, null));
            }
            return base.ConvertTo(context, culture, value, destType);
        }
    }
}
