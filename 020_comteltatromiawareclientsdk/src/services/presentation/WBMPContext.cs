using System;

namespace com.teltatro.miaware.clientsdk.services.presentation {
	/// <summary>
	///  Specifies the 1-bit packed context.
	/// </summary>
	public class WBMPContext
	{
		private short m_type;

		/// <summary>
		/// WBMP creation type, one of WBMPType.THRESHOLD or WBMPType.DITHERFS.  The type is only sent to the service once it has been set.
		/// </summary>
		public short type {
			get 
			{
				return m_type;
			}
			set
			{
				m_type = value;
				// Setting the type, even to DITHERFS, marks it specified; until then typeSpecified
				// stays false and the default 0 is not sent.
				m_typeSpecified = true;
			}
		}

		/// <summary>
		/// Color will be converted to grayscale.  Set to a color string of the format '#RRGGBB'  If the color is greater than the threshold it is set to white else it is set to black.  The grayscale value is the average of the three color components, between 0 and 255.
		/// </summary>
		public string threshold
		{
			get
			{
				return m_threshold;
			}
		    set
			{
				m_threshold = value;
			}
		}

		private bool m_typeSpecified = false;
		private string m_threshold = null;


		/// <summary>
		///  Create a WBMPContext object with all default values set
		/// </summary>
		public WBMPContext()
		{
		}


		/// <summary>
		///  Convert to the webservice version of a WBMPContext, which is used in all webservice API calls
		/// </summary>
		/// <returns>an WBMPContextType object suitable for use in a webservice call</returns>
		public com.teltatro.miaware.clientsdk.stub.WBMPContextType toXLS() {
			com.teltatro.miaware.clientsdk.stub.WBMPContextType XLSContext = new com.teltatro.miaware.clientsdk.stub.WBMPContextType();

			XLSContext.type = WBMPType.toXLS(m_type);
			// When threshold has been set, toXLS throws unless it is a seven-character string;
			// an unset threshold is not sent.
			if (null != m_threshold)
				XLSContext.threshold = combineColors(m_threshold);

			XLSContext.typeSpecified = m_typeSpecified;

			return XLSContext;
		}

        /// <summary>
        /// Combine the values from the RGB hex values.
        /// </summary>
        /// <param name="str">a string representing an RGB Hex string, example "#RRGGBB"</param>
        /// <returns>the value of the three inputs averaged</returns>
        private string combineColors(string str)
        {
            int red = 0;
            int green = 0;
            int blue = 0;
            string tempStr = null;
            // check the string format
            if (null != str && 7 == str.Length)
            {
                // Characters 2 to 7 are read as three hex pairs; a pair that is not hex makes
                // Convert.ToInt16 throw a FormatException.
                red = System.Convert.ToInt16(str.Substring(1, 2), 16);
                green = System.Convert.ToInt16(str.Substring(3, 2), 16);
                blue = System.Convert.ToInt16(str.Substring(5, 2), 16);
                                                          
                // Integer division truncates: "#FF8000" gives (255 + 128 + 0) / 3 = 127, so the
                // service receives the decimal string "127".
                tempStr = System.Convert.ToString((red + green + blue) / 3);
            }
            else
            {
                throw new Exception("The color string format should be RGB Hex string started with '#', like '#ffffff'");
            }
            return tempStr;
        }
	}
}
