using System;
using TeltaTro.Geometry;

namespace TeltaTro.Wms 
{
    /// <summary>
    /// Represents a Legend.
    /// </summary>
    public class Legends 
    {
        private uint _width;
        private uint _height;

        /// <summary>
        /// Gets or Sets the Width of the requested Legend Image.
        /// </summary>
        [CLSCompliant(false)]
        public uint Width
        {
            get { return _width; }
            set { _width = value; }
        }

        /// <summary>
        /// Gets or Sets the Height of the requested Legend Image.
        /// </summary>
        [CLSCompliant(false)]
        public uint Height
        {
            get { return _height; }
            set { _height = value; }
        }

        #region exposed fields
        /// <summary>
        /// Gets or Sets the format (MIME type) of the Legend Image.
        /// </summary>
        public string ImageFormat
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
        /// Gets or Sets the URL of the Legends.
        /// </summary>
        public string LegendURL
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
