/*
 * Wraps a WMTS server. The constructor fetches its capabilities once through
 * WmtsClientUtilities.doGetCapabilities. GetTile and GetFeatureInfo then pass those stored
 * capabilities, with each request, to WmtsClientUtilities and return the byte array it gives back.
 */
using System.Net.Sockets;
using System.Security.Cryptography;

using TeltaTro.Data;
using TeltaTro.Geometry;

namespace TeltaTro.Wmts
{
    /// <summary>
    /// WmtsClient provides an API to
    /// Request a wmts server
    /// </summary>
    public class WmtsClient
	{
		#region Construction
		/// <summary>
		/// The timeout defaults to WmtsConstants.kDefaultRequestTimeout. Capabilities are fetched
		/// here, so any failure from that call surfaces from the constructor.
		/// </summary>
		public WmtsClient(string url, string version, int requestTimeout = WmtsConstants.kDefaultRequestTimeout, WmtsServiceMode capabilitiesServiceMode = WmtsServiceMode.Kvp,
			WmtsServiceMode preferredGetTileServiceMode = WmtsServiceMode.Kvp, WmtsServiceMode preferredGetFeatureInfoServiceMode = WmtsServiceMode.Kvp)
		{
			_capabilities = WmtsClientUtilities.doGetCapabilities(url, version, requestTimeout, capabilitiesServiceMode, preferredGetTileServiceMode, preferredGetFeatureInfoServiceMode);
		}

		#endregion Construction

		#region Public Members
		public IWmtsCapabilities Capabilities
		{
			get
			{
				return _capabilities;
			}
		}
		public byte[] GetTile(GetTileRequest request)
		{
			IWmtsCapabilities capabilities = _capabilities;
			return WmtsClientUtilities.GetTile(capabilities, request);
		}
		public byte[] GetFeatureInfo(GetFeatureInfoRequest request)
		{
			IWmtsCapabilities capabilities = _capabilities;
			return WmtsClientUtilities.GetFeatureInfo(capabilities, request);
		}
		#endregion

		#region Private Member
		/// <summary>
		/// Assigned only in the constructor, so every request uses the capabilities read at
		/// construction.
		/// </summary>
		private IWmtsCapabilities _capabilities = null;
		#endregion
	}

}
