/*
 * Models how turn icons are returned as one of three short codes and maps the code to the
 * ReturnTurnIconType stub value.
 */
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using com.teltatro.miaware.clientsdk.common;
using com.teltatro.miaware.clientsdk.stub;
using com.teltatro.miaware.clientsdk.uom;



namespace com.teltatro.miaware.clientsdk.services.route
{
	public class ReturnTurnIcon
	{
		private static readonly short m_off = 0;
		private static readonly short m_url = 1;
		private static readonly short m_base64 = 2;

		public static readonly ReturnTurnIcon OFF = new ReturnTurnIcon(m_off);
		public static readonly ReturnTurnIcon URL = new ReturnTurnIcon(m_url);
		public static readonly ReturnTurnIcon BASE64 = new ReturnTurnIcon(m_base64);

		private short m_ReturnTurnIcon = m_off;

		/// <summary>
		/// Any short is accepted, and toXLS maps codes it does not know to off because ret starts
		/// as off: new ReturnTurnIcon(5) is sent as off.
		/// </summary>
		public ReturnTurnIcon(short type) {
			this.m_ReturnTurnIcon = type;
		}

		/// <summary>
		/// The first branch repeats the default and is kept only so every known code has its own
		/// case.
		/// </summary>
		internal ReturnTurnIconType toXLS() {
			ReturnTurnIconType ret = ReturnTurnIconType.off;
			if(this.m_ReturnTurnIcon == m_off) {
				ret = ReturnTurnIconType.off;
			}
			else if(this.m_ReturnTurnIcon == m_url) {
				ret = ReturnTurnIconType.url;
			}
			else if(this.m_ReturnTurnIcon == m_base64) {
				ret = ReturnTurnIconType.base64;
			}

			return ret;
		}		

		
	}
}
