/*
 * Holds a named geometry for a containment filter and converts it into the layer property set that
 * CMLayer places in its spatial-filter slot. CMLayer writes FilterName into its Content set and
 * calls toXLS, whose set carries the same name and one Geometry property.
 */
using System;
using com.teltatro.miaware.clientsdk.common;
using com.teltatro.miaware.clientsdk.common.geometry;
using stub = com.teltatro.miaware.clientsdk.stub;
namespace com.teltatro.miaware.clientsdk.services.presentation
{
    /// <summary>
    /// Contains Filter
    /// </summary>
    public class ContainsFilter : SpatialFilter
    {
        private String m_FilterName;
        private Geometry m_filterGeometry;
        /// <summary>
        /// constructor, see setters
        /// </summary>
        public ContainsFilter(String filterName, Geometry geometry)
        {
            this.FilterName = filterName;
            this.FilterGeometry = geometry;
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
        /// internal method for dynamic layer xml generation. Won't be needed in new XSD.
        /// </summary>
        public stub.LayerPropertySetType toXLS()
        {
            stub.LayerPropertySetType property = new stub.LayerPropertySetType();

            stub.GeometryPropertyType[] geomProps = new stub.GeometryPropertyType[1];
            geomProps[0] = new stub.GeometryPropertyType();

            try
            {

                geomProps[0].name = CMLayer.GEOMETRY;

                // Matching is on the exact runtime type, so only Envelope, MultiPolygon and
                // Polygon are accepted, and a subclass of these or any other geometry throws
                // miAwareException. A null FilterGeometry fails in GetType and is rewrapped below.
                if (typeof(Envelope).Equals(this.FilterGeometry.GetType()))
                {
                    stub.EnvelopeType xlsGeom = ((Envelope)FilterGeometry).toXLS();
                    geomProps[0].Envelope = xlsGeom;
                }
                else if (typeof(MultiPolygon).Equals(this.FilterGeometry.GetType()))
                {
                    stub.MultiPolygonType xlsGeom = ((MultiPolygon)FilterGeometry).toXLS();
                    geomProps[0].MultiPolygon = xlsGeom;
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

            // FilterName is also the value CMLayer writes under SpatialFilterName in its Content
            // set.
            property.name = FilterName;
            property.GeometryProperty = geomProps;
            return property;

        }
    }
}
