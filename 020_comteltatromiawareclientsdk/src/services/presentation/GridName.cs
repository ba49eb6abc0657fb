using com.teltatro.miaware.clientsdk.stub;

namespace com.teltatro.miaware.clientsdk.services.presentation
{
	/// <summary>A class to indicate whether or not the bounding box of a grid should be
	/// Returned as part of a Map Service GetGridBounds operation.
	/// 
	/// <seealso cref="PresentationMapService.GetGridBounds"/></summary>
	public class GridName
	{
		/// <summary> The requested grid name. This must be set before a call to the service is made.
		/// 
		/// </summary>
        /// <value>Name of the grid. <para></para> Default is <c>null</c>.</value>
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

		/// <summary>Whether or not to return the bounds of the grid
		/// </summary>
		/// <value>Default is <c>true</c>.</value>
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

		/// <summary> The requested grid name. This must be set before a call to the service is made.
		/// <para></para>
		/// Default is <c>null</c></summary>
		private string m_name = null;
		/// <summary> Whether or not to return the bounds of the grid. 
		/// <para></para>
		/// Default is <c>true</c></summary>
		private bool m_returnBounds = true;
	
		/// <summary>Constructs a new GridName object</summary>
		public GridName()
		{
		}
	
		/// <summary>Constructs a new GridName object</summary>
		/// <param name="gridName">Name of the grid
		/// <para></para>
		/// Default is <c>null</c></param>
		public GridName(string gridName)
		{
			// Only the name is set here. returnBounds keeps its default of true.
			m_name = gridName;
		}

		/// <summary>Creates the XLS version of the class</summary>
		/// <returns>Xls Version of the class</returns>
		public GridNameType toXLS()
		{
			GridNameType xlsGridName = new GridNameType();
			// The name is copied as it stands, including null. It must be set before the request
			// is sent.
			xlsGridName.name = m_name;
			// returnBounds defaults to true, so bounds are requested unless the caller turns them
			// off.
			xlsGridName.returnBounds = m_returnBounds;
			return xlsGridName;
		}
    }
}
