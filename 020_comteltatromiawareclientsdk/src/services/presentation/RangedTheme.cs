using System;
using com.teltatro.miaware.clientsdk.stub;
namespace com.teltatro.miaware.clientsdk.services.presentation
{
	
	/// <summary>Presentation Service Ranged Theme
	/// 
	/// </summary>
	public class RangedTheme:Theme
	{
		public virtual System.String Column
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
		public virtual Gradation Gradation
		{
			get
			{
				return m_gradation;
			}
			
			set
			{
				m_gradation = value;
			}
			
		}
		private System.String m_column;
		private Gradation m_gradation;
		private Legend m_legend;
		
		/// <summary> The Default Constructor required for Bean Constructors.</summary>
		public RangedTheme()
		{
		}
		
		/// <summary> Constructor to marshal the XLS RangedTheme Object into a Map Stub</summary>
		public RangedTheme(RangedThemeType xlsRangedTheme)
		{
			if (xlsRangedTheme != null)
			{
				if (xlsRangedTheme.Gradation != null)
				{
					this.Gradation = new Gradation(xlsRangedTheme.Gradation);
				}
				
				// Break points are read even when a Gradation is present. toXLS sends only one of
				// the two.
				if (xlsRangedTheme.BreakPoint != null && xlsRangedTheme.BreakPoint.Length > 0)
				{
					BreakPoint = new IndividualStyle[xlsRangedTheme.BreakPoint.Length];
					for (int i = 0; i < xlsRangedTheme.BreakPoint.Length; i++)
					{
						BreakPoint[i] = new IndividualStyle(xlsRangedTheme.BreakPoint[i]);
					}
				}
				
				if (xlsRangedTheme.Legend != null)
				{
					this.Legend = new Legend(xlsRangedTheme.Legend);
				}
				// The column is copied as-is, null included.
				Column = xlsRangedTheme.column;
			}
		}
		
		
		/// <summary> Constructor for a Created Ranged Theme
		/// <p>column</p>
		/// A column which values will be referenced when styling geometric features.
		/// <p>Gradation</p>
		/// Gives pne of several kinds of theme
		/// 
		/// <p><code>IndividualValueStyle() {</code></p>
		/// <pre>
		/// Column("column");
		/// Gradation gradation = new Gradation(20);
		/// RangedTheme rangedTheme = new RangedTheme("str", gradation);
		/// </pre>
		/// <p><code>}</code></p>
		/// </summary>
		public RangedTheme(System.String column, Gradation gradation)
		{
			Column = column;
			this.Gradation = gradation;
		}
		
		
		/// <summary> Constructor for a Created Ranged Theme
		/// <p>column</p>
		/// A column which values will be referenced when styling geometric features.
		/// <p>Array of IndividualStyle</p>
		/// Each BreakPoint indicates consecutive range for styling geometry
		/// for example Break points could be 10,20,30,40 because coulumn Values from 0-10,10-20, 20-30, 30-40
		/// <p><code>RangedTheme {</code></p>
		/// <pre>
		/// IndividualStyle[] individualStyle = new IndividualStyle[4];
		/// individualStyle[0] = new IndividualStyle(10,"5","Red");
		/// individualStyle[1] = new IndividualStyle(20,"10","Yellow");
		/// individualStyle[2] = new IndividualStyle(30,"15","Blue");
		/// individualStyle[3] = new IndividualStyle(40,"20","Green");
		/// Column("column");
		/// RangedTheme rangedTheme = new RangedTheme("column", individualStyle);
		/// </pre>
		/// <p><code>}</code></p>
		/// </summary>
		public RangedTheme(System.String column, IndividualStyle[] breakPoint)
		{
			// Gradation stays null here, which is what lets toXLS send these break points.
			Column = column;
			BreakPoint = breakPoint;
		}
		
		/// <summary> Break points are optional and represent the individual internal
		/// thematic settings in this band.
		/// 
		/// </summary>
		/// <returns> IndividualStyle[]
		/// </returns>
		public IndividualStyle[] BreakPoint
		{
			get
			{
				return breakPoint;
			}
			
			set
			{
				breakPoint = value;
			}
			
		}
		private IndividualStyle[] breakPoint;
		
		/// <summary> This method gets the stub.ThemeType for this RangedTheme</summary>
		/// <returns> dataContract.stub.ThemeType
		/// </returns>
		public virtual ThemeType toXLS()
		{
			// The ranged theme travels inside a generic ThemeType in its RangedTheme field.
			ThemeType abstractTheme = new ThemeType();
			RangedThemeType theme = new RangedThemeType();
			
			if (Column != null)
			{
				theme.column = Column;
			}
			if (this.Legend != null)
			{
				theme.Legend = this.Legend.toXLS();
			}
			// Gradation takes precedence. When both are set, the break points are dropped from the
			// output.
			if (this.Gradation != null)
			{
				theme.Gradation = this.Gradation.toXLS();
			}
			else if (BreakPoint != null && BreakPoint.Length > 0)
			{
				// Break points are sent in array order, and each entry must be non-null.
				IndividualValueStyleType[] temp = new IndividualValueStyleType[BreakPoint.Length];
				for (int i = 0; i < BreakPoint.Length; i++)
				{
					temp[i] = BreakPoint[i].toXLS();
				}
				theme.BreakPoint = temp;
			}
			
			abstractTheme.RangedTheme = theme;
			return abstractTheme;
		}
	}
}
