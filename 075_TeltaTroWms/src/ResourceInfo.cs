namespace TeltaTro.Wms
{
	#region class ResourceInfo
    /// <summary>
    /// Specifies the online location of metadata information about the map resource. 
    /// Used by <see cref="Metadata"/> class
    /// </summary>
	public class ResourceInfo
	{
		#region Data Members
		private string _format;
		/// <summary>
		/// Created up front so that OnLineResource is not null unless a caller assigns null to it.
		/// </summary>
		private OnlineResource _onlineResource = new OnlineResource();
		#endregion

		#region Constructor

		#endregion

		#region Public Properties
        /// <summary>
        /// Get/Set the format of the online resource which contains metadata.
        /// </summary>
		public string Format
		{
			get { return _format; }
			set { _format = value; }
		}
        /// <summary>
        /// Get/Set OnlineResource object that contains the URL of the full metadata object.
        /// </summary>
		public OnlineResource OnLineResource
		{
			get { return _onlineResource; }
			set { _onlineResource = value; }
		}

		#endregion
	}
	#endregion
}
