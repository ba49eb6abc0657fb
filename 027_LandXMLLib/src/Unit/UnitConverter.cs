using System;
using System.Collections.Generic;
using System.Linq;
using LandXmlLib.Callbacks;

namespace LandXmlLib.Unit
{
    /// <summary>
    /// Converts values with a list of unit records. A record applies when fromUnit is one of its
    /// FromUnit aliases and toUnit is empty or one of its ToUnit aliases; the value is then
    /// multiplied by the record's Multiplier. With no such record the value is returned as it is,
    /// so a value already in the target unit (or in an unknown unit) passes unchanged.
    /// </summary>
    public class UnitConverter : IUnitConverter
    {
        private readonly IList<UnitRecord> _records;

        public UnitConverter(IList<UnitRecord> records)
        {
            _records = records ?? new List<UnitRecord>();
        }

        public double ConvertSize(double value, string fromUnit, string toUnit = "")
        {
            if (string.IsNullOrEmpty(fromUnit))
            {
                return value;
            }

            var record = _records.FirstOrDefault(r => Aliases(r.FromUnit).Contains(fromUnit)
                && (string.IsNullOrEmpty(toUnit) || Aliases(r.ToUnit).Contains(toUnit)));
            return record == null ? value : value * record.Multiplier;
        }

        /// <summary>
        /// "mm,millimetres,mm;m" gives mm and millimetres: the part after ';' names the base unit of
        /// the system and is no alias.
        /// </summary>
        private static IEnumerable<string> Aliases(string units)
            => units.Split(',').Select(u => u.Split(';')[0].Trim());
    }

    /// <summary>
    /// Target units that the XPX writers ask for.
    /// </summary>
    public static class ConversionType_t
    {
        /// <summary>
        /// The base unit of the value's own system: feet (and inches' square and cube) for
        /// imperial files, metres for metric ones. XPX records convert within one system, so no
        /// unit needs to be named: the empty target takes the first record of the source unit.
        /// </summary>
        public const string INCH_FEET = "";
    }
}
