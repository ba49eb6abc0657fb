namespace com.teltatro.miaware.clientsdk.services.route
{
	/// <summary>
	/// Route direction focus types
	/// </summary>
    public class RouteDirectionFocus
    {
        /// <summary>
        /// Instances are normally the three shared statics below; the constructor is internal, so
        /// callers outside the assembly use only these.
        /// </summary>
        private short m_routeDirFocus = m_NONE;

        private static readonly short m_NONE = 0;
        private static readonly short m_START = 1;
        private static readonly short m_END = 2;

		/// <summary>
		/// no focus
		/// </summary>
        public static readonly RouteDirectionFocus NONE = new RouteDirectionFocus(m_NONE);

		/// <summary>
		/// show direction from the start of the route
		/// </summary>
		public static readonly RouteDirectionFocus START = new RouteDirectionFocus(m_START);

		/// <summary>
		/// show direction from the end of the route
		/// </summary>
		public static readonly RouteDirectionFocus END = new RouteDirectionFocus(m_END);

        internal RouteDirectionFocus(short type)
        {
            m_routeDirFocus = type;
        }
		
		/// <summary>
		/// Transformation service
		/// </summary>
		/// <returns></returns>
        internal stub.RouteDirectionFocusType toXLS()
        {
            // Any code other than the three listed falls back to NONE.
            stub.RouteDirectionFocusType rdst = stub.RouteDirectionFocusType.NONE;

            if (m_routeDirFocus == m_NONE)
            {
                rdst = stub.RouteDirectionFocusType.NONE;
            }
            else if (m_routeDirFocus == m_START)
            {
                rdst = stub.RouteDirectionFocusType.START;
            }
            else if (m_routeDirFocus == m_END)
            {
                rdst = stub.RouteDirectionFocusType.END;
            }

            return rdst;
        }
        public override string ToString()
        {
            string returnValue = null;
            // The text is the stub enum member name, for example "START".
            returnValue = toXLS().ToString();

            return returnValue;
        }
    }
}
