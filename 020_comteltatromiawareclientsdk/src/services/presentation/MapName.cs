/*
 * Carries a map name and two flags that ask for metadata and bounds, and toXLS copies all three
 * unchanged into a MapNameType.
 */
using System;
using com.teltatro.miaware.clientsdk.stub;


namespace com.teltatro.miaware.clientsdk.services.presentation
{
	/// <summary>
	/// Summary description for MapName.
	/// </summary>
	[Serializable]
	public class MapName
	{
		/// <summary>
		/// Both request flags default to true, so a MapName built with either constructor asks for
		/// metadata and bounds unless they are cleared.
		/// </summary>
		private bool   m_returnMetaData        = true;
		
		public bool  returnMetaData { 
			get{ return  m_returnMetaData;  } 
			set{  m_returnMetaData = value; } }
		
		private string m_name = null;
		
		public string  name { 
			get{ return  m_name;  } 
			set{  m_name = value; } }
		
		private bool   m_returnBounds      	 = true;
		
		public bool  returnBounds { 
			get{ return  m_returnBounds;  } 
			set{  m_returnBounds = value; } }
		
		public  MapName(){}
		public  MapName(string mapName) { m_name = mapName; }
		
		public MapNameType toXLS()
		{
			MapNameType mapNameType   = new MapNameType();
			mapNameType.returnMetaData = m_returnMetaData;
			mapNameType.name           = m_name;
			mapNameType.returnBounds = m_returnBounds;

			return mapNameType;
		}
	}
}
