/*
 * Lets a property grid show a multi-file gridding input as a count, such as "3 Files Selected",
 * instead of as the object itself.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using TeltaTro.RasterEngine.UI.ViewModels.Gridding;

namespace TeltaTro.RasterEngine.UI.ViewModels
{
    class MultiFileGriddingInputConverter : TypeConverter
    {
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destType)
        {
            // Other values or target types go to the base TypeConverter.
            if (destType == typeof(string) && value is MultiFileGriddingInputVm)
            {
                return (value as MultiFileGriddingInputVm).Count + " Files Selected";
            }
            return base.ConvertTo(context, culture, value, destType);
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            // Reports string as supported for any value, though ConvertTo itself formats only
            // MultiFileGriddingInputVm.
            if (destinationType == typeof(string))
            {
                return true;
            }
            return base.CanConvertTo(context, destinationType);
        }
    }
}
