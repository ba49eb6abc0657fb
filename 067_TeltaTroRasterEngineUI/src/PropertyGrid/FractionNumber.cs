/*
 * Represents a number both as a double and as an unreduced numerator/denominator pair.
 * FractionNumberConverter shows such a value in a property grid as numerator/denominator text.
 * Building one from a double scales by powers of ten until the fraction equals the double exactly
 * or the digit budget runs out.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using TeltaTro.RasterEngine.UI.ViewModels;

namespace TeltaTro.RasterEngine.UI.PropertyGrid
{
    class FractionNumberConverter : TypeConverter
    {
        public override object ConvertTo(ITypeDescriptorContext context,  CultureInfo culture, object value, Type destType)
        {
            if (destType == typeof(string))
            {
                var num = value as FractionNumber;
                if (num!=null)
                    return string.Format("{0}/{1}", num.Numerator, num.Denominator);
            }
            return base.ConvertTo(context, culture, value, destType);
        }
    }

    public  class FractionNumber
    {
        private long numerator, denominator;
        private double number;

        [Browsable(true)]
        public long Numerator { get => numerator; set => numerator = value; }

        [Browsable(true)]
        public long Denominator { get => denominator; set => denominator = value; }

        [Browsable(true)]
        public double Number { get => number; set => number = value; }
        private int precision = 15;
        public FractionNumber(double number, int precision = 15)
        {
            this.precision = precision;
            this.number = number;
            this.denominator = 1;
            this.numerator = (long)Math.Floor(number);
            // Example: 2.5 gives 2/1, then 25/10, which equals 2.5 and stops. The loop multiplies
            // at most precision times, so the default caps the denominator at 10^15. The parameter
            // counts down while the field keeps the value passed in.
            while (number != (double)this.numerator / (double)this.denominator)
            {
                if (precision-- == 0)
                    break;
                this.denominator *= 10;
                this.numerator = (long)Math.Floor(number * denominator);

            }
        }

        public FractionNumber(long numerator, long denominator)
        {
            this.number = (double)numerator / (double)denominator;
            this.numerator = numerator;
            this.denominator = denominator;
        }

    }
}
