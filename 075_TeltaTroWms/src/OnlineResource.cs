namespace TeltaTro.Wms
{
	#region class OnlineResource
    /// <summary>
    /// Represent an object defining a WMS OnlineResource
    /// </summary>
    public class OnlineResource
	{
		#region Data Members
		private string _resourceType;
		private string _url;
		#endregion

		#region Constructor

		#endregion

		#region Public Properties
        /// <summary>
        /// Gets or sets the type of the online resource
        /// </summary>
		public string ResourceType
		{
			get { return _resourceType; }
			set { _resourceType = value; }
		}
        /// <summary>
        /// Gets or sets the URL of the online resource
        /// </summary>
		public string URL
		{
			get { return _url; }
			set { _url = value; }
		}
		#endregion
	}
	#endregion
}
