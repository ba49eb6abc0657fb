/*
 * Holds the description of a WMS map: layer list, SRS name, bounds and image size in pixels, each
 * checked in the constructor before being stored. The getters return the stored values; the layer
 * list is kept by reference, so the caller's list can still change its contents.
 */
using System;
using System.Collections;
using TeltaTro.Geometry;

namespace TeltaTro.Wms 
{
    /// <summary>
    /// Description of a WMS-based map.  This is the descriptor
    /// that corresponds to the TeltaTro Map object.
    /// </summary>
    public class WmsMapDescription 
    {
        private readonly IList _layerList;
        private readonly string _srs;
        private readonly DRect _bounds;
        private readonly int _width;
        private readonly int _height;
        
        /// <summary>
        /// Same checks as the versioned constructor, with no version given.
        /// </summary>
        public WmsMapDescription(IList layerList, string srsName, DRect bounds, int width, int height):this(layerList, srsName, bounds, width, height, null){}
        
        public WmsMapDescription(IList layerList, string srsName, DRect bounds, int width, int height, string version) 
        {
            // Null arguments throw ArgumentNullException here, before the other checks run.
            WmsRequest.ValidateRequiredParameter(layerList, "layerList");
            WmsRequest.ValidateRequiredParameter(srsName, "srsName");
            WmsRequest.ValidateRequiredParameter(bounds, "bounds");

            // An empty list throws ArgumentException; at least one layer is required.
            if (layerList.Count == 0)
                 throw new ArgumentException(WmsResourceManager.GetString("EmptyLayerList"));

            if (srsName == null) 
            {
                if (version != null && Common.GetVersion(version) >= SupportedVersions.Version130) 
                {
                    throw new WmsException(string.Format(WmsResourceManager.GetString("InvalidCrsName"), srsName), ExceptionCode.InvalidCrs);
                }
                else 
                {
                    throw new WmsException(string.Format(WmsResourceManager.GetString("InvalidSrsName"), srsName), ExceptionCode.InvalidSrs);
                }
            }

            // A degenerate box is rejected, e.g. one whose two x values are equal has zero width.
            if (bounds.Width() == 0 || bounds.Height() == 0)
                throw new ArgumentException(string.Format(WmsResourceManager.GetString("InvalidBoundingBox"), bounds));

            // Pixel size must be at least 1 in each direction; 0 or negative values throw
            // ArgumentException.
            if (width <= 0 || height <= 0)
                throw new ArgumentException(WmsResourceManager.GetString("InvalidWidthOrHeight"));
            
            _layerList = layerList;
            _srs = srsName;
            _bounds = bounds;
            _width = width;
            _height = height;
        }
        
        public IList LayerList
        {
            get { return _layerList;  }
        }
        
        public string Srs 
        {
            get { return _srs; }
        }
        
        public DRect Bounds 
        {
            get { return _bounds; }
        }
        
        public int Width 
        {
            get { return _width; }
        }
        
        public int Height 
        {
            get { return _height;  }
        }
    }
}
