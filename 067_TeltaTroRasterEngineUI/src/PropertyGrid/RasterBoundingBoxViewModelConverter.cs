/*
 * Gives a RasterBoundingBoxViewModel a one-line summary in a property grid. Through
 * ExpandableObjectConverter, the grid can still expand it into its properties.
 */
using TeltaTro.RasterEngine.UI.Resources;
using TeltaTro.RasterEngine.UI.ViewModels;
using System;
using System.ComponentModel;

namespace TeltaTro.RasterEngine.UI.PropertyGrid
{
    internal class RasterBoundingBoxViewModelConverter : ExpandableObjectConverter
    {
        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destType)
        {
            if (destType == typeof(string) && value is RasterBoundingBoxViewModel)
            {
                RasterBoundingBoxViewModel boundingBox = (RasterBoundingBoxViewModel)value;
                // Unlike the RasterBoundingBox and envelope converters, this one separates the
                // pairs with spaces, not commas. The result looks like "XMin: a XMax: b YMin: c
                // YMax: d" with localized labels.
                return string.Format("{0}: {1} {2}: {3} {4}: {5} {6}: {7}",
                    Strings.ResourceManager.GetString("Raster_info_XMin"), DoubleTypeConverter.GetDisplayDoubleValue(boundingBox.XMin, null),
                    Strings.ResourceManager.GetString("Raster_info_XMax"), DoubleTypeConverter.GetDisplayDoubleValue(boundingBox.XMax, null),
                    Strings.ResourceManager.GetString("Raster_info_YMin"), DoubleTypeConverter.GetDisplayDoubleValue(boundingBox.YMin, null),
                    Strings.ResourceManager.GetString("Raster_info_YMax"), DoubleTypeConverter.GetDisplayDoubleValue(boundingBox.YMax, null));
            }
            // Values of any other type reach the base converter.
            return base.ConvertTo(context, culture, value, destType);
        }
    }
}
