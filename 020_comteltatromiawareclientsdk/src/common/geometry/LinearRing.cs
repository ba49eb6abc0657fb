/*
 * Holds the ordered positions of a ring together with a coordinate system name, and converts it to
 * and from the LinearRingType message object. Reading a LinearRingType creates a new
 * DirectPosition for every pos entry. toXLS creates a new LinearRingType holding one new
 * DirectPositionType per position, so the two never share position objects. id, gid and srsName
 * pass across only when they are non-null.
 */
using com.teltatro.miaware.clientsdk.stub;

namespace com.teltatro.miaware.clientsdk.common.geometry
{
    /// <summary>
    /// Define the LinearRing class.
    /// Defines the pos(DirectPosition array) and the srsName attributes of a LinearRing object
    /// </summary>
    public class LinearRing : Geometry
    {
        #region  private member variables
        private DirectPosition[] m_DirectPosition;
        private string m_SrsName;
        #endregion
        #region Constructors
        /// <summary>
        /// base(pT) runs before this body, which then copies id and gid from pT when present;
        /// absent fields stay null.
        /// </summary>
        public LinearRing(LinearRingType pT)
            : base(pT)
        {
            if (pT.id != null)
            {
                id = pT.id;
            }
            if (pT.gid != null)
            {
                gid = pT.gid;
            }
            if (pT.srsName != null)
                SrsName = pT.srsName;
            // When pos is null or empty, DirectPosition is left null rather than set to an empty
            // array.
            if (pT.pos != null && pT.pos.Length > 0)
            {
                DirectPosition = new DirectPosition[pT.pos.Length];
                for (int count = 0; count < pT.pos.Length; count++)
                {
                    // Each DirectPosition reads its own dimension text, or infers 2 or 3 from the
                    // spaces in its coordinate string when none is given.
                    DirectPosition[count] = new DirectPosition(pT.pos[count]);
                }
            }
        }
        /// <summary>
        /// Default Constructor
        /// </summary>
        public LinearRing() { }
        #endregion Constructors

        #region Properties
        /// <summary>
        /// get and set DirectPosition array
        /// </summary>
        public DirectPosition[] DirectPosition
        {
            get { return m_DirectPosition; }
            set { m_DirectPosition = value; }
        }
        /// <summary>
        /// get and set SrsName
        /// </summary>
        public string SrsName
        {
            get { return m_SrsName; }
            set { m_SrsName = value; }
        }
        #endregion Properties
        /// <summary>
        /// convert DirectPosition to xls JAXB type
        /// </summary>
        /// <returns></returns>
        public LinearRingType toXLS()
        {
            LinearRingType resultLinearRing = new LinearRingType();

            if (this.id != null)
                ((AbstractGMLType)resultLinearRing).id = this.id;
            if (this.gid != null)
            {
                ((AbstractGeometryType)resultLinearRing).gid = this.gid;
            }
          
            if (this.SrsName != null)
                ((AbstractGeometryType)resultLinearRing).srsName = this.SrsName;     
            // pos is written only when there is at least one position, so an empty array gives the
            // same output as null. A null element throws on its toXLS call.
            if (this.DirectPosition != null && this.DirectPosition.Length > 0)
            {
                DirectPositionType[] resultDPT = new DirectPositionType[this.DirectPosition.Length];
                for (int count = 0; count < resultDPT.Length; count++)
                {
                    resultDPT[count] = this.DirectPosition[count].toXLS();
                }
                resultLinearRing.pos = resultDPT;
            }
            return resultLinearRing;
        }
    }
}
