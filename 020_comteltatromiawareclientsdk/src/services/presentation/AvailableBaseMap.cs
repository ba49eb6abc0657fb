using com.teltatro.miaware.clientsdk.services.presentation;
using System;

namespace com.teltatro.miaware.clientsdk.services.presentation
{
	/// <summary> Describes the available base maps.
	/// </summary>
	public class AvailableBaseMap
	{
		private String[] m_BaseMapName;
		private AvailableBaseMapDescription[] m_AvailableBaseMap;
		
		public AvailableBaseMap(){}
		
		/// <summary>
		/// Only the names are set. BaseMap stays null until it is assigned.
		/// </summary>
		public AvailableBaseMap(String[] abM)
		{
			this.BaseMapName = abM;
		}
		/// <summary> Gets list of available base map name.</summary>
		public String[] BaseMapName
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
		/// Get "BaseMap" property
		/// </summary>
		public AvailableBaseMapDescription[] BaseMap
		{
			get
			{
				return m_AvailableBaseMap;
			}
			set
			{
				m_AvailableBaseMap = value;
			}
		}
	}
}
