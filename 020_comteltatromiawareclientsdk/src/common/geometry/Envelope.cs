/*
 * Holds a set of corner positions and a coordinate system name. An Envelope is built either empty
 * or from an EnvelopeType message object, and toXLS turns it back into a new EnvelopeType. Both
 * the constructor and toXLS walk the position array by index and make a new DirectPosition or
 * DirectPositionType for each entry, so the Envelope and the message never share position objects.
 * id, gid and srsName are copied in either direction only when they are non-null.
 */
using com.teltatro.miaware.clientsdk.stub;

namespace com.teltatro.miaware.clientsdk.common.geometry
{
    /// <summary>
    /// Defines the Envelope class.
    /// Defines the pos(DirectionPosition array) and the srsName attributes of an Envelope object
    /// </summary>
    public class Envelope : Geometry
    {

        #region  private member variables
        /// <summary>
        /// Cooridnate system
        /// </summary>
        private string m_srsName;
        /// <summary>
        /// all vertex in the envelope
        /// </summary>
        private DirectPosition[] m_DirectPosition;

        #endregion

        #region Constructors

        /// <summary>
        /// Default Constructor
        /// </summary>
        public Envelope()
        {

        }
        #endregion Constructors

        #region Properties
        /// <summary>
        /// get or set srsName
        /// </summary>
        public string srsName
        {
            set { m_srsName = value; }
            get { return m_srsName; }
        }
      
        #endregion Properties
        /// <summary>
        /// Internal, so only code in this assembly can build an Envelope from a parsed message; any
        /// field that is absent in eT stays null here.
        /// </summary>
        internal Envelope(EnvelopeType eT) 
        {
            if (eT.id != null)
                id = eT.id;

            if (eT.srsName != null)
                srsName = eT.srsName;
            DirectPositionType[] dpt = eT.pos;
            // A null or empty pos array leaves DirectPosition null rather than an empty array, so
            // readers must check for null before using Length.
            if (dpt != null && dpt.Length > 0)
            {
                DirectPosition = new DirectPosition[dpt.Length];
                for (int count = 0; count < dpt.Length; count++)
                {
                    // Each DirectPosition parses its own dimension text, or infers 2 or 3 from the
                    // spaces in its coordinate string when no dimension is given.
                    DirectPosition[count] = new DirectPosition(dpt[count]);
                }
            }

            if (eT.gid != null)
            {
                gid = eT.gid;
            }

        }
        public DirectPosition[] DirectPosition
        {
            get { return m_DirectPosition; }
            set { m_DirectPosition = value; }
        }
        // convert DirectPosition and srsName to JAXB xls type
        public EnvelopeType toXLS()
        {
            EnvelopeType resultEnvelope = new EnvelopeType();         
            if (this.id != null)
                ((AbstractGMLType)resultEnvelope).id = this.id;          
            if (this.srsName != null)
                ((AbstractGeometryType)resultEnvelope).srsName = this.srsName;      
            if (this.gid != null)
            {
                ((AbstractGeometryType)resultEnvelope).gid = this.gid;
            }          
            // Positions are written only when there is at least one, so an empty array gives the
            // same result as null and pos stays unset. A null entry inside the array throws here,
            // because toXLS is called on every element.
            if (this.DirectPosition != null && this.DirectPosition.Length>0)
            {
                DirectPositionType[] resultDPT = new DirectPositionType[this.DirectPosition.Length];
                for (int count = 0; count < DirectPosition.Length; count++)
                {
                    resultDPT[count] = this.DirectPosition[count].toXLS();
                }
                resultEnvelope.pos = resultDPT;
            }
            return resultEnvelope;
        }
    }
}
