using System;

namespace com.teltatro.miaware.clientsdk.services.presentation{
	
	/// <summary>
	/// Describes the Chart's properties.
	/// </summary>
	/// <seealso cref="ChartColumn"/>
	/// <seealso cref="ChartSize"/>
	/// <seealso cref="DisplayRange"/>
	/// <seealso cref="Legend"/>
	/// <seealso cref="Style"/>
	public class ChartLayer
	{
		/// <summary>
		///Represents the properties of each Chart's column. Consists of the column name and the fill style.
		/// </summary>
		public virtual ChartColumn[] Columns {
			get {
				return m_columns;
			}

			set {
				m_columns = value;
			}
		}
		/// <summary>
		///Defines three zoom levels (low, mid, high) which dictate whether the 
		///ChartLayer is rendered.
		/// </summary>
		public virtual DisplayRange DisplayRange {
			get {
				return m_displayRange;
			}

			set {
				m_displayRange = value;
			}
		}
		/// <summary>
		///Properties of the legend only for the ChartLayer.
		/// </summary>
		public virtual Legend Legend {
			get {
				return m_legend;
			}

			set {
				m_legend = value;
			}
		}
		/// <summary>
		///The max size of the BarChart.
		/// </summary>
		public virtual ChartSize ChartSize{
			get {
				return m_chartSize;
			}

			set {
				m_chartSize = value;
			}
		}
		/// <summary>
		///The name of the ChartLayer.
		/// </summary>
		public virtual string name {
			get {
				return m_name;
			}

			set {
				m_name = value;
			}
		}
		/// <summary>
		///The reference type of the ChartLayer. Values are 0 - NONE, 1 - NAME, 2 - TABLE, 3 - TABLESPACE.
		/// </summary>
		public virtual short referenceType {
			get {
				return m_referenceType;
			}

			set {
				m_referenceType = value;
			}
		}
		/// <summary>
		///The reference layer to the ChartLayer.
		/// </summary>
		public virtual string referenceLayer {
			get {
				return m_referenceLayer;
			}

			set {
				m_referenceLayer = value;
			}
		}
		/// <summary>
		///The order in which the ChartLayer is drawn inside a stacking theme. 
		/// </summary>
		public virtual int order {
			get {
				return m_order;
			}

			set {
				m_order = value;
				m_isOrderSpecified = true;
			}
		}
		/// <summary>
		///Is <code>true</code> if the Chart uses composite rendering, otherwise <code>false</code>.
		/// </summary>
		public virtual bool compositeRendering {
			get {
				return m_compositeRendering;
			}

			set {
				m_compositeRendering = value;
			}
		}
		/// <summary>
		///The offset of the Chart image.
		/// </summary>
		public virtual string offset {
			get {
				return m_offset;
			}

			set {
				m_offset = value;
			}
		}
		/// <summary>
		///The alignment of the Chart image around its centroid. Values are 0 - CENTER, 1 - LEFT,
		///2 - LOWERLEFT, 3 - UPPERLEFT, 4 - RIGHT, 5 - LOWERRIGHT, 6 - UPPERRIGHT, 7 - TOP, 8 - BOTTOM.
		/// </summary>
		public virtual short alignment {
			get {
				return m_alignment;
			}

			set {
				m_alignment = value;
				m_alignmentSpecified = true;
			}
		}
		/// <summary>
		/// The line style of the Chart image.
		/// </summary>
        public Style LineStyle
        {
			get 
			{ 
				return m_lineStyle; 
			}

			set 
			{ 
				m_lineStyle = value; 
			}
        }

		private ChartColumn[] m_columns = null;
		private DisplayRange m_displayRange = null;
		private Legend m_legend = null;
		private ChartSize m_chartSize = null;
		private string m_name = null;
		/// <summary>
		/// -1 means no reference type was chosen. toXLS leaves the stub's referenceType untouched
		/// while it holds -1.
		/// </summary>
		private short m_referenceType = -1;
		private string m_referenceLayer = null;
		private int m_order = 0;
		/// <summary>
		/// order and alignment each have a flag that only their setters raise, because 0 is a valid
		/// value for both and cannot mark them as unset.
		/// </summary>
		private bool m_isOrderSpecified = false;
		private bool m_compositeRendering = false;
		private string m_offset = null;
		private short m_alignment = -1;
		private bool m_alignmentSpecified = false;
		private Style m_lineStyle = null;

        /// <summary>
		///Creates a new instance of ChartLayer.
		/// </summary>
		public ChartLayer()
		{
		}

		/// <summary>
        ///	Creates a new instance of ChartLayer with the given name, reference layer and reference type.
		/// </summary>
        /// <param name="p_name">The name of the ChartLayer.</param>
        /// <param name="p_layer">The reference layer to the ChartLayer.</param>
        /// <param name="p_type">The reference type of the ChartLayer.</param>
		public ChartLayer(string p_name, string p_layer, short p_type)
		{
			name = p_name;
			referenceLayer = p_layer;
			referenceType = p_type;
		}

		/// <summary>
        ///	Fills the given miAware stub object with the properties of this ChartLayer.
		/// </summary>
		/// <param name="xlsCL">The miAware stub ChartLayerType to fill.</param>
		/// <returns>The filled miAware stub ChartLayerType.</returns>
        public virtual com.teltatro.miaware.clientsdk.stub.ChartLayerType toXLS(com.teltatro.miaware.clientsdk.stub.ChartLayerType xlsCL)
		{	
			// Fills and returns the stub passed in, so a subclass can hand over a derived stub
			// type. An empty Columns array is treated like null. A null entry leaves a null slot
			// at the same index, so positions keep matching the SDK array.
			if(m_columns != null && m_columns.Length > 0)
			{
				com.teltatro.miaware.clientsdk.stub.ChartColumnType[] columns = 
					new com.teltatro.miaware.clientsdk.stub.ChartColumnType[m_columns.Length];
				for(int i = 0; i < m_columns.Length; i++)
				{
					if(m_columns[i] != null)
						columns[i] = m_columns[i].toXLS();
				
				}
				xlsCL.Columns = columns;
			}
			if(m_displayRange != null)
				xlsCL.DisplayRange = m_displayRange.toXLS();
			if(m_legend != null)
				xlsCL.Legend = m_legend.toXLS();
			if(m_chartSize != null)
				xlsCL.ChartSize = m_chartSize.toXLS();

			// name, referenceLayer and offset are copied even when null, overwriting whatever the
			// passed stub held.
			xlsCL.name = m_name;
			if(m_referenceType != -1)
				xlsCL.referenceType = RefLayer.toXLS(m_referenceType);
			xlsCL.referenceLayer = m_referenceLayer;

			// compositeRendering has no unset state and is always sent, false by default.
			xlsCL.compositeRendering = m_compositeRendering;
			
			xlsCL.offset = m_offset;
			
			// Alignment is sent only after its setter has run, so the initial -1 never reaches
			// ChartPosition.toXLS from here.
			if(m_alignmentSpecified)
			{
			    xlsCL.alignment = ChartPosition.toXLS(m_alignment);
				xlsCL.alignmentSpecified = m_alignmentSpecified;
			}
			if(m_lineStyle != null)
				xlsCL.LineStyle = m_lineStyle.toXLS();

			// The stub holds order as text, so an order of 3 is sent as "3".
			if(m_isOrderSpecified)
				xlsCL.order = Convert.ToString(m_order);

			return xlsCL;
		}		
	}
}
