using System;
using System.Globalization;
using com.teltatro.miaware.clientsdk.stub;

namespace com.teltatro.miaware.clientsdk.services.presentation
{
	/// <summary> Object representation of the PresentationMapService's LabelPositionType stub object.
	/// 
	/// </summary>
	/// <seealso cref="PresentationMapService.GetLegendGraphic"/>
	public class LabelPosition
	{

		#region Member declarations
		/// <summary> Specify to rotate label or not</summary>
		private bool m_rotate;
		/// <summary>
		/// The alignment enums always hold a value (Normal and left by default). These flags record
		/// whether one was actually assigned.
		/// </summary>
		private bool _hasVerticalAlignment = false;
		private bool _hasHorizontalAlignment = false;
		/// <summary> Specify to align label along the path</summary>
		private bool m_alongPath;
		/// <summary> Specify Label geometry mode to use when drawing the label</summary>
		private LabelGeometryModeType m_labelMode;
		private bool m_labelModeSpecified = false;

		/// <summary>Specify the vertical alignment of a label</summary>
		private VerticalAlignmentType m_verticalAlignment = VerticalAlignmentType.Baseline;
		
		/// <summary>Specify the horizontal alignment of a label</summary>
		private HorizontalAlignmentType m_horizontalAlignment = HorizontalAlignmentType.Left;

		/// <summary>Specify label offset from the point to display the label</summary> 
		private double m_offsetX;

		/// <summary>Specify label offset from the point to display the label</summary> 
		private double m_offsetY;
		#endregion 

		#region Class properties
		/// <summary> Specify to rotate label or not</summary>
		public virtual bool Rotate
		{
			get
			{
				return (object) m_rotate != null && m_rotate;
			}

			set
			{
				m_rotate = value;
			}
		}

		/// <summary> Specify to align label along the path</summary>
		public virtual bool AlongPath
		{
			get
			{
				return (object) m_alongPath != null && m_alongPath;
			}

			set
			{
				m_alongPath = value;
			}
		}

		/// <summary> Specify Label geometry mode to use when drawing the label</summary>
		public virtual LabelGeometryModeType LabelMode
		{
			get
			{
				return m_labelMode;
			}

			set
			{
				m_labelMode = value;
				// Any assignment marks the mode specified, even one that repeats the current
				// value.
				m_labelModeSpecified = true;
			}
		}

		/// <summary> Gets value indicating whether LabelMode has been specified</summary>
		public virtual bool LabelModeSpecified
		{
			get
			{
				return m_labelModeSpecified;
			}

			set
			{
				m_labelModeSpecified = value;
			}
		}

		/// <summary> Indicates if the VerticalAlignment has a value. Used for unset value checks.</summary>
		public bool hasVerticalAlignment
		{
			get
			{
				return _hasVerticalAlignment;
			}

			set
			{
				_hasVerticalAlignment = value;
			}
		}

		/// <summary> Indicates if the HorizontalAlignment has a value. Used for unset value checks.</summary>
		public bool hasHorizontalAlignment
		{
			get
			{
				return _hasHorizontalAlignment;
			}

			set
			{
				_hasHorizontalAlignment = value;
			}
		}

		/// <summary>Specify the vertical alignment of a label</summary>
		public virtual VerticalAlignmentType VerticalAlignment
		{
			get
			{
				return m_verticalAlignment;
			}

			set 
			{	
				m_verticalAlignment = value;
				// Assigning marks the alignment as present so toXLS sends it, even when the value
				// equals the default.
				hasVerticalAlignment = true;
			}
		}

		/// <summary>Specify the horizontal alignment of a label</summary>
		public virtual HorizontalAlignmentType HorizontalAlignment
		{
			get
			{
				return m_horizontalAlignment;
			}

			set 
			{	
				m_horizontalAlignment = value;
				hasHorizontalAlignment = true;
			}
		}

