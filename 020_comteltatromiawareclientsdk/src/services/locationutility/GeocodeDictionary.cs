/*
 * Holds one geocode dictionary entry and converts it to and from the stub GeocodeDictionaryType.
 * The entry has an index, a user-dictionary flag, an available-for-search flag, a search order and
 * a value string.
 */
using System;

namespace com.teltatro.miaware.clientsdk.services.locationutility
{

    public class GeocodeDictionary
	{
		public GeocodeDictionary()
		{
		}
		
		/// <summary>
		/// This constructor leaves Value null.
		/// </summary>
		public GeocodeDictionary(int idx, bool isUserDict, bool isEnabled, int order)
		{
			m_index = idx;
			m_isUserDictionary = isUserDict;
			m_isDictionaryAvailableForSearch = isEnabled;
			m_searchOrder = order;
		}

        /// <summary>
        /// A null stub is accepted and leaves the defaults: index 0, not a user dictionary,
        /// available for search, search order 0 and a null value.
        /// </summary>
        internal GeocodeDictionary(stub.GeocodeDictionaryType xlsGeoDict){
            if (xlsGeoDict != null) {
                m_index = xlsGeoDict.index;
                m_isUserDictionary = xlsGeoDict.isUserDictionary;
                m_isDictionaryAvailableForSearch = xlsGeoDict.isDictionaryAvailableForSearch;
                m_searchOrder = xlsGeoDict.searchOrder;
                m_value = xlsGeoDict.Value;
            }
        }

		public int index
		{
			get
			{
				return m_index;
			}
			
			set
			{
				m_index = value;
			}
			
		}
		

		public bool isUserDictionary
		{
			set
			{
				m_isUserDictionary = value;
			}
			get
			{
				return m_isUserDictionary;
			}
			
		}
		
		
		public bool isDictionaryAvailableForSearch
		{
			get
			{
				return m_isDictionaryAvailableForSearch;
			}
			set
			{
				m_isDictionaryAvailableForSearch = value;
			}
		}
		
		
		public int searchOrder
		{
			set
			{
				m_searchOrder = value;
			}
			
			get
			{
				return m_searchOrder;
			}
			
		}
		
		
		public System.String Value
		{
			set
			{
				m_value = value;
			}
			
			get
			{
				return m_value;
			}
			
		}
		
        #region toXLS        

        /// <summary>
        /// All five fields are copied unconditionally, so defaults such as index 0 or a null Value
        /// are sent as they are.
        /// </summary>
        internal stub.GeocodeDictionaryType toXLS() {
            stub.GeocodeDictionaryType gdT = new stub.GeocodeDictionaryType();

            gdT.index = m_index;
            gdT.isUserDictionary = m_isUserDictionary;
            gdT.isDictionaryAvailableForSearch = m_isDictionaryAvailableForSearch;
            gdT.searchOrder = m_searchOrder;
            gdT.Value = m_value;

            return gdT;
        }
        #endregion


		private System.Int32 m_index;
		private System.Boolean m_isUserDictionary = false;
		/// <summary>
		/// This defaults to true, so a dictionary built with the parameterless constructor counts
		/// as available for search.
		/// </summary>
		private System.Boolean m_isDictionaryAvailableForSearch = true;
		private System.Int32 m_searchOrder;
		private System.String m_value;
	}
}
