using System;
using TeltaTro.Geometry;

namespace TeltaTro.Wms 
{
    /// <summary>
    /// Represents a FeatureList.
    /// </summary>
    public class FeatureList 
    {
        #region exposed fields

        /// <summary>
        /// Gets or Sets the Format
        /// </summary>
        public string Format
        {
            get { return _resourceInfo.Format; } 
            set { _resourceInfo.Format = value; }
        }

        /// <summary>
        /// Gets or Sets the OnLine Resource Type
        /// </summary>
        public string OnlineResourceType
        {
            get { return _resourceInfo.OnLineResource.ResourceType; }  
            set { _resourceInfo.OnLineResource.ResourceType = value; }
        }
        
        /// <summary>
        /// Gets or Sets the URL of the Feature List.
        /// </summary>
        public string FeatureListURL
        {
            get { return _resourceInfo.OnLineResource.URL; }  
            set { _resourceInfo.OnLineResource.URL = value; }
        }

        #endregion // exposed fields

        #region Class Data

        private ResourceInfo _resourceInfo = new ResourceInfo();

        #endregion // Class Data
    }
}
