using System;
using com.teltatro.miaware.clientsdk.stub;

namespace com.teltatro.miaware.clientsdk.services.presentation
{
	/// <summary>A class to indicate whether or not the metadata and/or bounding box of a layer
	/// should be returned as part of a Map Service GetBounds or GetLayerMetadata operations.
	/// 
	/// <seealso cref="PresentationMapService.GetLayerMetaData"/>
	/// </summary>
	public class LayerName
	{
		/// <summary> Whether or not to return the layer metadata.</summary>
		/// <value>Default is <c>true</c>.</value>
		public bool returnMetaData
		{
			get
			{
				return m_returnMetaData;
			}

			set
			{
				m_returnMetaData = value;
			}
		}

		/// <summary>The requested layer name. This must be set before a call to the service is made.
		/// </summary>
		/// <value> Name of the layer</value>
		/// <para> Defalut is <c>null</c></para>
		public string name
		{
			get
			{
				return m_name;
			}

			set
			{
				m_name = value;
			}
		}

		/// <summary> Whether or not to return the bounds of the layer</summary>
		/// <value> Default is <c>true</c></value>
		public bool returnBounds
		{
			get
			{
				return m_returnBounds;
			}

			set
			{
				m_returnBounds = value;
			}

		}

		/// <summary> Whether or not to return the layer metadata.
		/// </summary>
		/// <value>Default is <c>true</c>.</value>
		private bool m_returnMetaData = true;
		/// <summary>The requested layer name. This must be set before a call to the service is made. 
		/// <para>Defalut is <c>null</c></para>
		/// </summary>
		private string m_name = null;
		/// <summary> Whether or not to return the bounds of the layer
		/// <para> Default is <c>true</c></para>
		/// </summary>
		private bool m_returnBounds = true;

		/// <summary>Constructs a new LayerName object</summary>
		public LayerName()
		{
		}
	
		/// <summary>Constructs a new LayerName object</summary>
		/// <param name="layerName">Name of the layer
		/// <para>Default is <c>null</c></para>
		/// </param>
		public LayerName(string layerName)
		{
			// Only the name is set here. Both return flags keep their default of true.
			m_name = layerName;
		}

		/// <summary>Creates the xml version of this object</summary>
		/// <returns>Xml Version of the code</returns>
		public LayerNameType toXLS()
		{
			LayerNameType xlsLayerName = new LayerNameType();
			// Both flags default to true, so metadata and bounds are requested unless the caller
			// turns them off.
			xlsLayerName.returnMetaData = m_returnMetaData;
			// The name is copied as it stands, including null. It must be set before the call is
			// made.
			xlsLayerName.name = m_name;
			xlsLayerName.returnBounds = m_returnBounds;
			return xlsLayerName;
		}
	}
}
