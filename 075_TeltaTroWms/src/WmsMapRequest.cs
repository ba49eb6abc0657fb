using System;
using TeltaTro.Geometry;
using System.Collections;
using System.Drawing;

namespace TeltaTro.Wms
{
    #region class WmsMapRequest
    /// <summary>
    /// Specifies the necessary parameters to define a request for WMS map.
    /// </summary>
    public class WmsMapRequest
    {
        /// <summary>
        /// Only takes effect when set to true; the request writer emits TRANSPARENT only in that
        /// case and leaves it off otherwise.
        /// </summary>
        public const bool DefaultTransparency = false;

        private readonly WmsMapDescription _mapDesc;
        private readonly IList _styleList; 
        private readonly string _mimeType;
        private bool _transparency = DefaultTransparency;
        /// <summary>
        /// Baseline for BGColor, set to white. The request writer compares against this value and
        /// emits BGCOLOR only when the color differs, so any color equal to it is never sent.
        /// </summary>
        public static readonly Color DefaultBGColor = ColorTranslator.FromHtml("0xFFFFFF");
        private Color _bgColor = DefaultBGColor;

        #region Constructor
        /// <summary>
        /// Specifies the necessary parameters to define a WMS map request.
        /// </summary>
        /// <param name="mapDesc">Description of the map, such as geographical extents, the height and width of the map etc.</param>
        /// <param name="styleList">Associated styles for each of the layers listed in MapDescription. (Cannot be empty)</param>
        /// <param name="mimeType">Mime type of the map request</param>
        public WmsMapRequest(WmsMapDescription mapDesc, IList styleList, string mimeType)
        {
            // Each of the three arguments goes through the shared required-parameter check before
            // anything else. The length test below reads mapDesc.LayerList and styleList.Count, so
            // it depends on these checks having run first.
            WmsRequest.ValidateRequiredParameter(mapDesc, "mapDesc");
            WmsRequest.ValidateRequiredParameter(styleList, "styleList");
            WmsRequest.ValidateRequiredParameter(mimeType, "mimeType");

            // An empty style list is accepted and leaves the server to pick its default styles.
            // Otherwise there must be exactly one style per layer, so 3 layers need 3 styles and 2
            // styles is rejected.
            if (styleList.Count !=0 && mapDesc.LayerList.Count != styleList.Count)
                throw new ArgumentException(WmsResourceManager.GetString("InvalidStyleListLength"));
            // The lists are kept by reference rather than copied. Anything the caller changes in
            // them later shows up in the query string that gets built.
            _mapDesc = mapDesc;
            _styleList = styleList;
            _mimeType = mimeType;
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Get the map description of the map
        /// </summary>
        public WmsMapDescription MapDescription
        {
            get
            { return _mapDesc; }
        }
        /// <summary>
        /// Get list of styles associated with each layer of the map
        /// </summary>
        public IList StyleList
        {
            get { return _styleList; }
        }
        /// <summary>
        /// Get Mime Type of the map request
        /// </summary>
        public string MimeType
        {
            get { return _mimeType; }
        }
        /// <summary>
        /// Should the resulting map have transparent background
        /// </summary>
        public bool Transparency
        {
            get { return _transparency; }
            set { _transparency = value; }
        }
        /// <summary>
        /// Set the background color of the resulting map. Only used if "Transparency" is set to False.
        /// The default is white.
        /// </summary>
        public Color BGColor
        {
            get { return _bgColor; }
            set { _bgColor = value; }
        }

        #endregion	
    }
    #endregion
}
