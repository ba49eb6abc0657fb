#region Namespaces

using System.Windows.Forms;
using System.Drawing;

using TeltaTro.Geometry;

#endregion

namespace TeltaTro.Tools
{
    /// <summary>
    /// Event information after a measurement tool has finished measuring the distance.
    /// </summary>
    public class DistanceToolEventArgs : ToolEndingEventArgs
    {
        private double _distance;
        private DistanceType _distanceType;
        private DistanceUnit _distanceUnit;

        /// <summary>
        /// The distance is a sum of segment lengths in distanceUnit, computed with distanceType.
        /// </summary>
        internal DistanceToolEventArgs(string toolName, MouseButtons buttonTool
            , DPoint currentMapCoordinate, PointF currentClientCoordinate, bool shiftKey, bool ctrlKey
            , DistanceType distanceType, DistanceUnit distanceUnit, double distance)
            : base(toolName, buttonTool, currentMapCoordinate, currentClientCoordinate, shiftKey, ctrlKey)
        {
            _distance = distance;
            _distanceType = distanceType;
            _distanceUnit = distanceUnit;
        }

        /// <summary>
        /// The distance that the distance tool measured.
        /// </summary>
        public double Distance { get { return _distance; } }
        /// <summary>
        /// The <see cref="DistanceType"/> that the distance tool used.
        /// </summary>
        public DistanceType DistanceType { get { return _distanceType; } }
        /// <summary>
        /// The <see cref="DistanceUnit"/> that the distance tool used.
        /// </summary>
        public DistanceUnit DistanceUnit { get { return _distanceUnit; } }


        /// <summary>
        /// A string representation of DistanceToolEventArgs.
        /// </summary>
        /// <returns>A string representation of DistanceToolEventArgs.</returns>
        public override string ToString()
        {
            // The unit name gets an "s" appended. For example, 12.5, the unit Mile and the type
            // Spherical give "12.5 Miles(Spherical)". The base tool details are left out.
            return _distance.ToString() + " " + _distanceUnit.ToString() + "s(" + _distanceType.ToString() + ")";
        }
    }
}
