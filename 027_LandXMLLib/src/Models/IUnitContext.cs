/*
 * Exposes the unit choices together with converters for linear and elevation values.
 */
using LandXmlLib.Callbacks;

namespace LandXmlLib.Models
{
    public interface IUnitContext
    {
        IUnitChoices UnitChoices { get; }

        IUnitConverter LinearConverter { get; }
        IUnitConverter ElevationConverter { get; }
    }
}
