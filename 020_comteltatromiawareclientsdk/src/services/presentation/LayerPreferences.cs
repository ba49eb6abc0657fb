using com.teltatro.miaware.clientsdk.common;
using com.teltatro.miaware.clientsdk.stub;
using com.teltatro.miaware.clientsdk.services;

namespace com.teltatro.miaware.clientsdk.services.presentation
{
	/// <summary> This class exposes preferences for rendering a layer within the <c>GetMap</c> Service
	/// call.</summary>
	/// <seealso cref="PresentationService"/>
	/// <seealso cref="LayerPropertySet"/>
	public class LayerPreferences
	{
		#region Member declarations
		/// <summary>
		/// Collection of property sets for various renderers that can be used for the 
		/// specified layer.</summary>
		private LayerPropertySet[] m_propertySet;
		/// <summary>
		/// Collection of runtime properties.</summary>
		private Property[] m_runtimePropertyList;
		#endregion

		#region Class properties
		/// <summary> Holds the collection of property sets for various renderers that can be used for the
		/// specified layer.</summary>
		public LayerPropertySet[] PropertySet
		{
			get	
			{
				return m_propertySet;
			}

			set
			{
				m_propertySet = value;
			}
		}

		/// <summary> This field holds a collection of runtime properties.
		/// 
		/// </summary>
		public Property[] RuntimePropertyList
		{
			get	
			{
				return m_runtimePropertyList;
			}

			set
			{
				m_runtimePropertyList = value;
			}
		}
		#endregion

		#region Constructors
		/// <summary> Constructor</summary>
		public LayerPreferences()
		{
		}

		#endregion

		#region Conversion to XLS
		/// <summary> Converts the current class to <c>LayerPreferencesType</c></summary>
		/// <returns> <c>LayerPreferencesType</c></returns>
		internal LayerPreferencesType toXLS()
		{
			LayerPreferencesType xLP = new LayerPreferencesType();

			//Property Set
			if(m_propertySet != null)
			{
				// An empty array is treated like null, so the service field stays unset instead of
				// becoming an empty array.
				if(m_propertySet.Length > 0)
				{
					xLP.PropertySet = new LayerPropertySetType[m_propertySet.Length];
					for(int i = 0; i < m_propertySet.Length; i++)
					{
						// Every property set must be non-null, or this throws
						// NullReferenceException.
						xLP.PropertySet[i] = m_propertySet[i].toXLS();
					}
				}
			}

			//Runetime Properties
			if(m_runtimePropertyList != null)
			{
				if(m_runtimePropertyList.Length > 0)
				{
					xLP.RuntimePropertyList = new RuntimePropertyType[m_runtimePropertyList.Length];
					for(int i = 0; i < m_runtimePropertyList.Length; i++)
					{
						// Only Name and Value are copied into each runtime property. Every element
						// must be non-null.
						xLP.RuntimePropertyList[i] = new RuntimePropertyType();
						xLP.RuntimePropertyList[i].name = m_runtimePropertyList[i].Name;
						xLP.RuntimePropertyList[i].value = m_runtimePropertyList[i].Value;
					}
				}
			}

			return xLP;
		}
		#endregion
	}
}
