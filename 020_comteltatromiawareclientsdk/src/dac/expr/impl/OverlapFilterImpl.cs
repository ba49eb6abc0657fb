using System;
using com.teltatro.miaware.clientsdk.common.geometry;

namespace com.teltatro.miaware.clientsdk.dac.expr.impl
{
    /// <summary>
    /// Overlap spatial filter
    /// </summary>
    public class OverlapFilterImpl : SpatialFilterImpl, IOverlapFilter
    {
        /// <summary>
        /// Check if the overlap filter is valid
        /// </summary>
        public override bool IsValid
        {
            get
            {
                // No overlap-specific rules exist; validity is whatever the spatial base class
                // reports.
                bool validity = base.IsValid;

                return validity;
            }
        }

        /// <summary>
        /// Create a new OverlapFilterImpl
        /// </summary>
        /// <param name="geometryAttribute">String - geometry attribute</param>
        /// <param name="geometry">Geometry - geometry to intersect</param>
        public OverlapFilterImpl(string geometryAttribute, Geometry geometry)
        {
            Geometry = geometry;
            GeometryAttributeColumn = geometryAttribute;
        }

        /// <summary>
        /// Returns the FilterType constant for an IOverlapFilter.
        /// </summary>
        public override FilterType FilterType	
        {
            get { return FilterType.OVERLAP_FILTER; }
        }

        /// <summary>
        /// Creates a shallow copy of the IOverlapFilter 
        /// </summary>
        /// <returns>Object</returns>
        public object Clone()
        {
            // MemberwiseClone is shallow, so the copy shares the same Geometry object with the
            // original.
            return this.MemberwiseClone();
        }

        /// <summary>
        /// Returns a string value of the GeometryAttributeColumn and Geometry.
        /// </summary>
        /// <returns>string</returns>
        public override string ToString()
        {
            // Unlike NearestFilterImpl, this does not call the base ToString; it returns only the
            // column and geometry.
            return GeometryAttributeColumn + ", "+Geometry;
        }
    }
}
