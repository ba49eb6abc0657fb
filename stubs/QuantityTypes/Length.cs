// Small replacement for the QuantityTypes library's Length (not served): a length held in metres,
// its units as lengths, "value unit" parsing and conversion to a unit. Only what 018 calls.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace QuantityTypes
{
    public struct Length
    {
        private readonly double _metres;

        public Length(double metres)
        {
            _metres = metres;
        }

        public static readonly Length Metre = new Length(1);
        public static readonly Length Millimetre = new Length(0.001);
        public static readonly Length Centimetre = new Length(0.01);
        public static readonly Length Kilometre = new Length(1000);
        public static readonly Length Inch = new Length(0.0254);
        public static readonly Length Foot = new Length(0.3048);
        public static readonly Length Yard = new Length(0.9144);
        public static readonly Length Mile = new Length(1609.344);
        public static readonly Length SurveyFeet = new Length(1200.0 / 3937);
        public static readonly Length Chains = new Length(20.1168);
        public static readonly Length NauticalMile = new Length(1852);
        public static readonly Length Rods = new Length(5.0292);
        public static readonly Length Picas = new Length(0.0254 / 6);
        public static readonly Length Points = new Length(0.0254 / 72);
        public static readonly Length Links = new Length(0.201168);
        public static readonly Length Lightyears = new Length(9.4607304725808e15);

        private static readonly Dictionary<string, Length> Units = new Dictionary<string, Length>(StringComparer.OrdinalIgnoreCase)
        {
            ["m"] = Metre, ["mm"] = Millimetre, ["cm"] = Centimetre, ["km"] = Kilometre, ["in"] = Inch,
            ["ft"] = Foot, ["yd"] = Yard, ["mi"] = Mile, ["sft"] = SurveyFeet, ["ch"] = Chains,
            ["nmi"] = NauticalMile, ["rd"] = Rods, ["p"] = Picas, ["pt"] = Points, ["ly"] = Lightyears, ["li"] = Links
        };

        /// <summary>
        /// Reads "value unit" (a unit abbreviation, e.g. "2.5 in").
        /// </summary>
        public static Length Parse(string text, IFormatProvider provider)
        {
            var parts = text.Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
            Length unit;
            if (parts.Length != 2 || !Units.TryGetValue(parts[1].Trim(), out unit))
            {
                throw new FormatException("Not a length: " + text);
            }
            return new Length(double.Parse(parts[0], NumberStyles.Float, provider) * unit._metres);
        }

        /// <summary>
        /// The length as a number of the unit.
        /// </summary>
        public double ConvertTo(Length unit)
        {
            return _metres / unit._metres;
        }
    }
}
