/*
 * Holds a named set of layer properties, geometry properties and an optional filter, and turns
 * them into the LayerPropertySetType stub through toXLS. The properties only read and write the
 * fields, so nothing is checked or converted until toXLS runs.
 */
using System;
using com.teltatro.miaware.clientsdk.common;
using com.teltatro.miaware.clientsdk.dac.expr.impl;
using com.teltatro.miaware.clientsdk.dac.expr;
using com.teltatro.miaware.clientsdk.stub;

namespace com.teltatro.miaware.clientsdk.services.presentation
{

	/// <summary>
	/// Summary description of LayerPropertySet.
	/// </summary>
	[Serializable]
	public class LayerPropertySet
	{
		private LayerProperty[] m_LayerProperty;
		private GeometryProperty[] m_GeometryProperty;
		private string m_Name;
		private IFilter m_filter = null;

		public LayerPropertySet()
		{}

		public String Name
		{
			get{return m_Name;}
			set{m_Name = value;}
		}

		public LayerProperty[] LayerProperty
		{
			get{return m_LayerProperty;}
			set{m_LayerProperty = value;}
		}

		public GeometryProperty[] GeometryProperty
		{
			get{return m_GeometryProperty;}
			set{m_GeometryProperty = value;}
		}

		public virtual IFilter Filter
		{
			get{ return m_filter; }
			set{ m_filter = value; }
		}

		/// <summary>
		/// Builds a new stub on every call. Each array element is converted through its own toXLS,
		/// so a null entry inside either array fails here.
		/// </summary>
		public LayerPropertySetType toXLS()
		{
			LayerPropertySetType layerPropertySetType = new LayerPropertySetType();

			if( Name != null )
			{
				layerPropertySetType.name = Name;					
			}
			// Only one of the two arrays is written. A non-empty LayerProperty wins, and
			// GeometryProperty is used only when LayerProperty is null or empty; for example, an
			// empty LayerProperty with two geometry properties yields two GeometryProperty
			// entries.
			if( LayerProperty != null && LayerProperty.Length > 0 )
			{
				LayerPropertyType[] layerPropertyType = new LayerPropertyType[LayerProperty.Length];
				for( int i = 0; i < LayerProperty.Length; i++ )
					layerPropertyType[i] = LayerProperty[i].toXLS();

				layerPropertySetType.Property = layerPropertyType;
			}
			else if( GeometryProperty != null && GeometryProperty.Length > 0 )
			{
				GeometryPropertyType[] geometryPropertyType = new GeometryPropertyType[GeometryProperty.Length];
				for( int i = 0; i < GeometryProperty.Length; i++ )
					geometryPropertyType[i] = GeometryProperty[i].toXLS();

				layerPropertySetType.GeometryProperty = geometryPropertyType;
			}

			if( m_filter != null ){
				layerPropertySetType._Filter = FilterConversion.ToFilter( m_filter );
			}

			return layerPropertySetType;
		}
	}
}
