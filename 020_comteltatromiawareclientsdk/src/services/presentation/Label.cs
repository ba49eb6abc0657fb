using System;
using com.teltatro.miaware.clientsdk.stub;

namespace com.teltatro.miaware.clientsdk.services.presentation
{
	/// <summary> Object representation of the PresentationMapService's LabelType stub object.
	/// 
	/// </summary>
	/// <seealso cref="PresentationMapService.GetLegendGraphic"/>
	public class Label
	{
		#region Member declarations
		private bool m_duplicate;

		private bool m_overlap;

		/// <summary>
		/// These two are held as object so that null can mean "never set". toXLS sends them only
		/// once they have been assigned.
		/// </summary>
		private object m_intragroupPriority;

		private int m_priority;

		private object m_multiLineMode;

		private DisplayRange m_displayRange;

		private LabelPosition m_labelPosition;

		private string m_expression;

		private Font m_labelTextFont;
		#endregion

		#region Class properties
		/// <summary> Specifies whether duplicate labels will be displayed</summary>
		public virtual bool Duplicate
		{
			get
			{
				return (object) m_duplicate != null && m_duplicate;
			}

			set
			{
				m_duplicate = value;
			}
		}

		/// <summary> Specifies whether overlapping labels will be displayed</summary>
		public virtual bool Overlap
		{
			get
			{
				return (object) m_overlap != null && m_overlap;
			}

			set
			{
				m_overlap = value;
			}
		}

		/// <summary> SPecify the priority compared to other labelers in the same group</summary>
		public virtual int IntragroupPriority
		{
			get
			{
				// An unset intragroup priority reads as 0.
				return m_intragroupPriority == null ? 0 : (int) m_intragroupPriority;
			}

			set
			{
				m_intragroupPriority = value;
			}
		}

		/// <summary> Specify the priority compared to other labelers</summary>
		public virtual int Priority
		{
			get
			{
				return (object) m_priority == null ? 0 : m_priority;
			}

			set
			{
				m_priority = value;
			}
		}

		/// <summary> Specify how to handle multiline labels</summary>
		public virtual LabelMultilineModeType MultilineMode
		{
			get
			{
				// An unset mode reads as LabelMultilineModeType.NoValue.
				return m_multiLineMode != null ? (LabelMultilineModeType) m_multiLineMode : LabelMultilineModeType.NoValue;
			}

			set
			{
				m_multiLineMode = value;
			}
		}

		/// <summary> Display range of the label layer</summary>
		public virtual DisplayRange DisplayRange
		{
			get
			{
				return m_displayRange;
			}

			set
			{
				m_displayRange = value;
			}
		}

		/// <summary> Specify a LabelPosition to be used when drawing the label</summary>
		public virtual LabelPosition LabelPosition
		{
			get
			{
				return m_labelPosition;
			}

			set
			{
				m_labelPosition = value;
			}
		}

		/// <summary> Specify label expression</summary>
		public virtual string LabelTextExpression
		{
			get
			{
				return m_expression;
			}

			set
			{
				m_expression = value;
			}
		}

		/// <summary> Specify a label font style</summary>
		public virtual Font LabelTextFont
		{
			get
			{
				return m_labelTextFont;
			}

			set
			{
				m_labelTextFont = value;
			}
		}
		#endregion 

		#region Constructors
		/// <summary> Constructor</summary>
		public Label()
		{
		}

		/// <summary>Constructs a new Label object from a LabelType object</summary>
		public Label(LabelType xlsLT)
		{
			if(xlsLT != null)
			{
				this.m_duplicate = xlsLT.duplicate;
				this.m_overlap = xlsLT.overlap;
				if(xlsLT.intragroupPriority != null)
				{
					int intragroupPriority;
					// An intragroup priority that does not parse as an integer is ignored and
					// stays unset.
					if(Int32.TryParse(System.Convert.ToString(xlsLT.intragroupPriority), out intragroupPriority))
					{
						this.m_intragroupPriority = intragroupPriority;
					}
				}
				if(xlsLT.priority != null)
				{
					// Unlike intragroupPriority, priority uses Int32.Parse, so a non-numeric value
					// throws FormatException.
					this.Priority = Int32.Parse(xlsLT.priority);
				}
				if(xlsLT.multilineModeSpecified)
				{
					this.MultilineMode = xlsLT.multilineMode;
				}
				else
				{
					// When the reply gives no mode, NoValue is stored explicitly, which makes
					// m_multiLineMode non-null.
					this.MultilineMode = LabelMultilineModeType.NoValue;
				}
				if(xlsLT.DisplayRange != null)
				{
					this.DisplayRange = new DisplayRange(xlsLT.DisplayRange);
				}
				if(xlsLT.Position != null)
				{
					this.LabelPosition = new LabelPosition(xlsLT.Position);
				}
				if(xlsLT.Text != null)
				{
					this.LabelTextExpression = xlsLT.Text.Expression;
					if(xlsLT.Text.Font != null)
						this.LabelTextFont = new Font(xlsLT.Text.Font);
				}
			}
		}
		#endregion 

		#region public functions

		/// <summary> Function to convert the Label object into XLS Label object.</summary>
		/// <returns>Returns a LabelType object.</returns>
		public virtual LabelType toXLS()
		{
			LabelType xLT = new LabelType();

			if(m_duplicate != null)
			{
				xLT.duplicate = m_duplicate;
			}

			if(m_overlap != null)
			{
                xLT.overlap = m_overlap;
			}

			if(m_intragroupPriority != null)
			{
				// Sent as a string, so 3 becomes "3".
				xLT.intragroupPriority = System.Convert.ToString(IntragroupPriority);
			}

			if(m_priority != null)
			{
				xLT.priority = Priority.ToString();
			}

			if(m_multiLineMode != null)
			{
				// NoValue is treated as the default and is never sent. multilineModeSpecified stays
				// false for it.
				if(MultilineMode != LabelMultilineModeType.NoValue)
				{
					xLT.multilineModeSpecified = true;
					xLT.multilineMode = MultilineMode;
				}
			}

			if(this.DisplayRange != null)
			{
				xLT.DisplayRange = this.DisplayRange.toXLS();
			}

			if(this.LabelPosition != null)
			{
				xLT.Position = this.LabelPosition.toXLS();
			}

			// A Text element is created only when an expression or a font is set, and either one
			// may still be absent inside it.
			if(LabelTextExpression != null || LabelTextFont != null)
			{
				LabelTextType xLTT = new LabelTextType();
				if(LabelTextExpression != null)
				{
					xLTT.Expression = LabelTextExpression;
				}
				if(LabelTextFont != null)
				{
					xLTT.Font = LabelTextFont.toXLS();
				}
				xLT.Text = xLTT;
			}

			return xLT;
		}
		#endregion
	}
}
