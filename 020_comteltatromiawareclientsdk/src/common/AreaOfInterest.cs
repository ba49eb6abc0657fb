namespace com.teltatro.miaware.clientsdk.common {
    using System.Web.Services;
    using System.Xml.Serialization;
    using com.teltatro.miaware.clientsdk.common.geometry;
    
    
    /// <summary>
    /// The AreaOfInterest element specifies the geometric location over which
    /// to search or process a request.
    /// </summary>
    public class AreaOfInterest {
        private com.teltatro.miaware.clientsdk.common.geometry.MultiPolygon m_MultiPolygonType;

        /// <summary>
        /// More than one of these shapes can be set at once, and toXLS writes every one that is not
        /// null. Nothing here limits the area to a single shape.
        /// </summary>
        private com.teltatro.miaware.clientsdk.common.geometry.CircleByCenterPoint m_circleByCenterPoint =  null;

        private com.teltatro.miaware.clientsdk.common.geometry.Polygon m_polygon =  null;

        private com.teltatro.miaware.clientsdk.common.geometry.Envelope m_envelope =  null;
     
        /// <summary>
        /// Constructor of the <c>AreaOfInterest</c>.
        /// </summary>
        public AreaOfInterest() {
        }

        /// <summary>
        /// Sets or gets a circle of points.
        /// </summary>
        public virtual CircleByCenterPoint CircleByCenterPoint {
            get {
                return this.m_circleByCenterPoint;
            }
            set {
                this.m_circleByCenterPoint = value;
            }
        }

        /// <summary>
        /// Sets or gets a polygon.
        /// </summary>
        public virtual Polygon Polygon {
            get {
                return this.m_polygon;
            }
            set {
                this.m_polygon = value;
            }
        }

        /// <summary>
        /// Sets or gets a enveloppe.
        /// </summary>
        public virtual Envelope Envelope {
            get {
                return this.m_envelope;
            }
            set {
                this.m_envelope = value;
            }
        }

        /// <summary>
        /// Constructs an AreaOfInterest object with the given 
        /// <c>CircleByCenterPoint</c>.
        /// </summary>
        /// <param name="circleByCenterPoint">
        /// A given <c>CircleByCenterPoint</c>.
        /// </param>
        public AreaOfInterest(CircleByCenterPoint circleByCenterPoint) {
            // Each shape constructor sets only its own shape and leaves the other three null.
            this.CircleByCenterPoint = circleByCenterPoint;
        }

        /// <summary>
        /// Constrctor that takes a <c>Polygon</c>
        /// as parameter.
        /// </summary>
        /// <param name="polygon">
        /// a Polygon
        /// </param>
        public AreaOfInterest(Polygon polygon) {
            this.Polygon = polygon;
        }

        /// <summary>
        /// Constuctor that take an <c>Enveloppe</c>
        /// as parameter.
        /// </summary>
        /// <param name="envelope">
        /// A given <c>enveloppe</c>.
        /// </param>
        public AreaOfInterest(Envelope envelope) {
            this.Envelope = envelope;
        }

        /// <summary>
        /// Sets or gets a MultyPolygon.
        /// </summary>
        public virtual MultiPolygon MultiPolygon {
            get {
                return m_MultiPolygonType;
            }
            set {
                this.m_MultiPolygonType = value;
            }
        }
        
        /// <summary> 
        /// The <c>toXLS</c> method
        /// creates an <c>AreaOfInterestType</c> (XLS-compliant 
        /// <c>AreaOfInterest</c>) object
        /// based on this object.
        /// </summary>
        /// <returns>an XLS-compliant AreaOfInterest object
        /// based on this object</returns>
        public virtual com.teltatro.miaware.clientsdk.stub.AreaOfInterestType toXLS() {
            // A new stub is built on every call. If no shape is set, it goes out with every shape
            // member null.
            com.teltatro.miaware.clientsdk.stub.AreaOfInterestType returnValue = new com.teltatro.miaware.clientsdk.stub.AreaOfInterestType();
            if (CircleByCenterPoint != null) returnValue.CircleByCenterPoint = CircleByCenterPoint.toXLS();
            if (Polygon != null) returnValue.Polygon = Polygon.toXLS();
            if (Envelope != null) returnValue.Envelope = Envelope.toXLS();
            if (MultiPolygon != null) returnValue.MultiPolygon = MultiPolygon.toXLS();
            return returnValue;
        }

    }
}
