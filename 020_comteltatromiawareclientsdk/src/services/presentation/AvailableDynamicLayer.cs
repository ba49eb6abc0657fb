using System;
using com.teltatro.miaware.clientsdk.common.geometry;
using com.teltatro.miaware.clientsdk.stub;

namespace com.teltatro.miaware.clientsdk.services.presentation
{
	/// <summary> Describes an available dynamic layer.
	/// </summary>
	public class AvailableDynamicLayer
	{
		private String m_Type;
		
		public AvailableDynamicLayer(){}

		/// <summary>
		/// adL must not be null. A missing layerType leaves Type null.
		/// </summary>
		public AvailableDynamicLayer(AvailableDynamicLayerType adL)
		{
			if (adL.layerType != null)
			this.Type = adL.layerType;
		}
			
		/// <summary> Gets available Layer Type</summary>
		public String Type
		{
			get
			{
				return m_Type;
			}
			
			set
			{
				m_Type = value;
			}
			
		}
	}
}
