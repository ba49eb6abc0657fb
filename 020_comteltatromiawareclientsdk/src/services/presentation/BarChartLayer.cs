using System;

namespace com.teltatro.miaware.clientsdk.services.presentation{
    /// <summary>
    /// A ChartLayer extension defining the bar type chart's properties.
    /// </summary>
    /// <seealso cref="BarChart"/>
    /// <seealso cref="ChartLayer"/>
	public class BarChartLayer : ChartLayer
	{
		/// <summary>
		/// Creates a new instance of BarChartLayer.
		/// </summary>
		public BarChartLayer()
		{
		}
		
		/// <summary>
		/// Creates a new instance of BarChartLayer with given name, reference layer and reference type.
		/// </summary>
		/// <param name="p_name">The name of the BarChartLayer.</param>
		/// <param name="p_layer">The reference layer to the BarChartLayer.</param>
		/// <param name="p_type">The reference type of the BarChartLayer</param>
		public BarChartLayer(string p_name, string p_layer, short p_type):
			base(p_name, p_layer, p_type)
		{
		}
		/// <summary>
		///The image width of the BarChart.
		/// </summary>
		public virtual int width {
			get {
				return m_width;
			}

			set {
				m_width = value;
			}
		}
		/// <summary>
		///The rendering type of the bar chart. Values are 0 - STACKED, 1 - SIDEBYSIDE.
		/// </summary>
		public virtual short type {
			get {
				return m_type;
			}

			set {
				m_type = value;
				m_typeSpecified = true;
			}
		}

		/// <summary>
		///		Converts a BarChartLayer to the miAware objects.
		/// </summary>
		/// <returns>A miAware Stub BarChartLayerType</returns>
        public virtual com.teltatro.miaware.clientsdk.stub.BarChartLayerType toXLS()
		{
			com.teltatro.miaware.clientsdk.stub.BarChartLayerType type = 
				new com.teltatro.miaware.clientsdk.stub.BarChartLayerType();
			// The base fills the shared ChartLayer fields on this same object and returns it,
			// which is why the cast back to BarChartLayerType holds.
			type = (com.teltatro.miaware.clientsdk.stub.BarChartLayerType)this.toXLS(type);
			// -1 marks the width as unset. Any other value, 0 included, is sent as text; for
			// example, 120 becomes "120".
			if(m_width != -1)
			{
				type.width = Convert.ToString(m_width);
			}
			// The type is always converted, and is STACKED when never set. typeSpecified stays
			// false until the setter runs, so the stub can tell a default from a chosen value.
			type.type = BarChart.toXLS(m_type);
			type.typeSpecified = m_typeSpecified;
			return type;
		}

		#region Private Attributes
		private short m_type;
		private int m_width = -1;
        private bool m_typeSpecified = false;
		#endregion
	}
}
