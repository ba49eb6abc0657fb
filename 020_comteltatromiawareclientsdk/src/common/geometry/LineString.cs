/*
 * Holds an ordered list of positions with a coordinate system name and converts it to and from the
 * LineStringType message object. The constructor builds one new DirectPosition for each pos entry.
 * toXLS builds a fresh LineStringType with one new DirectPositionType per position, so neither
 * direction shares position objects with the other. id, gid and srsName are copied only when they
 * are non-null.
 */
using com.teltatro.miaware.clientsdk.stub;

namespace com.teltatro.miaware.clientsdk.common.geometry
{
    /// <summary>
    /// This difines the LineString class
    /// It difine the DirectPosition and SrsName
    /// </summary>
    public class LineString : Geometry
    {
        #region  private member variables
        private DirectPosition[] m_DirectPosition;
        private string m_SrsName;

        #endregion

        #region Constructor heading
        /// <summary>
        /// base(pT) runs first; id and gid are then assigned here from pT when they are present.
        /// </summary>
        public LineString(LineStringType pT)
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
            // A null or empty pos array leaves DirectPosition null rather than empty, so callers
            // must check for null first.
            if (pT.pos != null && pT.pos.Length > 0)
            {
                DirectPosition = new DirectPosition[pT.pos.Length];
                for (int count = 0; count < pT.pos.Length; count++)
                {
                    // Each entry takes its dimension from its own dimension text, or it is
                    // inferred as 2 or 3 from the spaces in its coordinate string.
                    DirectPosition[count] = new DirectPosition(pT.pos[count]);
                }
            }
        }
        /// <summary>
        /// Default Constructor
        /// </summary>
        public LineString() { }
        #endregion Constructor heading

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
        /// get and set srsName
        /// </summary>
        public string SrsName
        {
            get { return m_SrsName; }
            set { m_SrsName = value; }
        }
      
        #endregion Properties
        /// <summary>
        /// change DirectPosition to xls JAXB type
        /// </summary>
        /// <returns></returns>
        public LineStringType toXLS()
        {

            LineStringType resultLinearRing = new LineStringType();

            if (this.id != null)
                ((AbstractGMLType)resultLinearRing).id = this.id;
            if (this.gid != null)
            {
                ((AbstractGeometryType)resultLinearRing).gid = this.gid;
            }
            if (this.SrsName != null)
                ((AbstractGeometryType)resultLinearRing).srsName = this.SrsName;
            // An empty position array is treated like null and pos stays unset. A null entry
            // inside the array throws when toXLS is called on it.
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
