using System;
using com.teltatro.miaware.clientsdk.stub;

namespace com.teltatro.miaware.clientsdk.services.presentation
{
	/// <summary> Describes an available font.
	/// </summary>
	public class AvailableFont
	{
		private String m_family;

		/// <summary>
		/// availableFontType must not be null. There is no default constructor.
		/// </summary>
		public AvailableFont(AvailableFontType availableFontType)
		{
			if (availableFontType.family != null)
				this.Family = availableFontType.family;
		}

		/// <summary> Gets available font family.</summary>
		public String Family
		{
			get
			{
				return m_family;
			}
			
			set
			{
				m_family = value;
			}
			
		}
		
	}
}
