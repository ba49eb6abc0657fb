/*
 * Defines serializable unit data for paper measurements. OnScreenUnit pairs each listed PaperUnits
 * value with a display name and a short unit string. A static table of five such entries is the
 * lookup source for FindUnitType. DimensionedValue is a plain pair of a number and the PaperUnits
 * it is measured in.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

using TeltaTro.Types.Properties;

namespace TeltaTro.Types
{
    [Serializable()]
    [MapBasicExclude()]
    public class OnScreenUnit
    {
        public PaperUnits UnitType { get; set; }

        public string DisplayName { get; set; }

        public string MbString { get; set; }

        /// <summary>
        /// Does a linear search of PaperUnitList and returns the first entry with that unit, or
        /// null when no entry matches.
        /// </summary>
        public static OnScreenUnit FindUnitType(PaperUnits i)
        {
            return PaperUnitList.Find(delegate(OnScreenUnit x) { return x.UnitType == i; });
        }

        /// <summary>
        /// Built once at type initialization, so the display names are read from Resources only at
        /// that time. Because the list is a public field, entries added or removed elsewhere also
        /// change what FindUnitType returns.
        /// </summary>
        public static List<OnScreenUnit> PaperUnitList = new List<OnScreenUnit>()
                                                                    {
                                                                        new OnScreenUnit() {
                                                                                // Each entry's MbString holds the short unit text,
                                                                                // such as "in" for inches or "pt" for points.
                                                                                DisplayName = Resources.PaperUnit_Inch_Display_value,
                                                                                MbString = "in",
                                                                                UnitType = PaperUnits.Inches
                                                                        },
                                                                        new OnScreenUnit()
                                                                        {
                                                                                DisplayName = Resources.PaperUnit_Centimeter_Display_Value,
                                                                                MbString = "cm",
                                                                                UnitType = PaperUnits.Centimeters
                                                                        },
                                                                        new OnScreenUnit()
                                                                        {
                                                                                DisplayName = Resources.PaperUnit_Millimeter_Display_Value,
                                                                                MbString = "mm",
                                                                                UnitType = PaperUnits.Millimeters
                                                                        },
                                                                        new OnScreenUnit()
                                                                        {
                                                                                DisplayName = Resources.PaperUnit_Pica_Display_Value,
                                                                                MbString = "pica",
                                                                                UnitType = PaperUnits.Picas
                                                                        },
                                                                        new OnScreenUnit()
                                                                        {
                                                                                DisplayName = Resources.PaperUnit_Point_Display_Value,
                                                                                MbString = "pt",
                                                                                UnitType = PaperUnits.Points
                                                                        }
                                                                    };

    }

    [Serializable()]
    [MapBasicExclude()]
    public class DimensionedValue
    {
        public double Value { get; set; }
        public PaperUnits Units { get; set; }

        /// <summary>
        /// Leaves Value at 0 and Units at the enum's zero value.
        /// </summary>
        public DimensionedValue()
        { }

        /// <summary>
        /// Stores the pair as given, with no conversion or range check, so negative or zero values
        /// are kept.
        /// </summary>
        public DimensionedValue(double value, PaperUnits units)
        {
            this.Value = value;
            this.Units = units;
        }
    }
}
