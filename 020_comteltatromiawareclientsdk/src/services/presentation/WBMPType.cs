using System;

namespace com.teltatro.miaware.clientsdk.services.presentation {
	/// <summary>
	///  A class with static constants and converter method to allow configuration of the type for webservice calls.
	/// </summary>
	public class WBMPType {
		/// <summary>
		///  Use dither creation type for bitmap conversion. Suitable for images. 
		/// </summary>
		public const short DITHERFS = 0;

		/// <summary>
		///  Suitable for Text and Line Work images.
		/// </summary>
		public const short THRESHOLD = 1;

		public WBMPType() {}

		/// <summary>
		///  Convert a short constant to a web service available constant.
		/// </summary>
		/// <param name="type">a short constant, one of DITHERFS or THRESHOLD</param>
		/// <returns>a WBMPTypeType enum for use with webservice calls</returns>
		public static com.teltatro.miaware.clientsdk.stub.WBMPTypeType toXLS(short type) {
			// Any value other than DITHERFS or THRESHOLD falls through to Unknown, which has no
			// short constant in this class.
			com.teltatro.miaware.clientsdk.stub.WBMPTypeType XLSType = com.teltatro.miaware.clientsdk.stub.WBMPTypeType.Unknown;
			// A WBMPContext whose type was never set holds 0 and so maps to DITHERFS.
			if (type == WBMPType.DITHERFS) {
				XLSType = com.teltatro.miaware.clientsdk.stub.WBMPTypeType.DITHERFS;
			} else if(type == WBMPType.THRESHOLD) {
				XLSType = com.teltatro.miaware.clientsdk.stub.WBMPTypeType.THRESHOLD;
			}
			return XLSType;
		}
	}
}