		/// <summary>Specify label offset from the point to display the label</summary>
		public virtual double[] Offset
		{
			get 
			{
				// A new two-element array is returned on each read. Changing it does not move the
				// label; assign Offset instead.
				double[] offset = new double[2];
				if((object) m_offsetX != null && (object) m_offsetY != null)
				{
					offset[0] = m_offsetX;
					offset[1] = m_offsetY;
				}
				return offset;
			}

			set 
			{
				// The array must hold at least two elements: element 0 is X and element 1 is Y,
				// and any extra elements are ignored. A shorter array throws
				// IndexOutOfRangeException.
				m_offsetX = value[0];
				m_offsetY =  value[1];
			}
		}
		#endregion 

		#region Constructors
		/// <summary> Constructor</summary>
		public LabelPosition()
		{
		}

		/// <summary>Constructs a new LabelPosition object from a LabelPositionType object</summary>
		/// <param name="xlsLP"></param>
		public LabelPosition(LabelPositionType xlsLP)
		{
			if(xlsLP != null)
			{
				// Rotate and alongPath are copied without any specified check.
				Rotate = xlsLP.rotate;
				AlongPath = xlsLP.alongPath;
				if(xlsLP.modeSpecified)
				{
					LabelMode = xlsLP.mode;
					this.m_labelModeSpecified = true;
				}
				if(xlsLP.verticalSpecified)
				{
					VerticalAlignment = xlsLP.vertical;
				}
				if(xlsLP.horizontalSpecified)
				{
					HorizontalAlignment = xlsLP.horizontal;
				}
				if(xlsLP.Offset != null)
				{
					char[] delimiter = { (char)' ' };
					// The offset arrives as "x y". With at most two parts, "3 -2" gives 3 and -2,
					// while "3 -2 5" leaves "-2 5" in the second part and Double.Parse throws
					// FormatException.
					string[] strOffset  = xlsLP.Offset.Split(delimiter, 2);
					// A value with no space leaves both offsets at 0.
					if(strOffset != null && strOffset.Length > 1)
					{
						this.m_offsetX = Double.Parse(strOffset[0], CultureInfo.InvariantCulture);
						this.m_offsetY = Double.Parse(strOffset[1], CultureInfo.InvariantCulture);
					}
				}
			}
		}

		/// <summary>Constructor</summary>
		/// <param name="offsetX">Horizontal offset 
		/// </param>
		/// <param name="offsetY">Vertical offset
		/// 
		/// </param>
		public LabelPosition(double offsetX, double offsetY)
		{
			setOffset(offsetX, offsetY);
		}

		/// <summary> Sets the Offset from a specified point.</summary>
		/// <param name="offsetX">Horizontal offset 
		/// </param>
		/// <param name="offsetY">Vertical offset
		/// 
		/// </param>
		private void  setOffset(double offsetX, double offsetY)
		{
			m_offsetX = offsetX;
			m_offsetY = offsetY;
		}
		#endregion 

		#region public functions

		/// <summary>Returns the XLS version of the current class</summary>
		/// <returns>LabelPositionType</returns>
		public virtual LabelPositionType toXLS()
		{
			LabelPositionType xLP = new LabelPositionType();

			if(Rotate != null)
			{
				xLP.rotate = Rotate;
			}

			if(AlongPath != null)
			{
				xLP.alongPath = AlongPath;
			}
			
			// The mode and the alignments are sent only when set, and their Specified flags are
			// raised so the serializer includes them.
			if(LabelModeSpecified)
			{
                xLP.modeSpecified = true;
				xLP.mode = LabelMode;
			}

            if (hasVerticalAlignment)
            {
                xLP.verticalSpecified = true;
                xLP.vertical = VerticalAlignment;
            }

            if (hasHorizontalAlignment)
            {
                xLP.horizontalSpecified = true;
                xLP.horizontal = HorizontalAlignment;
            }

            // Written as X and Y joined by one space, so 3 and -2 give "3 -2", the form the
            // constructor parses back.
            if (m_offsetX != null && m_offsetY != null)
                xLP.Offset = m_offsetX.ToString(CultureInfo.InvariantCulture) + " " + m_offsetY.ToString(CultureInfo.InvariantCulture);

			return xLP;
		}
		#endregion 

	}
}
