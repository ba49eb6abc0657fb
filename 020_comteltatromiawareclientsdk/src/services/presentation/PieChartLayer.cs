using System;
using com.teltatro.miaware.clientsdk.stub;

namespace com.teltatro.miaware.clientsdk.services.presentation
{

	public class PieChartLayer : ChartLayer
	{
		/// <returns>
		/// the angle to begin drawing the first slice
		/// </returns>

		public virtual com.teltatro.miaware.clientsdk.uom.Angle startAngle
		{
			get
			{
				return m_startAngle;
			}
			
			set
			{
				m_startAngle = value;
			}
		}


		/// <returns>
		/// pie chart type
		/// </returns>

		public virtual short type
		{
			get
			{
				return m_type;
			}
			// Setting the type marks it as specified, so FULL (0) can be told apart from "never
			// set".
			set
			{
				m_type = value;
				m_typeSpecified = true;
			}
		}


		/// <returns>
		/// clockwise flag
		/// </returns>

		public virtual bool clockwise
		{
			get
			{
				return m_clockwise;
			}
			
			set
			{
				m_clockwise = value;
				m_clockwiseSpecified = true;
			}
		}

		private com.teltatro.miaware.clientsdk.uom.Angle m_startAngle = null;
		private short m_type;
		private bool m_clockwise;
		private bool m_typeSpecified = false;
		private bool m_clockwiseSpecified = false;

		/// <summary> default constructor
		/// </summary>

		public PieChartLayer()
		{
		}
		
		/// <summary> 
		/// Constructor to used when creating a PieChartLayer object.
		/// </summary>
		/// <param name="p_name">
		/// The name of the layer to apply the pie chart to.
		/// </param>
		/// <param name="p_layer">
		/// The expression to use to calculate the values to be used be used for the pie chart.
		/// </param>
		/// <param name="p_type">
		/// The type of pie chart - either full or half.
		/// </param>
		public PieChartLayer(System.String p_name, System.String p_layer, short p_type)
			: base(p_name, p_layer, p_type)
		{
		}


		/// <returns>
		/// A stub representation.
		/// </returns>
		
		public com.teltatro.miaware.clientsdk.stub.PieChartLayerType toXLS()
		{
			com.teltatro.miaware.clientsdk.stub.PieChartLayerType xlsType = new com.teltatro.miaware.clientsdk.stub.PieChartLayerType();
			// The base class fills the shared chart fields into the same object. The cast is back
			// to the pie stub type.
			xlsType = (PieChartLayerType) this.toXLS(xlsType);
			
			if(m_startAngle != null)
			{
				xlsType.startAngle = this.m_startAngle.toXLS1();
			}
			if(m_typeSpecified)
			{
				xlsType.type = PieChartType.toXLS(m_type);
			}
			// Always written, so an unset type is sent as absent, never as the default enum value.
			xlsType.typeSpecified = m_typeSpecified;

			if(m_clockwiseSpecified)
			{
				xlsType.clockwise = m_clockwise;
			}
			// Same rule as the type: clockwise=false is sent only when it was set explicitly.
			xlsType.clockwiseSpecified = m_clockwiseSpecified;

			return xlsType;
		}
	}
}
