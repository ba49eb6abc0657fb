/*
 * Wraps one stub geometry value as client geometry objects plus an optional attribute reference.
 * The stub constructor casts its argument to FeatureGeometryType, picks the first non-null shape,
 * wraps it in the matching geometry class and stores it as a one-element array. Geometry and the
 * obsolete GeometryAttributeValues read and write the same field, and ToString lists the class
 * names of the stored geometries.
 */
namespace com.teltatro.miaware.clientsdk.common
{

    using Circle = com.teltatro.miaware.clientsdk.common.geometry.CircleByCenterPoint;
    using CircularArc = com.teltatro.miaware.clientsdk.common.geometry.CircularArc;
    using Ellipse = com.teltatro.miaware.clientsdk.common.geometry.Ellipse;
    using Geometry = com.teltatro.miaware.clientsdk.common.geometry.Geometry;
    using LineString = com.teltatro.miaware.clientsdk.common.geometry.LineString;
    using MultiPolygon = com.teltatro.miaware.clientsdk.common.geometry.MultiPolygon;
    using Point = com.teltatro.miaware.clientsdk.common.geometry.Point;
    using Polygon = com.teltatro.miaware.clientsdk.common.geometry.Polygon;

    using GeometryAttributeValueType = com.teltatro.miaware.clientsdk.stub.GeometryAttributeValueType;
	
	public class GeometryAttributeValue
	{
		private Geometry[] m_geometryValues;
		private System.String m_attributeRef;
		
		public GeometryAttributeValue()
		{
		}
		
        virtual public Geometry[] Geometry
		{
			get
			{
                return m_geometryValues;
			}
			
			set
			{
				this.m_geometryValues = value;
			}
		}
	
		public GeometryAttributeValue(GeometryAttributeValueType gat)
		{
            // Always one slot: if the stub carries several shapes, only the first one found is
            // kept, and if it carries none, the slot stays null.
            Geometry[] m_geometryValue = new Geometry[1];
            // Checks run in a fixed order: Point, CircularArc, LineString, CircleByCenterPoint,
            // Polygon, Ellipse, MultiPolygon. A stub with both a Point and a Polygon yields only
            // the Point. The cast throws InvalidCastException if gat is not a FeatureGeometryType.
            if (((com.teltatro.miaware.clientsdk.stub.FeatureGeometryType)gat).Point != null)
            {
                m_geometryValue[0] = new Point(((com.teltatro.miaware.clientsdk.stub.FeatureGeometryType)gat).Point);
            }
            else if (((com.teltatro.miaware.clientsdk.stub.FeatureGeometryType)gat).CircularArc != null)
            {
                m_geometryValue[0] = new CircularArc(((com.teltatro.miaware.clientsdk.stub.FeatureGeometryType)gat).CircularArc);
            }
            else if (((com.teltatro.miaware.clientsdk.stub.FeatureGeometryType)gat).LineString != null)
            {
                m_geometryValue[0] = new LineString(((com.teltatro.miaware.clientsdk.stub.FeatureGeometryType)gat).LineString);
            }
            else if (((com.teltatro.miaware.clientsdk.stub.FeatureGeometryType)gat).CircleByCenterPoint != null)
            {
                m_geometryValue[0] = new Circle(((com.teltatro.miaware.clientsdk.stub.FeatureGeometryType)gat).CircleByCenterPoint);
            }
            else if (((com.teltatro.miaware.clientsdk.stub.FeatureGeometryType)gat).Polygon != null)
            {
                m_geometryValue[0] = new Polygon(((com.teltatro.miaware.clientsdk.stub.FeatureGeometryType)gat).Polygon);
            }
            else if (((com.teltatro.miaware.clientsdk.stub.FeatureGeometryType)gat).Ellipse != null)
            {
                m_geometryValue[0] = new Ellipse(((com.teltatro.miaware.clientsdk.stub.FeatureGeometryType)gat).Ellipse);
            }
            else if (((com.teltatro.miaware.clientsdk.stub.FeatureGeometryType)gat).MultiPolygon != null)
            {
                m_geometryValue[0] = new MultiPolygon(((com.teltatro.miaware.clientsdk.stub.FeatureGeometryType)gat).MultiPolygon);
            }
            Geometry = m_geometryValue;

			// A null attributeRef leaves the field at its default, so the property is null for
			// geometry without a reference.
			if (gat.attributeRef!= null)
			{
				attributeRef = gat.attributeRef;
			}
		}

        public System.String attributeRef
        {
            get
            {
                return m_attributeRef;
            }

            set
            {
                this.m_attributeRef = value;
            }
        }
		
        /// <summary>
        /// Uses the same backing field as Geometry, so a value set through either property is seen
        /// by both.
        /// </summary>
        [System.Obsolete("GeometryAttributeValues is deprecated since v4.0, please use Geometry instead.")]
        virtual public Geometry[] GeometryAttributeValues
		{
			get
			{
				return m_geometryValues;
			}
			
			set
			{
				this.m_geometryValues = value;
			}
		}

        public override System.String ToString()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            // A null Geometry gives an empty string. For a single circle the output is
            // "CircleByCenterPoint ", the wrapper class's own name rather than the Circle alias.
            for (int i = 0; Geometry != null && i < Geometry.Length; i++)
            {
                sb.Append(Geometry[i].GetType().Name).Append(" ");
            }
            return sb.ToString();
        }
	}
}
