using System;
using com.teltatro.miaware.clientsdk.stub;

namespace com.teltatro.miaware.clientsdk.services.presentation
{
	
	/// <summary> The following PSV ThemeStyle Class
	/// * is used as a part of the IndividualTheme Class and lets
	/// * you create an individual point of tester. This class
	/// * takes a PSV Font or Style as params
	/// 
	/// Example --
	/// <p><code>Font font = new Font();</code></p>
	/// <p><code>font.setFace("SanSerif");</code></p>
	/// <p><code>ThemeStyle test = new ThemeStyle(font);</code></p>
	/// <p><code>IndividualStyle individual = new IndividualStyle(1,test);</code></p>
	/// </summary>
	public class ThemeStyle
	{
		virtual public Font Font
		{
			get
			{
				return m_font;
			}
			
			set
			{
				m_font = value;
			}
			
		}
		virtual public Style Style
		{
			get
			{
				return m_style;
			}
			
			set
			{
				m_style = value;
			}
			
		}
		
		/// <summary> A PSV Font Object</summary>
		private Font m_font;
		/// <summary> A PSV Style Object</summary>
		private Style m_style;
		
		/// <summary> The following Constructor</summary>
		public ThemeStyle()
		{
		}
		
		/// <summary> This lets you create a PSV ThemeStyle Object with a PSV Font</summary>
		public ThemeStyle(Font font)
		{
			// A null argument leaves the property null.
			if (font != null)
			{
				this.Font = font;
			}
		}
		
		/// <summary> lets you create a PSV ThemeStyle Object with a PSV Style</summary>
		public ThemeStyle(Style style)
		{
			if (style != null)
			{
				this.Style = style;
			}
		}
		
		/// <summary> Constructor to marshal theme.Styles stub objects to a more managed object</summary>
		public ThemeStyle(ThemeStyleType xlsThemeStyle)
		{
			if (xlsThemeStyle != null)
			{
				// Each is built only when the stub carries it, so toXLS sends back what came in.
				if (xlsThemeStyle.Font != null)
					this.Font = new Font(xlsThemeStyle.Font);
				if (xlsThemeStyle.Style != null)
					this.Style = new Style(xlsThemeStyle.Style);
			}
		}
		
		/// <summary> This method converts this ThemeStyle to the corresponding stub object</summary>
		/// <returns> ThemeStyleType Object
		/// 
		/// </returns>
		public virtual ThemeStyleType toXLS()
		{
			ThemeStyleType net = new ThemeStyleType();
			if (this.Font != null)
			{
				net.Font = this.Font.toXLS();
			}
			if (this.Style != null)
			{
				net.Style = this.Style.toXLS();
			}
			return net;
		}
	}
}
