/*
 * Offers a fixed pair of direction styles as shared instances, each wrapping a short code that
 * toXLS turns into stub.RouteDirectionStyleType and ToString turns into that enum member's name.
 */
namespace com.teltatro.miaware.clientsdk.services.route
{
	/// <summary>
	/// Route direction generation preferences
	/// </summary>
    public class RouteDirectionStyle
    {
        private short m_routeDirStyle = -1;

        /// <summary>
        /// These must stay above NORMAL and TERSE: static initializers run in text order, and if
        /// moved below, TERSE would read 0 and convert to NORMAL.
        /// </summary>
        private static readonly short m_NORMAL = 0;
        private static readonly short m_TERSE = 1;

		/// <summary>
		/// normal directions
		/// </summary>
        public static readonly RouteDirectionStyle NORMAL = new RouteDirectionStyle(m_NORMAL);

		/// <summary>
		/// basic directions
		/// </summary>
		public static readonly RouteDirectionStyle TERSE = new RouteDirectionStyle(m_TERSE);

        internal RouteDirectionStyle(short type)
        {
            m_routeDirStyle = type;
        }

		/// <summary>
		/// converts to web service type
		/// </summary>
		/// <returns></returns>
        public stub.RouteDirectionStyleType toXLS()
        {
            // Codes other than 0 or 1, such as the -1 field default, fall through to NORMAL.
            stub.RouteDirectionStyleType rdst = stub.RouteDirectionStyleType.NORMAL;

            if (m_routeDirStyle == m_NORMAL)
            {
                rdst = stub.RouteDirectionStyleType.NORMAL;
            }
            else if (m_routeDirStyle == m_TERSE)
            {
                rdst = stub.RouteDirectionStyleType.TERSE;
            }

            return rdst;
        }
        public override string ToString()
        {
            string returnValue = null;
            returnValue = toXLS().ToString();

            return returnValue;
        }
    }
}
