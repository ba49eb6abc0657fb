namespace com.teltatro.miaware.clientsdk.stub {
    using System.Xml.Serialization;

    // GML types that the stub types and the SDK refer to: the geometry shapes, measures and the
    // definitions named in the XmlInclude lists of AbstractGMLType.

    [XmlTypeAttribute(Namespace="http://www.opengis.net/gml")]
    public abstract class AbstractGeometricPrimitiveType : AbstractGeometryType {
    }

    [XmlTypeAttribute(Namespace="http://www.opengis.net/gml")]
    public class PointType : AbstractGeometricPrimitiveType {
        public DirectPositionType pos;
    }

    [XmlIncludeAttribute(typeof(LineStringType))]
    [XmlIncludeAttribute(typeof(CurveType))]
    [XmlTypeAttribute(Namespace="http://www.opengis.net/gml")]
    public abstract class AbstractCurveType : AbstractGeometricPrimitiveType {
    }

    [XmlTypeAttribute(Namespace="http://www.opengis.net/gml")]
    public class LineStringType : AbstractCurveType {
        [XmlElementAttribute("pos")]
        public DirectPositionType[] pos;
    }

    [XmlTypeAttribute(Namespace="http://www.opengis.net/gml")]
    public class CurveType : AbstractCurveType {
    }

    [XmlTypeAttribute(Namespace="http://www.opengis.net/gml")]
    public class LinearRingType : AbstractRingType {
        [XmlElementAttribute("pos")]
        public DirectPositionType[] pos;
    }

    [XmlIncludeAttribute(typeof(PolygonType))]
    [XmlTypeAttribute(Namespace="http://www.opengis.net/gml")]
    public abstract class AbstractSurfaceType : AbstractGeometricPrimitiveType {
    }

    [XmlTypeAttribute(Namespace="http://www.opengis.net/gml")]
    public class PolygonType : AbstractSurfaceType {
        public AbstractRingPropertyType exterior;

        [XmlElementAttribute("interior")]
        public AbstractRingPropertyType[] interior;
    }

    [XmlTypeAttribute(Namespace="http://www.opengis.net/gml")]
    public class AbstractRingPropertyType {
        /// <summary>
        /// The ring travels with an xsi:type naming its class.
        /// </summary>
        public AbstractRingType _Ring;
    }

    [XmlTypeAttribute(Namespace="http://www.opengis.net/gml")]
    public class PolygonPropertyType {
        public PolygonType Polygon;
    }

    [XmlTypeAttribute(Namespace="http://www.opengis.net/gml")]
    public class MultiPolygonType : AbstractGeometricAggregateType {
        [XmlElementAttribute("polygonMember")]
        public PolygonPropertyType[] polygonMember;
    }

    [XmlTypeAttribute(Namespace="http://www.opengis.net/gml")]
    public class MultiSurfaceType : AbstractGeometricAggregateType {
    }

    [XmlTypeAttribute(Namespace="http://www.opengis.net/gml")]
    public class MultiCurveType : AbstractGeometricAggregateType {
    }

    [XmlTypeAttribute(Namespace="http://www.opengis.net/gml")]
    public class EnvelopeType : AbstractGeometryType {
        /// <summary>
        /// The two corners, lower then upper.
        /// </summary>
        [XmlElementAttribute("pos")]
        public DirectPositionType[] pos;
    }

    [XmlTypeAttribute(Namespace="http://www.opengis.net/gml")]
    public class CircleByCenterPointType {
        public DirectPositionType pos;

        public LengthType radius;

        public AngleType1 startAngle;

        public AngleType1 endAngle;

        [XmlAttributeAttribute()]
        public CurveInterpolationType interpolation = CurveInterpolationType.circularArcCenterPointWithRadius;

        [XmlIgnoreAttribute()]
        public bool interpolationSpecified;

        [XmlAttributeAttribute(DataType="integer")]
        public string numArc;
    }

    [XmlTypeAttribute(Namespace="http://www.opengis.net/gml")]
    public class DirectPositionType {
        [XmlAttributeAttribute()]
        public string srsName;

        [XmlAttributeAttribute(DataType="positiveInteger")]
        public string dimension;

        /// <summary>
        /// The coordinates, separated by single spaces.
        /// </summary>
        [XmlTextAttribute()]
        public string Value;
    }

    [XmlTypeAttribute(Namespace="http://www.opengis.net/gml")]
    public class LengthType {
        [XmlAttributeAttribute()]
        public string uom;

        [XmlTextAttribute()]
        public double Value;
    }

    [XmlTypeAttribute(TypeName="AngleType", Namespace="http://www.opengis.net/gml")]
    public class AngleType1 {
        [XmlAttributeAttribute()]
        public string uom;

        [XmlTextAttribute()]
        public double Value;
    }

    [XmlTypeAttribute(Namespace="http://www.opengis.net/gml")]
    public class BoundingShapeType {
        public EnvelopeType Envelope;

        /// <summary>
        /// Given instead of Envelope when there is no extent.
        /// </summary>
        public string Null;
    }

    [XmlTypeAttribute(Namespace="http://www.opengis.net/gml")]
    public class StringOrRefType {
        [XmlTextAttribute()]
        public string Value;
    }

    [XmlTypeAttribute(Namespace="http://www.opengis.net/gml")]
    public class CodeType {
        [XmlTextAttribute()]
        public string Value;
    }

    [XmlTypeAttribute(Namespace="http://www.teltatro.com/mxp")]
    public abstract class AbstractMetaDataType {
    }

    // Definitions, features and collections that AbstractGMLType lists; no member of the stubs
    // holds them, so they carry only what AbstractGMLType gives.
    [XmlTypeAttribute(Namespace="http://www.opengis.net/gml")]
    public class DefinitionType : AbstractGMLType {
    }

    [XmlTypeAttribute(Namespace="http://www.opengis.net/gml")]
    public class DefinitionProxyType : DefinitionType {
    }

    [XmlTypeAttribute(Namespace="http://www.opengis.net/gml")]
    public class DictionaryType : DefinitionType {
    }

    [XmlTypeAttribute(Namespace="http://www.opengis.net/gml")]
    public class UnitDefinitionType : DefinitionType {
    }

    [XmlTypeAttribute(Namespace="http://www.opengis.net/gml")]
    public class BaseUnitType : UnitDefinitionType {
    }

    [XmlTypeAttribute(Namespace="http://www.opengis.net/gml")]
    public class DerivedUnitType : UnitDefinitionType {
    }

    [XmlTypeAttribute(Namespace="http://www.opengis.net/gml")]
    public class ConventionalUnitType : UnitDefinitionType {
    }

    [XmlTypeAttribute(TypeName="AbstractFeatureType", Namespace="http://www.opengis.net/gml")]
    public abstract class AbstractFeatureType1 : AbstractGMLType {
    }

    [XmlTypeAttribute(Namespace="http://www.opengis.net/gml")]
    public class BoundedFeatureType : AbstractFeatureType1 {
    }

    [XmlTypeAttribute(Namespace="http://www.opengis.net/gml")]
    public abstract class AbstractFeatureCollectionType : AbstractFeatureType1 {
    }

    [XmlTypeAttribute(TypeName="FeatureCollectionType", Namespace="http://www.opengis.net/gml")]
    public class FeatureCollectionType1 : AbstractFeatureCollectionType {
    }

    [XmlTypeAttribute(Namespace="http://www.opengis.net/gml")]
    public class BagType : AbstractGMLType {
    }

    [XmlTypeAttribute(Namespace="http://www.opengis.net/gml")]
    public class ArrayType : AbstractGMLType {
    }
}
