using com.teltatro.miaware.clientsdk.stub;

namespace com.teltatro.miaware.clientsdk.services.presentation
{
	/// <summary>An IndividualStyle object, associates value with a style</summary>
	/// <seealso cref="IndividualTheme"/>
	public class IndividualStyle
	{
		#region Member declarations
		/// <summary>
		/// IndividualValue starts as an empty string rather than null, so toXLS sends it unless it
		/// is explicitly set to null.
		/// </summary>
		private string m_value = "";
		private string m_description;
		private Font m_font;
		private Style m_style;
        #endregion

		#region Class properties
		/// <summary> Individual style's value</summary>
		public virtual string IndividualValue
		{
			get	
			{
				return m_value;
			}

			set
			{
				m_value = value;
			}
		}

		/// <summary> Describes this individual value</summary>
		public virtual string Description
		{
			get	
			{
				return m_description;
			}

			set
			{
				m_description = value;
			}
		}

		/// <summary> Font style</summary>
		public virtual Font Font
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

		/// <summary> Style object</summary>
		public virtual Style Style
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
		#endregion

		#region Constructors
		/// <summary> Default constructor</summary>
		public IndividualStyle()
		{
		}

		/// <summary> Constructor to initilize the font.
		/// 
		/// </summary>
		/// <param name="value">Value for the individual style
		/// </param>
		/// <param name="font">Font theme to apply
		/// 
		/// </param>
		public IndividualStyle(string value, Font font)
		{
			IndividualValue = value;
			Font = font;
		}

		/// <summary> Constructor to initialize the style.</summary>
		/// <param name="value">Value for the individual style
		/// </param>
		/// <param name="style">Generic style to apply
		/// 
		/// </param>
		public IndividualStyle(string value, Style style)
		{
			IndividualValue = value;
			Style = style;
		}

		/// <summary> Constructor to initialize the style.</summary>
		/// <param name="style">Generic style to apply
		/// 
		/// </param>
		public IndividualStyle(Style style)
		{
			// IndividualValue keeps its initial value here.
			Style = style;
		}

		/// <summary>Constructs a new IndividualStyle from a IndividualValueStyleType object.</summary>
		/// <param name="xlsIndividualValueStyle"></param>
		public IndividualStyle(IndividualValueStyleType xlsIndividualValueStyle)
		{
			// A null service object leaves every field at its initial value.
			if(xlsIndividualValueStyle != null)
			{
				if(xlsIndividualValueStyle.Font != null)
				{
					this.Font = new Font(xlsIndividualValueStyle.Font);
				}
				if(xlsIndividualValueStyle.Style != null)
				{
					this.Style = new Style(xlsIndividualValueStyle.Style);
				}
				// Font and Style are both read back when present, but toXLS sends only one of
				// them.
				this.IndividualValue = xlsIndividualValueStyle.individualValue;
				this.Description = xlsIndividualValueStyle.description;
			}
		}
		#endregion

		#region public functions

		/// <summary> Creates the XLS version of the class</summary>
		/// <returns>XLS version of the class</returns>
		public virtual IndividualValueStyleType toXLS()
		{
			IndividualValueStyleType xIVStyle = new IndividualValueStyleType();

			// Font takes precedence. When both Font and Style are set, only Font is sent and Style
			// is dropped.
			if(Font != null)
			{
				xIVStyle.Font = Font.toXLS();
			}
			else if(Style != null)
			{
				xIVStyle.Style = Style.toXLS();
			}			
			if(IndividualValue != null)
			{
				xIVStyle.individualValue = IndividualValue;
			}
			if(Description != null)
			{
				xIVStyle.description = Description;
			}

			return xIVStyle;
		}

		#endregion
	}
}
