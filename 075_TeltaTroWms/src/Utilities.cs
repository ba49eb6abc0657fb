using System;
using TeltaTro.Geometry;
using System.Xml.XPath;
using System.Xml.Schema;
using System.Runtime.CompilerServices;

namespace TeltaTro.Wms
{
    /// <summary>
    /// The declaration order sets the underlying values. InvalidFormat is 0 and InvalidPoint
    /// follows as 10, right before Unknown, which is fixed at 11. Putting a new member before
    /// Unknown would give it 11 as well and collide.
    /// </summary>
    public enum ExceptionCode
    {
        /// <summary>
        /// Request contains a Format that is not offered by the server.
        /// </summary>
        InvalidFormat,
        /// <summary>
        /// Request contains a SRS that is not offered by the server for one or more of the Layers in the request.
        /// </summary>
        InvalidSrs,
        /// <summary>
        /// Request contains a CRS that is not offered by the server for one or more of the Layers in the request.
        /// </summary>
        InvalidCrs,
        /// <summary>
        /// Request is for a Layer not offered by the server.
        /// </summary>
        LayerNotDefined,
        /// <summary>
        /// Request is for a Layer in a Style not offered by the server.
        /// </summary>
        StyleNotDefined,
        /// <summary>
        /// GetFeatureInfo request is applied to a Layer which is not declared queryable.
        /// Not used starting from version 1.3.0
        /// </summary>
        LayerNotQueryable,
        /// <summary>
        /// Value of (optional) UpdateSequence parameter in GetCapabilities request is equal to current value of service metadata update sequence number.
        /// </summary>
        CurrentUpdateSequence,
        /// <summary>
        /// Value of (optional) UpdateSequence parameter in GetCapabilities request is greater than current value of service metadata update sequence number.
        /// </summary>
        InvalidUpdateSequence,
        /// <summary>
        /// Request does not include a sample dimension value, and the server did not declare a default value for that dimension.
        /// </summary>
        MissingDimensionValue,
        /// <summary>
        /// Request contains an invalid sample dimension value.
        /// </summary>
        InvalidDimensionValue,
        /// <summary>
        /// Raised by WmsFeatureInfoRequest for an out-of-bounds query point when the version is
        /// 1.3.0 or later.
        /// </summary>
        InvalidPoint,
        /// <summary>
        /// The explicit 11 is one past InvalidPoint, keeping Unknown after all the defined codes.
        /// </summary>
        Unknown = 11,
        /// <summary>
        /// No code: the exception is reported without a code attribute.
        /// </summary>
        None
    }

	#region interface ICapabilities
	/// <summary>
	/// Interface defining WMT Capabilities
	/// </summary>
	public interface ICapabilities
	{

		#region Properties
		/// <summary>
		/// Gets the WMT short name for this service
		/// </summary>
		string Name 
		{
			get;
		}
		/// <summary>
		/// Gets the service title
		/// </summary>
		string Title 
		{
			get;
		}
        /// <summary>
        /// Gets the service abstract
        /// </summary>
		string Abstract 
		{
			get;
		}

        /// <summary>
        /// Gets the Url to use for Get Capabilities request
        /// </summary>
		string CapabilitiesRequestUrl 
		{
			get;
		}

        /// <summary>
        /// Gets the Url to use for Get Map request
        /// </summary>
		string MapRequestUrl 
		{
			get;
		}

        /// <summary>
        /// Gets the Url to use for Get Feature Info request
        /// </summary>
		string FeatureInfoRequestUrl 
		{
			get;
		}

        /// <summary>
        /// Gets the version
        /// </summary>
		string Version 
		{
			get;
		}

		/// <summary>
		/// Gets the service keyword list
		/// </summary>
		string[]  KeywordList 
		{
			get;
		}

        /// <summary>
        /// Gets the list of sopported Mime types for map request
        /// </summary>
		string[] MapFormats 
		{
			get;
		}

        /// <summary>
        /// Gets the list of sopported Mime types for feature info request
        /// </summary>
		string[] FeatureInfoFormats 
		{
			get;
		}

		/// <summary>
		/// Gets the exception formats supported
		/// </summary>
		string[] ExceptionTypes 
		{
			get;
		}

		/// <summary>
		/// Gets the Root Layer node of this capabilities
		/// </summary>
		IWmsLayer RootLayer
		{
			// The top node of the layer tree. Nested layers are reached through IWmsLayer.Layers.
			get;
		}
		#endregion

        #region Methods
        /// <summary>
        /// Gets a layer having supplied name
        /// </summary>
        /// <param name="layerName">Name of the layer</param>
        /// <returns></returns>
		IWmsLayer GetLayer(string layerName);
		#endregion
	}
	#endregion

	#region interface IWmsLayer

    /// <summary>
    /// Interface defining an WmsLayer
    /// </summary>
    public interface IWmsLayer
	{
        #region Properties
        /// <summary>
        /// Gets the name of the layer
        /// </summary>
        string Name
        {
            get;
        }
        /// <summary>
        /// Gets the layer title
        /// </summary>		
        string Title		
        {
            get;
        }
        /// <summary>
        /// Gets the layer abstract
        /// </summary>
        string Abstract
        {
            get;
        }
        /// <summary>
        /// Gets the list of supported SRS for this layer
        /// </summary>		
        string[] Srs
        {
            // Each entry here is meant to line up with an entry in Bounds for the same SRS.
            get;
        }

        /// <summary>
        /// Gets the list of bounds, 
        /// each one with a SRS corresponding to each one of the supported SRS by this layer
        /// </summary>
        WmsBounds[] Bounds		
        {
            get;
        }

        /// <summary>
        /// Gets the minimum scale denominator at which to display this layer
        /// </summary>
        string MinScaleDenominator
        {
            // Held as text, exactly as read, and not parsed into a number.
            get;
        }

        /// <summary>
        /// Gets the maximum scale denominator at which to display this layer
        /// </summary>
        string MaxScaleDenominator
        {
            get;
        }

        /// <summary>
        /// Gets the list of styles supported by this layer
        /// </summary>
        IWmsStyle[] Styles
        {
            get;
        }

        /// <summary>
        /// Gets the list of layers that are made from this layer
        /// </summary>		
        IWmsLayer[] Layers		
        {
            get;
        }
        #endregion
        #region Methods

        /// <summary>
        /// Gets a style object representing the style with the supplied name
        /// </summary>
        /// <param name="styleName">Name of the style</param>
        /// <returns>A style object representing the style with the supplied name</returns>
        IWmsStyle GetStyle(string styleName);

        /// <summary>
        /// Gets a bounds object with a SRS corresponding to the supplied srs
        /// </summary>
        /// <param name="srs">OGC spec. SRS defined as Authority:Version:Code</param>
        /// <returns>
        /// A bounds object with a SRS corresponding to the supplied srs
        /// null if supplied SRS is not supported for this layer
        /// </returns>
        WmsBounds GetBounds(string srs);
        #endregion
    }
    #endregion

    #region interface IWmsStyle
    /// <summary>
    /// Interface defining a layer style
    /// </summary>
    public interface IWmsStyle
	{
        #region Properties
        /// <summary>
        /// Gets the style name
        /// </summary>
        string Name
        {
            get;
        }
        /// <summary>
        /// Gets the style title
        /// </summary>
        string Title
        {
            get;
        }
        /// <summary>
        /// Gets the descrption of the style
        /// </summary>
        string Abstract
        {
            get;
        }
        #endregion

    }
	#endregion

}
