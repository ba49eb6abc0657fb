using System;
using com.teltatro.miaware.clientsdk.common.geometry;
using com.teltatro.miaware.clientsdk.stub;

namespace com.teltatro.miaware.clientsdk.services.presentation
{
	/// <summary> Describes an available named layer.
	/// </summary>
	public class AvailableNamedLayer
	{
		private String m_Name;
		private Envelope m_Envelope;

		public AvailableNamedLayer(){}
		/// <summary>
		/// availableNamedLayer must not be null. A missing name or BBoxContext leaves the matching
		/// property null.
		/// </summary>
		public AvailableNamedLayer(AvailableNamedLayerType availableNamedLayer)
		{
			if (availableNamedLayer.name != null)
				this.Name = availableNamedLayer.name;
			if (availableNamedLayer.BBoxContext != null)
				this.BoundingContext = new Envelope(availableNamedLayer.BBoxContext);
		}
		/// <summary> Gets the name of available named layer.</summary>
		public String Name
		{
			get
			{
				return m_Name;
			}
			
			set
			{
				m_Name = value;
			}
			
		}

		/// <summary> Gets the Envelope of available named layer.</summary>
		public Envelope BoundingContext
		{
			get
			{
				return m_Envelope;
			}
			
			set
			{
				m_Envelope = value;
			}
			
		}
		
	}
}
