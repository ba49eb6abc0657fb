/*
 * Type converters that produce short display text: a single event shows its time, and a collection
 * of events shows a localized count label.
 */
using System;
using System.Text;
using System.ComponentModel;
using System.Globalization;

namespace TeltaTro.RasterEngine.UI.ViewModels
{
    class EventInfoConverter : ExpandableObjectConverter
    {
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destType)
        {
            if (destType == typeof(string) && value is EventInfoVM)
            {
                // The "F" pattern gives the full date and long time in the current UI culture,
                // whatever culture argument is passed.
                EventInfoVM pi = value as EventInfoVM;
                return pi.Time.ToString("F", CultureInfo.CurrentUICulture);
            }
            return base.ConvertTo(context, culture, value, destType);
        }
    }

    class EventInfoCollectionConverter : TypeConverter
    {
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destType)
        {
            if (destType == typeof(string) && value is PropertyCollection<EventInfoVM>)
            {
                // The count is appended straight after the resource text with no separator, so the
                // resource string must supply its own spacing.
                PropertyCollection<EventInfoVM> eic = value as PropertyCollection<EventInfoVM>;

                    //Return Localized number of events
                    return TeltaTro.RasterEngine.UI.Resources.Strings.ResourceManager.GetString("Raster_info_Count") + eic.Count;

            }
            return base.ConvertTo(context, culture, value, destType);
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            // Claims string support for every value; values that are not event collections fall
            // back to the base conversion in ConvertTo.
            if (destinationType == typeof(string))
            {
                return true;
            }
            return base.CanConvertTo(context, destinationType);
        }
    }
}
