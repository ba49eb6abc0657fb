/*
 * Holds a named geometry plus a buffer distance and unit, and converts them into the layer
 * property set that CMLayer places in its spatial-filter slot. toXLS writes the geometry under the
 * Geometry name and adds DistanceValue and DistanceUnit properties only when they are present. A
 * filter with neither carries only its geometry.
 */
using System;
using System.Collections;

using com.teltatro.miaware.clientsdk.common;
using com.teltatro.miaware.clientsdk.common.geometry;
using stub = com.teltatro.miaware.clientsdk.stub;
using com.teltatro.miaware.clientsdk.uom;

namespace com.teltatro.miaware.clientsdk.services.presentation
{
    /// <summary>
    /// DistanceFilter
    /// To filter data based on the provided distance.
    /// It creates a buffer around the geometry which is defined by the DistanceValue and DistanceUnit
    /// </summary>

    public class DistanceFilter : SpatialFilter
    {

        private String m_FilterName;
        private Geometry m_filterGeometry;
        /// <summary>
        /// Buffer size in DistanceUnit; toXLS sends it only when it is above zero.
        /// </summary>
        private Double m_distanceValue;
        private DistanceUnit m_distanceUnit;

        /// <summary>
        /// constructor, see settors
        /// </summary>
        public DistanceFilter(String filterName, Geometry geometry, Double distanceValue, DistanceUnit distanceUnit)
        {
            this.FilterName = filterName;
            this.FilterGeometry = geometry;
            this.DistanceValue = distanceValue;
            this.DistanceUnit = distanceUnit;
        }
        /// <summary>
        /// filter name
        /// </summary>
        public String FilterName
        {
            get { return m_FilterName; }
            set { m_FilterName = value; }
        }
        /// <summary>
        /// filter's geometry
        /// </summary>
        public Geometry FilterGeometry
        {
            get { return m_filterGeometry; }
            set { m_filterGeometry = value; }
        }

        /// <summary>
        /// radius distance value
        /// </summary>
        public Double DistanceValue
        {
            get { return m_distanceValue; }
            set { m_distanceValue = value; }
        }

        /// <summary>
        /// distance unit
        /// </summary>
        public DistanceUnit DistanceUnit
        {
            get { return m_distanceUnit; }
            set { m_distanceUnit = value; }
        }

        /// <summary>
        /// internal only.
        /// </summary>
        public stub.LayerPropertySetType toXLS()
        {
            stub.LayerPropertySetType property = new stub.LayerPropertySetType();
            stub.GeometryPropertyType[] geomProps = new stub.GeometryPropertyType[1];
            geomProps[0] = new stub.GeometryPropertyType();
            try
            {

                geomProps[0].name = CMLayer.GEOMETRY;

                // The exact runtime type decides which stub member is filled: Envelope,
                // LineString, MultiPolygon, Point or Polygon. Anything else, subclasses included,
                // throws miAwareException, and a null geometry fails in GetType and is rewrapped
                // below.
                if (typeof(Envelope).Equals(this.FilterGeometry.GetType()))
                {
                    stub.EnvelopeType xlsGeom = ((Envelope)FilterGeometry).toXLS();
                    geomProps[0].Envelope = xlsGeom;
                }
                else if (typeof(LineString).Equals(this.FilterGeometry.GetType()))
                {
                    stub.LineStringType xlsGeom = ((LineString)FilterGeometry).toXLS();
                    geomProps[0].LineString = xlsGeom;
                }
                else if (typeof(MultiPolygon).Equals(this.FilterGeometry.GetType()))
                {
                    stub.MultiPolygonType xlsGeom = ((MultiPolygon)FilterGeometry).toXLS();
                    geomProps[0].MultiPolygon = xlsGeom;
                }
                else if (typeof(Point).Equals(this.FilterGeometry.GetType()))
                {
                    stub.PointType xlsGeom = ((Point)FilterGeometry).toXLS();
                    geomProps[0].Point = xlsGeom;
                }
                else if (typeof(Polygon).Equals(this.FilterGeometry.GetType()))
                {
                    stub.PolygonType xlsGeom = ((Polygon)FilterGeometry).toXLS();
                    geomProps[0].Polygon = xlsGeom;
                }
                else
                    throw new miAwareException("Unsupported Geometry ");

            }
            catch (System.Exception e)
            {
                // Every failure, including the unsupported-geometry exception above, leaves as a
                // miAwareException with the original message and cause.
                throw new miAwareException(e.Message, e);
            }

            // Collects the optional distance properties, so the Property array is sized to what is
            // actually present.
            ArrayList propList = new ArrayList();

            // Zero, negative and NaN distances are skipped, since none compare greater than 0.0.
            // The invariant culture keeps a decimal point, so 2.5 is written as "2.5" even where
            // the current culture uses a comma.
            if (this.DistanceValue > 0.0)
            {
                stub.LayerPropertyType upDis = new stub.LayerPropertyType();
                upDis.name = CMLayer.DISTANCE_VALUE;
                upDis.Value = this.DistanceValue.ToString(System.Globalization.CultureInfo.InvariantCulture);
                propList.Add(upDis);
            }

            // The unit is sent as its Value string, and a null unit sends a distance with no unit.
            if(this.DistanceUnit != null)
            {
                stub.LayerPropertyType unit = new stub.LayerPropertyType();
                unit.name = CMLayer.DISTANCE_UNIT;
                unit.Value = this.DistanceUnit.Value;
                propList.Add(unit);
            }
            // With neither property present, Property stays null rather than an empty array.
            if (propList.Count > 0)
                property.Property = (stub.LayerPropertyType[])propList.ToArray(typeof(stub.LayerPropertyType));
            // FilterName is also the value CMLayer writes under SpatialFilterName in its Content
            // set.
            property.name = FilterName;

            property.GeometryProperty = geomProps;
            return property;

        }
    }
}
