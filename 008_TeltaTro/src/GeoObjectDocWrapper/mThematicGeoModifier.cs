using TeltaTro.ApplicationWrapper;
using TeltaTro.AllTypeWrapper;
using TeltaTro.ThematicsWrapper;
using TeltaTro.DataAccessWrapper;
using TeltaTro.Geometry;
using TeltaTro.Engine;

namespace TeltaTro.GeoObjectDocWrapper
{
    /// <summary>
    /// Adds no members; it takes all its behaviour from mGeoModifier.
    /// </summary>
    internal partial class mThematicGeoModifier : mGeoModifier
    {
    }
}// GeoObjectDocWrapper namespace
