using System;
using TeltaTro.Geometry;
using System.Collections;
using System.Drawing;

namespace TeltaTro.Wms
{
    #region class WmsFeatureInfoRequest	
    /// <summary>
    /// Specifies the necessary parameters to define a feature info request for WMS client.
    /// </summary>
    public class WmsFeatureInfoRequest
    {
        public const int DefaultFeatureCount = 1;
        /// <summary>
        /// Used when the caller passes a null mimeType. It is written as INFO_FORMAT.
        /// </summary>
        public const string DefaultMimeType = "application/x-teltatro-gml3";
        #region Data Members
        private readonly WmsMapDescription _mapDesc;
        private readonly IList _layerList;
        private readonly Point _queryPoint;
        private string _mimeType = DefaultMimeType;
        /// <summary>
        /// At the default of 1, FEATURE_COUNT is left out of the query string.
        /// </summary>
        private int _featureCount = DefaultFeatureCount;
        #endregion

        #region Constructor
        /// <summary>
        /// Specifies the necessary parameters to define a WMS GetFeatureInfo Request
        /// </summary>
        /// <param name="mapDesc">Describes the map for which the GetFeatureInfo query is being made</param>
        /// <param name="layerList">List of layers to query for Feature Info</param>
        /// <param name="queryPoint">Point of interest in map, for which feature info is requested</param>
        /// <param name="mimeType">Mime type of the resulting Feature Info</param>
        public WmsFeatureInfoRequest(WmsMapDescription mapDesc, IList layerList, Point queryPoint, string mimeType)
            : this(mapDesc, layerList, queryPoint, mimeType, null) { }
        /// <summary>
        /// Specifies the necessary parameters to define a WMS GetFeatureInfo Request
        /// </summary>
        /// <param name="mapDesc">Describes the map for which the GetFeatureInfo query is being made</param>
        /// <param name="layerList">List of layers to query for Feature Info</param>
        /// <param name="queryPoint">Point of interest in map, for which feature info is requested</param>
        /// <param name="mimeType">Mime type of the resulting Feature Info</param>
        /// <param name="strVersion">Version of the WMS Request</param>
        public WmsFeatureInfoRequest(WmsMapDescription mapDesc, IList layerList, Point queryPoint, string mimeType, string strVersion)
        {
            // Point is a struct, so a boxed Point can never be null and the queryPoint check
            // cannot fail on that ground.
            WmsRequest.ValidateRequiredParameter(mapDesc, "mapDesc");
            WmsRequest.ValidateRequiredParameter(layerList, "layerList");
            WmsRequest.ValidateRequiredParameter(queryPoint, "queryPoint");
            
            // The query string writer trims the trailing comma from QUERY_LAYERS. An empty list
            // would leave nothing to trim, so it is refused here.
            if (layerList.Count == 0)
                throw new ArgumentException(WmsResourceManager.GetString("EmptyLayerList"));

            // check if the query point is wihtin the bounds of the map
            if (queryPoint.X < 0 || queryPoint.X > mapDesc.Width ||
                queryPoint.Y < 0 || queryPoint.Y > mapDesc.Height)
            {
                string msg = WmsResourceManager.GetString("InvalidQueryPoint");
                msg = String.Format(msg, queryPoint.X, queryPoint.Y);
                // For versions 1.3.0 and later the failure is raised as a WmsException coded
                // InvalidPoint; earlier or missing versions get an ArgumentException. If
                // strVersion is not null or empty but cannot be parsed, the Version constructor
                // throws instead of either.
                if (!String.IsNullOrEmpty(strVersion) && new Version(strVersion) >= SupportedVersions.Version130)
                    throw new WmsException(msg, ExceptionCode.InvalidPoint);
                else
                    throw new ArgumentException(msg);
            }

            // Every entry has to be a string already present among the map's layers. A layer to be
            // queried is only valid if it is also one of the layers drawn.
            foreach (String s in layerList)
            {
                if (!mapDesc.LayerList.Contains(s))
                    throw new WmsException(String.Format(WmsResourceManager.GetString("QueryLayerNotInLayerList"), s),
                        ExceptionCode.LayerNotDefined);
            }

            _mapDesc = mapDesc;
            _layerList = layerList;
            _queryPoint = queryPoint;
            // A null mimeType leaves DefaultMimeType in place, while an empty string is stored as
            // given.
            if (mimeType != null)
                _mimeType = mimeType;
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Gets the description of the map object for which the query is being executed
        /// </summary>
        public WmsMapDescription MapDescription
        {
            get
            { return _mapDesc; }
        }
        /// <summary>
        /// Gets the list of layers to query for feature info
        /// </summary>
        public IList LayerList
        {
            get { return _layerList; }
        }
        /// <summary>
        /// Gets the query point
        /// </summary>
        public Point QueryPoint
        {
            get { return _queryPoint; }
        }
        /// <summary>
        /// Gets the Mime Type of the result
        /// </summary>        
        public string MimeType
        {
            get { return _mimeType; }
        }
        /// <summary>
        /// Gets/Sets the number of features to return for each layer specifed in LayerList.
        /// Default is 1, so GetFeatureInfo will return info about the closest feature to point
        /// that is within tolerance
        /// If 0, returns info for all features within tolerance</summary>
        public int FeatureCount
        {
            get { return _featureCount; }
            set
            {
                // Zero is permitted and asks for every feature within tolerance. Only negative
                // values are refused.
                if (value < 0)
                    throw new ArgumentException(String.Format(WmsResourceManager.GetString("InvalidFeatureCount"), value));
                _featureCount = value;
            }
        }
        #endregion
    }
    #endregion
}
