using com.teltatro.miaware.clientsdk.common;
using com.teltatro.miaware.clientsdk.common.geometry;
using com.teltatro.miaware.clientsdk.stub;

namespace com.teltatro.miaware.clientsdk.services.presentation
{
	/// <summary>Information about a grid registered with the TeltaTro.miAware Map Service.
	/// </summary>
	public class GridInfo
	{
		/// <summary>The name of the grid</summary>
		private string m_name;
		/// <summary>The bounding box of the grid</summary>
		private Envelope m_bBoxContext = null;
		/// <summary>The spatial reference of the grid</summary>
		private string m_srsName = null;

		/// <summary>Constructs a new GridInfo object</summary>
		public GridInfo()
		{		
		}

		/// <summary>Constructs a new GridInfo from a GridInfoType object</summary>
		internal GridInfo(GridInfoType xlsGI)
		{
			// A null reply leaves the name, bounds and SRS all null.
			if(xlsGI != null)
			{
				if(xlsGI.BBoxContext != null)
				{
					// BBoxContext stays null when the reply carries no bounding box, so callers
					// must check it before use.
					m_bBoxContext = new Envelope(xlsGI.BBoxContext);
				}
				m_name = xlsGI.name;
				m_srsName = xlsGI.srsName;
			}
		}

		/// <summary> The bounding box of the grid</summary>
		public Envelope BBoxContext
		{
			get
			{
				return m_bBoxContext;
			}

			set
			{
				m_bBoxContext = value;
			}
		}

		/// <summary> The name of the grid</summary>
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

		/// <summary> The spatial reference system for the grid</summary>
		public string srsName
		{
			get
			{
				return m_srsName;
			}

			set
			{
				m_srsName = value;
			}
		}
	}
}
