using TeltaTro.RasterEngine.UI.Resources;
using System;
using System.ComponentModel;
using System.Globalization;

namespace TeltaTro.RasterEngine.UI.PropertyGrid
{
    /// <summary>
    /// Shows each coordinate's decimal Number. A value that is not a FractionPoint is passed
    /// to the base converter.
    /// </summary>
    internal class FractionPointConverter : TypeConverter
    {
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destType)
        {
            if (destType == typeof(string) && value is FractionPoint)
            {
                var point = value as FractionPoint;                
                return string.Format("X: {0}, Y: {1}",
                    DoubleTypeConverter.GetDisplayDoubleValue(point.X.Number, null),
                    DoubleTypeConverter.GetDisplayDoubleValue(point.Y.Number, null));
            }
            return base.ConvertTo(context, culture, value, destType);
        }
    }
}
