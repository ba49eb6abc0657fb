using System;

namespace TeltaTro.Wms
{
	#region class Metadata

	/// <summary>
    /// Provides a link to an XML fragment that encodes metadata about a map, which conforms to another standard metadata Schema.
    /// Typical use could be to describe the main site metadata describing a given service for example, 
    /// by linking to a stylesheet for the given service.
	/// </summary>
	public class Metadata
	{
		#region Data members
		private string _metadataType;
		/// <summary>
		/// Created up front and never replaced, so the properties that forward to it cannot hit a
		/// null ResourceInfo. They can still fail if its OnLineResource has been set to null.
		/// </summary>
		private ResourceInfo _resourceInfo = new ResourceInfo();
		#endregion

		#region Constructor
		#endregion

		#region Public Properties
        /// <summary>
        /// Gets or sets the type of the metadata
        /// </summary>        
		public string Type
		{
			get { return _metadataType; }
			set { _metadataType = value; }
		}
        /// <summary>
        /// Gets or sets the format of the online resource which contains metadata.
        /// </summary>
		public string MetadataFormat
		{
			get { return _resourceInfo.Format;}
			set { _resourceInfo.Format = value; }
		}
        /// <summary>
        /// Gets or sets the type of the online resource
        /// </summary>
		public string OnlineResourceType
		{
            // Reads and writes through the nested OnlineResource, so this property and MetadataURL
            // share that one object.
            get { return _resourceInfo.OnLineResource.ResourceType; }
            set { _resourceInfo.OnLineResource.ResourceType = value; }
		}
        /// <summary>
        /// Gets or sets the URL string for the Metadata sheet
        /// </summary>
		public string MetadataURL
		{
			get { return _resourceInfo.OnLineResource.URL; }
			set { _resourceInfo.OnLineResource.URL = value; }
		}

		#endregion
	}
    #endregion
}
