using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Data;

namespace TeltaTro.RasterEngine.UI.PropertyGrid
{
    /// <summary>
    /// Shows numbers in the raster dialogs with the decimals the user's preference allows: the
    /// precision delegate (PreferenceProvider.GetDecimalPrecisionPreference) says whether decimals
    /// are restricted and to how many places; unrestricted numbers show up to 13 places. Trailing
    /// zeros are dropped.
    /// </summary>
    public abstract class NumberTypeConverter : TypeConverter, IValueConverter
    {
        internal const int UnrestrictedDecimals = 13;

        /// <summary>The number rounded and formatted for display.</summary>
        internal static string Format(double value, Func<Tuple<bool, int>> precision)
        {
            int places = UnrestrictedDecimals;
            Tuple<bool, int> preference = precision?.Invoke();
            if (preference != null && preference.Item1)
            {
                places = Math.Max(0, Math.Min(15, preference.Item2));
            }

            string format = places == 0 ? "0" : "0." + new string('#', places);
            return Math.Round(value, places, MidpointRounding.AwayFromZero).ToString(format, CultureInfo.CurrentCulture);
        }

        protected abstract string Display(object value);

        protected abstract object Parse(string text);

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            string text = value as string;
            return text != null ? Parse(text) : base.ConvertFrom(context, culture, value);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            return destinationType == typeof(string) && value != null ? Display(value) : base.ConvertTo(context, culture, value, destinationType);
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value == null ? null : Display(value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Parse(value as string);
        }
    }

    public class DoubleTypeConverter : NumberTypeConverter
    {
        public static Func<Tuple<bool, int>> DecimalPrecision;

        public static string GetDisplayDoubleValue(double value, object parameter = null)
        {
            return Format(value, DecimalPrecision);
        }

        protected override string Display(object value) => GetDisplayDoubleValue(System.Convert.ToDouble(value, CultureInfo.CurrentCulture));

        protected override object Parse(string text) => double.Parse(text, CultureInfo.CurrentCulture);
    }

    public class FloatTypeConverter : NumberTypeConverter
    {
        public static Func<Tuple<bool, int>> DecimalPrecision;

        public static string GetDisplayFloatValue(float value)
        {
            return Format(value, DecimalPrecision);
        }

        protected override string Display(object value) => GetDisplayFloatValue(System.Convert.ToSingle(value, CultureInfo.CurrentCulture));

        protected override object Parse(string text) => float.Parse(text, CultureInfo.CurrentCulture);
    }

    public class DecimalTypeConverter : NumberTypeConverter
    {
        public static Func<Tuple<bool, int>> DecimalPrecision;

        protected override string Display(object value) => Format(System.Convert.ToDouble(value, CultureInfo.CurrentCulture), DecimalPrecision);

        protected override object Parse(string text) => decimal.Parse(text, CultureInfo.CurrentCulture);
    }

    /// <summary>As <see cref="DecimalTypeConverter"/>, with empty text for no value.</summary>
    public class DecimalNullTypeConverter : NumberTypeConverter
    {
        public static Func<Tuple<bool, int>> DecimalPrecision;

        protected override string Display(object value) => Format(System.Convert.ToDouble(value, CultureInfo.CurrentCulture), DecimalPrecision);

        protected override object Parse(string text) => string.IsNullOrWhiteSpace(text) ? (decimal?)null : decimal.Parse(text, CultureInfo.CurrentCulture);
    }
}
