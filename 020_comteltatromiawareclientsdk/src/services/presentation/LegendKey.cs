using System;
using  com.teltatro.miaware.clientsdk.stub;


namespace com.teltatro.miaware.clientsdk.services.presentation
{
	/// <summary>
	/// Summary description for LegendKey.
	/// </summary>
	[Serializable]
	public class LegendKey
	{
		private string m_layerName;
		private string m_descriptionColumn;
		private bool m_namedLayer;
		/// <summary>
		/// constructor
		/// </summary>
		public LegendKey(){}
		/// <summary>
		/// returns the name of the layer
		/// </summary>
		virtual public string LayerName
		{
			get
			{
				return m_layerName;
			}
			set
			{
				m_layerName = value;
			}
		}

		/// <summary>
		/// returns the name of the column used to generate the label for the legend swatch
		/// </summary>
		virtual public string DescriptionColumn
		{
			get
			{
				return m_descriptionColumn;
			}
			set
			{
				m_descriptionColumn = value;
			}

		}
		/// <summary>
		/// returns a boolean value signifying whether this legend key represents a named layer?
		/// </summary>
		virtual public bool NamedLayer
		{
			get
			{
				return m_namedLayer;
			}
			set
			{
				m_namedLayer = value;
			}
		}


		///<summary>
		///  constructor
		///</summary>
		///<param name="layerName">the value to be assigned to LayerName</param>
		///<param name="keyColumn">not used</param>
		///<param name="descriptionColumn">the value to be assigned to DescriptionColumn</param>
		///<param name="namedLayer">the value to be assigned to NamedLayer</param>
		public LegendKey(string layerName, string keyColumn, string descriptionColumn, bool namedLayer)
		{
			// A null argument leaves the matching property at its default.
			if (layerName != null)
				this.LayerName = layerName;
			if (descriptionColumn != null)
				this.DescriptionColumn = descriptionColumn;
			if (namedLayer != null)
				this.NamedLayer = namedLayer;
		}

		
		/// <summary>
		/// builds an XLS LegendKeyType object.
		/// </summary>
		/// <returns>a LegendKeyType object</returns>
		public virtual LegendKeyType toXLS()
		{
			LegendKeyType xmlLegendKey = new LegendKeyType();

			if (     DescriptionColumn != null) xmlLegendKey.descriptionColumn = DescriptionColumn;
			if (             LayerName != null) xmlLegendKey.layerName         = LayerName;
			if (            NamedLayer != null) xmlLegendKey.namedLayer        = NamedLayer;

			return (xmlLegendKey);
		}
	}
}
