using com.teltatro.miaware.clientsdk.stub;

namespace com.teltatro.miaware.clientsdk.services.presentation
{
	/// <summary>
	/// Theme whose stub carries only an override style.
	/// </summary>
	public class OverrideTheme : Theme
	{
		public virtual ThemeStyle ThemeStyle
		{
			get
			{
				return m_themeStyle;
			}
			
			set
			{
				this.m_themeStyle = value;
			}
			
		}


		private ThemeStyle m_themeStyle;
		/// <summary> constructor: Default constructor
		/// 
		/// </summary>
		public OverrideTheme()
		{
		}
		
		
		/// <summary> Create an Override Theme with a theme style.
		/// 
		/// </summary>
		/// <param name="themeStyle">ThemeStyle object to apply to the theme.
		/// 
		/// </param>
		public OverrideTheme(ThemeStyle themeStyle)
		{
			this.ThemeStyle = themeStyle;
		}
		

		/// <summary>
		/// "new" hides Theme.toXLS. A call through a Theme reference runs the base version, not
		/// this one.
		/// </summary>
		public virtual new com.teltatro.miaware.clientsdk.stub.ThemeType toXLS()
		{
			com.teltatro.miaware.clientsdk.stub.ThemeType themeType = new com.teltatro.miaware.clientsdk.stub.ThemeType();
			// Without a style, this returns an empty ThemeType.
			if (this.ThemeStyle != null)
			{
				themeType.OverrideTheme = this.ThemeStyle.toXLS();
			}
			return themeType;
		}
	}
}
