namespace com.teltatro.miaware.clientsdk.services.presentation{
    /// <summary>
	/// The client SDK object associated with the 
	/// <see cref="AvailableSpatialContents">AvailableSpatialContents</see> wrapper.
	/// <para>
	/// The AvailableSpatialContents object contains information for one 
	/// spatial content available on the server. It contains on it's ContentPath, 
	/// an Envelope outlining the content's BoundingContext, and DynamicField 
	/// objects for each field that can participate in dynamic filters.
	/// </para>
	/// See also:
	/// <see cref="Envelope">Envelope</see>,
	/// <see cref="DynamicFilter">DynamicFilter</see>
    /// </summary>
	/// <example>
	/// <code>
	/// 	AvailableSpatialContent[] acont = pWeb.presentation.queryPresentationCapabilities().AvailableSpatialContents;
	/// 	
	/// 	foreach (AvailableSpatialContent scont in acont)
	/// 	{
	/// 	    Console.WriteLine("\nThe Contentpath is: " + scont.ContentPath);
	/// 	
	///		    Console.WriteLine("\nThe Envelope minimum X is: " + scont.BoundingContext.BottomLeft.X);
	///		    Console.WriteLine("\nThe Envelope minimum Y is: " + scont.BoundingContext.BottomLeft.Y);
	///		    Console.WriteLine("\nThe Envelope maximum X is: " + scont.BoundingContext.TopRight.X);
	///		    Console.WriteLine("\nThe Envelope maximum Y is: " + scont.BoundingContext.TopRight.Y);
	/// 	
	///     	foreach (DynamicFilter dfilter in scont.DynamicFilter)
	///     	{
	///         	Console.WriteLine("\nThe DynamicFilter name is: " + dfilter.Name);
	///     	
	///         	foreach (FilterSetting fset in dfilter.Setting)
	///         	{
	///             	Console.WriteLine("\nThe FilterSetting name is: " + fset.Name);
	///             	Console.WriteLine("\nThe FilterSetting label is: " + fset.Label);
	///         	}            
	///     	}
	///  	}
	/// </code>
	/// </example>
	/// <remarks>
	/// <note>
	/// This object is returned from a query via the <see cref="PresentationService">PresentationService</see>
	/// object. There is no need to create this object directly to obtain this information, use the 
	/// <see cref="PresentationService">queryPresentationCapabilities()</see> method.
	/// </note>
	/// </remarks>
	public class AvailableSpatialContent
	{
		/// <summary>
		/// The stub constructor fills these fields; parts missing from the stub leave their field
		/// null.
		/// </summary>
		private string m_ContentPath;
		private com.teltatro.miaware.clientsdk.common.geometry.Envelope m_Envelope;
		private DynamicFilter[] m_DynamicFilter;

		/// <summary>
		/// AvailableSpatialContent default constructor.
		/// </summary>
		public AvailableSpatialContent()
		{

		}

		/// <summary>
		/// Constructor which takes a stub object.
		/// </summary>
		/// <param name="availableSpatialContent">stub PresentationSpatialContentsType object used to initialize this object</param>
		public AvailableSpatialContent(com.teltatro.miaware.clientsdk.stub.PresentationSpatialContentsType availableSpatialContent)
		{
			// The stub must not be null, since its members are read here without a check.
			if (availableSpatialContent.BBoxContext != null)
				BoundingContext = new com.teltatro.miaware.clientsdk.common.geometry.Envelope(availableSpatialContent.BBoxContext);
			if (availableSpatialContent.ContentPath != null)
				ContentPath = availableSpatialContent.ContentPath;

			// A missing or empty filter list leaves DynamicFilter null rather than an empty array,
			// so readers must test for null before iterating.
			if (availableSpatialContent.DynamicFilter != null && availableSpatialContent.DynamicFilter.Length > 0)
			{
				// One SDK DynamicFilter is built per stub entry in the same order, so index i
				// refers to the same filter on both sides.
				this.DynamicFilter = new DynamicFilter[availableSpatialContent.DynamicFilter.Length];
				for(int i = 0; i < availableSpatialContent.DynamicFilter.Length; i++)
					this.DynamicFilter[i] = new DynamicFilter(availableSpatialContent.DynamicFilter[i]);
			}

		}

		/// <summary>
		/// Name of the tablespace that this object represents.
		/// </summary>
		public string ContentPath
		{
			get { return m_ContentPath; }
			set { m_ContentPath = value; }
		}

		/// <summary>
		/// The Envelope that represents the extent of the tablesapce that this object represents.
		/// </summary>
		public com.teltatro.miaware.clientsdk.common.geometry.Envelope BoundingContext
		{
			get { return m_Envelope; }
			set { m_Envelope = value; }	
		}

		/// <summary>
		/// For each field of this tablespace which can take part in dyanmic filters, this 
		/// array is populated with the settings available to this content.
		/// </summary>
		public DynamicFilter[] DynamicFilter
		{
			get { return m_DynamicFilter; }
			set { m_DynamicFilter = value; }	
		}
	}
}
