/*
 * Wraps the two banding styles as shared instances keyed by string and converts to and from the
 * stub BandingStyleType. The string constants come first because static readonly fields initialise
 * in textual order.
 */
using System;

using com.teltatro.miaware.clientsdk.stub;

namespace com.teltatro.miaware.clientsdk.services.route
{
	/// <summary>
	/// Summary description for BandingStyle.
	/// </summary>
	public class BandingStyle
	{
		public static readonly string _DONUT="DONUT";
		public static readonly string _ENCOMPASSING="ENCOMPASSING";
		public static readonly BandingStyle DONUT=new BandingStyle(_DONUT);
		public static readonly BandingStyle ENCOMPASSING=new BandingStyle(_ENCOMPASSING);
		
		private string m_style=null;
		private BandingStyle(string style)
		{
			m_style = style;
		}

		public BandingStyle(BandingStyleType bst)
		{
			if (BandingStyleType.DONUT.Equals(bst))
			{
				m_style = _DONUT;
			}
			else if (BandingStyleType.ENCOMPASSING.Equals(bst))
			{
				m_style = _ENCOMPASSING;
			}
			else
			{
				// Any other stub value is rejected with this message key instead of being mapped
				// to a default.
				throw new Exception("common.NoneXLSObject");
			}
		}

		public string Style
		{
			get
			{
				return m_style;
			}
		}

		public BandingStyleType toXLS()
		{
			BandingStyleType st;
			if(_DONUT.Equals(Style))
			{
				st=BandingStyleType.DONUT;
			}
			else if(_ENCOMPASSING.Equals(Style))
			{
				st=BandingStyleType.ENCOMPASSING;
			}
			else
			{
				throw new Exception("common.NoneXLSObject");
			}
			return st;
		}
	}
}
