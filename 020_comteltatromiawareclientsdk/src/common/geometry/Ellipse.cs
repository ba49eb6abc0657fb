using com.teltatro.miaware.clientsdk.stub;
using com.teltatro.miaware.clientsdk.uom;
using System.Xml.Serialization;

namespace com.teltatro.miaware.clientsdk.common.geometry
{
    /// <summary>
    /// Defines the Ellipse class.
    /// Defines the centerPoint ,majorAxis, minorAxis, rotation, srsName attributes of an  Ellipse object
    /// </summary>
    public class Ellipse : Geometry
    {
        //define the private variables for class
        private string m_SrsName;
        /// <summary>
        /// Optional fields; toXLS skips any that are null.
        /// </summary>
        private com.teltatro.miaware.clientsdk.uom.Angle m_Rotation;
        private com.teltatro.miaware.clientsdk.uom.Length m_MajorAxis;
        private com.teltatro.miaware.clientsdk.uom.Length m_MinorAxis;
        private DirectPosition m_DirectPosition;

        #region Constructors
        /// <summary>
        /// Default Constructor
        /// </summary>
        public Ellipse()
        {

        }
        // Constructor for creating an Ellipse object from the XML doc
        public Ellipse(EllipseType type)
        {
            // Only the parts present in the message are copied; anything absent stays null.
            if (type.pos != null)
                this.DirectPosition = new DirectPosition(type.pos);
            if (type.majorAxis != null)
                MajorAxis = new Length(type.majorAxis);
            if (type.minorAxis != null)
                MinorAxis = new Length(type.minorAxis);
            if (type.rotation != null)
                Rotation = new Angle(type.rotation);
            if (type.srsName != null)
                SrsName = type.srsName;
            if (type.id != null)
                id = type.id;
            if (type.gid != null)
                gid = type.gid;
        }

        #endregion Constructors

        #region Properties
        /// <summary>
        /// SrsName to set or get
        /// </summary>
        public string SrsName
        {
            get { return m_SrsName; }
            set { m_SrsName = value; }
        }
     
        /// <summary>
        /// Rotation to set or get
        /// </summary>
        public com.teltatro.miaware.clientsdk.uom.Angle Rotation
        {
            get { return m_Rotation; }
            set { m_Rotation = value; }
        }
      
        /// <summary>
        /// MajorAxis to set or get
        /// </summary>
        public com.teltatro.miaware.clientsdk.uom.Length MajorAxis
        {
            get { return m_MajorAxis; }
            set { m_MajorAxis = value; }
        }
      
        /// <summary>
        ///  MinorAxis to set or get
        /// </summary>
        public com.teltatro.miaware.clientsdk.uom.Length MinorAxis
        {
            get { return m_MinorAxis; }
            set { m_MinorAxis = value; }
        }
      
        /// <summary>
        /// DirectPosition to set or get
        /// </summary>
        public DirectPosition DirectPosition
        {
            get { return m_DirectPosition; }
            set { m_DirectPosition = value; }
        }
        #endregion Properties
        // convert Ellipse to xls jaxb type
        public EllipseType toXLS()
        {
            EllipseType resultEllipse = new EllipseType();
            // The center position is serialized from the same object, so later changes to it show
            // up in every call.
            if (this.DirectPosition != null)
                resultEllipse.pos = this.DirectPosition.toXLS();
            if (Rotation != null)
            {
                // Rotation is serialized through toXLS1, not toXLS, unlike the two axis lengths.
                resultEllipse.rotation = Rotation.toXLS1();
            }
            if (MajorAxis != null)
                resultEllipse.majorAxis = MajorAxis.toXLS();
            if (MinorAxis != null)
                resultEllipse.minorAxis = MinorAxis.toXLS();
            if (this.SrsName != null)
                resultEllipse.srsName = this.SrsName;
            if (this.id != null)
            {
                resultEllipse.id = this.id;
            }
            if (this.gid != null)
            {
                resultEllipse.gid = this.gid;
            }
            return resultEllipse;
        }
    }
}
