using System;
using com.teltatro.miaware.clientsdk.common.geometry;
using com.teltatro.miaware.clientsdk.services.presentation;
using com.teltatro.miaware.clientsdk.stub;

namespace com.teltatro.miaware.clientsdk.services.presentation
{
	/// <summary> Describes one available base map.
	/// </summary>
	public class AvailableBaseMapDescription
	{
		private String m_BaseMapName;
		private Envelope[] m_BBoxContext;

		public AvailableBaseMapDescription(){}

		/// <summary>
		/// abM must not be null. A missing name or BBoxContext leaves the matching property null.
		/// </summary>
		public AvailableBaseMapDescription(AvailableBaseMapType abM)
		{
			if (abM.name != null)
				this.BaseMapName = abM.name;
			if (abM.BBoxContext != null)
			{
				// The message carries a single box, which is wrapped as a one-element array.
				BoundingBox = new Envelope[1];
				BoundingBox[0] = new Envelope(abM.BBoxContext);
			}
		}
		/// <summary> Gets the name of available base map name.</summary>
		public String BaseMapName
		{
			get
			{
				return m_BaseMapName;
			}
			
			set
			{
				m_BaseMapName = value;
			}
			
		}

		/// <summary>
		/// Get the BoundingBox property
		/// </summary>
		public Envelope[] BoundingBox
		{
			get
			{
				return m_BBoxContext;
			}
			set
			{
				m_BBoxContext = value;
			}
		}
	}
}
