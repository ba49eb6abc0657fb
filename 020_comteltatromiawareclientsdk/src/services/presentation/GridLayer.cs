using System;
using com.teltatro.miaware.clientsdk.common;
using com.teltatro.miaware.clientsdk.stub;

namespace com.teltatro.miaware.clientsdk.services.presentation
{
	/// <summary>Object representation of the PresentationMapService's GridLayerType stub object.</summary>
	/// <seealso cref="PresentationMapService.GetMap"/>
	/// <seealso cref="PresentationMapService.GetFeatureInfo"/>
	/// <seealso cref="PresentationMapService.GetLegendGraphic"/>
	public class GridLayer
	{
		#region Member declarations
		private string m_value;
		private string m_heightColumn;
		private int m_resolution;
		#endregion 

		#region Class properties
		/// <summary> The name of the layer
		/// <para></para>
		/// Set by the user</summary>
		public virtual string Value
		{
			get
			{
				return m_value;
			}

			set
			{
				m_value = value;
			}
		}

		/// <summary> The name of the height column</summary>
		public string HeightColumn
		{
			get
			{
				return m_heightColumn;
			}

			set
			{
				m_heightColumn = value;
			}
		}

		/// <summary> Resolution of the grid layer
		/// </summary>
		public virtual int Resolution
		{
			get	
			{
				return m_resolution;
			}

			set
			{
				m_resolution = value;
			}
		}
		#endregion

		#region Constructors
		/// <summary> GridLayer Constructor</summary>
		public GridLayer()
		{
		}

		/// <summary> Constructor
		/// </summary>
		/// <param name="value">Name of the layer
		/// </param>
		/// <param name="resolution"> Resolution of the grid layer
		/// 
		/// </param>
		public GridLayer(string value, int resolution)
		{
			// Both values go through the virtual properties, so a subclass override of Value or
			// Resolution takes effect here.
			Value = value;
			Resolution = resolution;
		}
		#endregion

		#region public functions

		/// <summary> Creates the XLS version of the class</summary>
		/// <returns>XLS version of the class</returns>
		public virtual GridLayerType toXLS()
		{
			GridLayerType gridLayer = new GridLayerType();

			// A null Value or HeightColumn is left unset on the service object rather than written
			// as null.
			if(Value != null)
			{
				gridLayer.Value = Value;
			}
			if(HeightColumn != null)
			{
				gridLayer.heightColumn = HeightColumn;
			}
			if(Resolution != null)
			{
				// Resolution travels as a string in the service type, so 100 becomes "100".
				gridLayer.resolution = Resolution.ToString();
			}

			return gridLayer;
		}
		#endregion
	}
}
