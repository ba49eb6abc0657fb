using System;

namespace com.teltatro.miaware.clientsdk.services.cm.cmcws.helpers
{
	/// <summary>
	/// A structure for the connection attributes.
	/// </summary>
	public struct CMCWSAttributes
	{
		/// <summary>
		/// Plain public fields in a struct, so copies are independent and nothing checks the
		/// values.
		/// </summary>
		public Uri uri;
		public string user;
		public string password;
	} // CMCWSAttributes
}
