/*
 * Tells whether a unit code is spatial by testing it against a fixed list of linear units plus
 * Degree. The list is rebuilt as a new array on each call.
 */
using System;
using System.Linq;
using TeltaTro.RasterEngine.ServiceContracts;

namespace TeltaTro.RasterEngine.Common
{
    public static class TeltaTroUnitCodeExtensions
    {
        /// <summary>
        /// Returns true only for the 14 codes listed in GetAllSpatialUnits and false for every
        /// other code.
        /// </summary>
        public static bool IsSpatialUnit(this TeltaTroUnitCode unitCode)
        {
            return GetAllSpatialUnits().Contains(unitCode);
        }

        public static TeltaTroUnitCode[] GetAllSpatialUnits()
        {
            return new[]
                        {
                            TeltaTroUnitCode.Miles,
                            TeltaTroUnitCode.Kilometers,
                            TeltaTroUnitCode.Inches,
                            TeltaTroUnitCode.Feet,
                            TeltaTroUnitCode.Yards,
                            TeltaTroUnitCode.Millimeters,
                            TeltaTroUnitCode.Centimeters,
                            TeltaTroUnitCode.Meters,
                            TeltaTroUnitCode.USSurveyFeet,
                            TeltaTroUnitCode.NauticalMiles,
                            TeltaTroUnitCode.Links,
                            TeltaTroUnitCode.Chains,
                            TeltaTroUnitCode.Rods,
                            TeltaTroUnitCode.Degree
                        };
        }

    }

}
