using com.teltatro.miaware.clientsdk.stub;

namespace com.teltatro.miaware.clientsdk.services.presentation
{
	/// <summary>An individual theme object.</summary>
	public class IndividualTheme : Theme
	{
		#region Member declarations
		private IndividualStyle[] individualStyle;
		private string m_column;
		private Legend m_legend;
		#endregion 

		#region Class properties

		/// <summary>Column to apply individual style on
		/// </summary>
		public virtual string Column
		{
			get	
			{
				return m_column;
			}

			set
			{
				m_column = value;
			}
		}

		/// <summary> Legend for the theme</summary>
		public virtual Legend Legend
		{
			get	
			{
				return m_legend;
			}

			set
			{
				m_legend = value;
			}
		}

		/// <summary> IndividualStyle to apply</summary>
		public virtual IndividualStyle[] IndividualStyle
		{
			get
			{
				return individualStyle;
			}

			set
			{
				this.individualStyle = value;
			}

		}
		#endregion 

		#region Constructors
		/// <summary> Constructor</summary>
		public IndividualTheme()
		{
		}

		/// <summary> Constructor</summary>
		/// <param name="Column">Column to apply the theme on
		/// </param>
		public IndividualTheme(string Column)
		{
			this.Column = Column;
		}

		/// <summary>Constructs a new IndividualTheme based on a IndividualValueThemeType object</summary>
		/// <param name="xlsIndividualValueTheme"></param>
		public IndividualTheme(IndividualValueThemeType xlsIndividualValueTheme)
		{
			if(xlsIndividualValueTheme != null)
			{
				if(xlsIndividualValueTheme.IndividualValueStyle != null)
				{
					// An empty style array from the service leaves IndividualStyle null rather
					// than an empty array.
					if(xlsIndividualValueTheme.IndividualValueStyle.Length > 0)
					{
						this.IndividualStyle = new IndividualStyle[xlsIndividualValueTheme.IndividualValueStyle.Length];
						for(int i = 0; i < xlsIndividualValueTheme.IndividualValueStyle.Length; i++)
						{
							// Each element converts through IndividualStyle's own constructor,
							// which leaves the style empty for a null entry.
							this.IndividualStyle[i] = new IndividualStyle(xlsIndividualValueTheme.IndividualValueStyle[i]);
						}
					}
				}

				if(xlsIndividualValueTheme.Legend != null)
				{
					this.Legend = new Legend(xlsIndividualValueTheme.Legend);
				}

				this.Column = xlsIndividualValueTheme.column;
			}
		}

		/// <summary> Constructor specifying column to get the individual
		/// </summary>
		/// <param name="column">Column value to pick for the map's individual value</param>
		/// <param name="individualStyle">Individual styles to apply based on column value</param>
		public IndividualTheme(string column, IndividualStyle[] individualStyle)
		{
			// Both arguments must be non-null. If either is null, neither Column nor
			// IndividualStyle is set.
			if(column != null && individualStyle != null)
			{
				this.Column = column;
				this.IndividualStyle = individualStyle;
			}
		}

		/// <summary> Converts miAwareSDK IndividualTheme object to XLS IndividualTheme object.</summary>
		/// <returns>Returns IndividualTheme in its XLS construct.</returns>
		public virtual ThemeType toXLS()
		{
			ThemeType xTheme = new ThemeType();
			IndividualValueThemeType xIndividualValueTheme = new IndividualValueThemeType();

			// Column is sent even when null.
			xIndividualValueTheme.column = this.Column;
			
			if(this.Legend != null)
			{
				xIndividualValueTheme.Legend = this.Legend.toXLS();
			}
			if(this.IndividualStyle != null)
			{
				// An empty style array is not sent, so IndividualValueStyle stays unset on the
				// service object.
				if(this.IndividualStyle.Length > 0)
				{
					IndividualValueStyleType[] xIVStyles = new IndividualValueStyleType[this.IndividualStyle.Length];
						
					for(int i = 0; i < this.IndividualStyle.Length; i++)
					{
						// Every element must be non-null, or this throws NullReferenceException.
						xIVStyles[i] = this.IndividualStyle[i].toXLS();
					}
					xIndividualValueTheme.IndividualValueStyle = xIVStyles;
				}
			}

			// Only IndividualValueTheme is set on the wrapper. LayerExtension uses this to tell
			// the theme kind when it reads the theme back.
			xTheme.IndividualValueTheme = xIndividualValueTheme;

			return xTheme;
		}
		#endregion 

	}
}
